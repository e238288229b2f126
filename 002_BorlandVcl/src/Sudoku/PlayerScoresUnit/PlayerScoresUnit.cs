/*
 * Fills a list view with player scores and orders them by score, largest first. UpdateScores
 * rebuilds the list from a string list whose entries give the caption through ValueFromIndex and
 * carry a boxed Int32 score as their object. That score goes both into the subitem text and into
 * the item's Data. lvScoresCompare reads Data back to rank the items, and the form's static
 * constructor runs the PlayerScoresUnit unit class first.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace PlayerScoresUnit
{
	[Borland.Delphi.TUnitNameAttribute("PlayerScoresUnit")]
	public 	partial class TfrmPlayerScores : Borland.Vcl.TForm
	{
		public Borland.Vcl.TListView lvScores;
		
		/// <summary>
		/// Reverses the usual order: the larger Data gives -1, so it sorts first, e.g. Item1 80 and
		/// Item2 50 give Compare -1. Data must hold boxed Int32 values, or the unboxing casts
		/// throw.
		/// </summary>
		public void lvScoresCompare(object Sender, Borland.Vcl.TListItem Item1, Borland.Vcl.TListItem Item2, [Borland.Delphi.Variant] object Data, ref int Compare)
		{
			checked
			 {
			
			if (((System.Int32) Item1.Data) == ((System.Int32) Item2.Data))
			{
			Compare = 0;
			}
			else if (((System.Int32) Item1.Data) < ((System.Int32) Item2.Data))
			{
			Compare = 1;
			}
			else
			{
			Compare = -1;
			}			
			}

		}
		public void UpdateScores(Borland.Vcl.TStringList PlayerList)
		{
			int i;
			Borland.Vcl.TListItem li;
		
			// Suspends list view updates until EndUpdate, so the clear and all the adds show as
			// one change.
			lvScores.Items.BeginUpdate();
			lvScores.Items.Clear();
			
			// Skips the loop for an empty list, which leaves the view cleared.
			if (0 <= (PlayerList.Count - 1))
			 {
			for (i = 0; i <= (PlayerList.Count - 1); ++ i)
			
			{
			li = (Borland.Vcl.TListItem) lvScores.Items.Add();
			// ValueFromIndex returns the part of entry i after the name separator.
			li.Caption = PlayerList.get_ValueFromIndex(i);
			li.SubItems.Add(Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) PlayerList.get_Objects(i)));
			// Keeps the boxed score for lvScoresCompare to read.
			li.Data = PlayerList.get_Objects(i);
			
			}

			}

			lvScores.Items.EndUpdate();
		}

		public TfrmPlayerScores(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
		
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TfrmPlayerScores(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)   : base ( AOwner , Dummy , Dummy2 )
		{
		}
		static TfrmPlayerScores()
		{
			// Runs the unit class's static constructor before any form of this type is built.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlayerScoresUnit.Units.PlayerScoresUnit).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class PlayerScoresFormFactory : Borland.Vcl.TForm.FormFactory
		{
			public static PlayerScoresFormFactory Instance;
			static PlayerScoresFormFactory()
			{
				Instance = new PlayerScoresUnit.TfrmPlayerScores.PlayerScoresFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlayerScoresUnit.TfrmPlayerScores).TypeHandle);
			}
			public PlayerScoresFormFactory()
			{
				FInstanceTypeHandle = typeof(PlayerScoresUnit.TfrmPlayerScores).TypeHandle;
				// Chains this factory to the general form factory as its parent.
				FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
			}
			public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				System.Object Result = null;
				Result = new PlayerScoresUnit.TfrmPlayerScores(AOwner);
				return Result;
			}
			public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)
			{
				System.Object Result = null;
				Result = new PlayerScoresUnit.TfrmPlayerScores(AOwner, Dummy, Dummy2);
				return Result;
			}
		}

	}
}
