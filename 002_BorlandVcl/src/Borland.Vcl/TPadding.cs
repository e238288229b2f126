/*
 * Padding for a control, built on the margins type: its four sides pass straight through to the
 * base values and are re-declared so the designer shows them with a default of zero. The nested
 * factory creates TPadding objects for a control, and its empty InitDefaults skips any defaults
 * the margins factory would otherwise apply, leaving the sides unset by this factory.
 */
using System;
using Borland.Delphi;
using Borland;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.Controls")]
	public  partial class TPadding : TMargins	{
		/// <summary>
		/// Browsable and a zero DefaultValue make the designer list the side and omit it when it is
		/// zero; the other sides follow the same pattern.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		new public TMarginSize Left
		{
			get
			{
				TMarginSize result = default(TMarginSize);
				result = base.Left;
				return result;
			}
			set
			{
				base.Left = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		new public TMarginSize Top
		{
			get
			{
				TMarginSize result = default(TMarginSize);
				result = base.Top;
				return result;
			}
			set
			{
				base.Top = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		new public TMarginSize Right
		{
			get
			{
				TMarginSize result = default(TMarginSize);
				result = base.Right;
				return result;
			}
			set
			{
				base.Right = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		new public TMarginSize Bottom
		{
			get
			{
				TMarginSize result = default(TMarginSize);
				result = base.Bottom;
				return result;
			}
			set
			{
				base.Bottom = value;
			}
		}

		static TPadding  ()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
		}

		public TPadding(TControl Control) : base(Control)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class PaddingFactory : TMargins.MarginsClass
		{
			// The class reference of TPadding.
			public static PaddingFactory Instance;

			public PaddingFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPadding).TypeHandle;
				// Chains to the margins factory as parent, using its lowercase instance field.
				FClassParent = TMargins.MarginsClass.instance;
			}

			static PaddingFactory()
			{
				Instance = new PaddingFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPadding).TypeHandle);
			}

			/// <summary>
			/// Empty body, so nothing is initialised here when padding is created through this
			/// factory.
			/// </summary>
			protected internal override void InitDefaults(TMargins Margins)
			{
			}

			/// <summary>
			/// Returns a new TPadding bound to Control on every call.
			/// </summary>
			public override Object CreateMargins(TControl Control)
			{
				Object result = default(Object);
				result = new TPadding(Control);
				return result;
			}
		}

	}
}
