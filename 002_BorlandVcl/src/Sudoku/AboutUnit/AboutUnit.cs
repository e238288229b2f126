/*
 * Defines the About form and the factory that builds it. The form's static constructor first runs
 * the AboutUnit unit class's static constructor. The factory's static constructor creates the
 * single Instance and then runs the form's static constructor, so touching the factory initializes
 * both. The factory reports the form's type handle, names TForm's factory as its parent, and maps
 * its two Create methods onto the form's two constructors.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace AboutUnit
{
	[Borland.Delphi.TUnitNameAttribute("AboutUnit")]
	public 	class TfrmAbout : Borland.Vcl.TForm
	{
		public Borland.Vcl.TLabel lblVersion;
		

		public TfrmAbout(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
		
		/// <summary>
		/// Create-with-options constructor; Dummy and Dummy2 pass straight through to TForm.
		/// </summary>
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TfrmAbout(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)   : base ( AOwner , Dummy , Dummy2 )
		{
		}
		static TfrmAbout()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AboutUnit.Units.AboutUnit).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class AboutFormFactory : Borland.Vcl.TForm.FormFactory
		{
			public static AboutFormFactory Instance;
			static AboutFormFactory()
			{
				Instance = new AboutUnit.TfrmAbout.AboutFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AboutUnit.TfrmAbout).TypeHandle);
			}
			public AboutFormFactory()
			{
				FInstanceTypeHandle = typeof(AboutUnit.TfrmAbout).TypeHandle;
				// Chains this factory to the general form factory as its parent.
				FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
			}
			public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				System.Object Result = null;
				Result = new AboutUnit.TfrmAbout(AOwner);
				return Result;
			}
			public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)
			{
				System.Object Result = null;
				// Passes the options through unchanged to the matching form constructor.
				Result = new AboutUnit.TfrmAbout(AOwner, Dummy, Dummy2);
				return Result;
			}
		}

	}
}
