/*
 * A TCustomControl descendant that adds no behaviour of its own, together with its class
 * reference. That class reference's CreateInstance builds a panning window for a given owner, and
 * its parent is the TCustomControl class reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Controls")]
	public partial class TCustomPanningWindow : TCustomControl
	{
		static TCustomPanningWindow()
		{
			// Runs the Controls unit's class constructor before this type's statics are used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
		}

		public TCustomPanningWindow(System.ComponentModel.Component AOwner) : base(AOwner) {}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class CustomPanningWindowClass : TCustomControl.CustomControlClass
		{
			// The class reference of TCustomPanningWindow.
			public static new CustomPanningWindowClass Instance;

			public CustomPanningWindowClass() : base()
			{
				FInstanceTypeHandle = typeof(TCustomPanningWindow).TypeHandle;
				FClassParent = TCustomControl.CustomControlClass.Instance;
			}

			static CustomPanningWindowClass()
			{
				// Instance is created here, and then TCustomPanningWindow's own class constructor
				// is forced to run.
				Instance = new global::Borland.Vcl.TCustomPanningWindow.CustomPanningWindowClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPanningWindow).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object RESULT = new Borland.Vcl.TCustomPanningWindow(AOwner);
				return RESULT;
			}

		}
	}
}
