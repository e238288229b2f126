/*
 * Lets the player choose, with eight check boxes, which solving techniques a custom difficulty may
 * use; the set is an integer bit mask indexed by each TCustomItems value. SetCustomDifficulty
 * centres the form over the main form, copies the mask's bits into the boxes, shows the form
 * modally and writes a new mask back through its ref parameter only when OK is pressed. The nested
 * factory class creates the form through either constructor.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ConstsUnit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CustomDifficultyUnit
{
	// Chooses the solving techniques a custom difficulty puzzle may need: one check box per TCustomItems.
	[TUnitName("CustomDifficultyUnit")]
	public class TfrmCustomDifficulty : TForm {
    public TCheckBox cbNakedQuads, cbHiddenTriplets, cbHiddenQuads, cbXWing, cbSwordFish, cbJellyFish, cbXYWing, cbXYZWing;

    // The check box of each technique, in TCustomItems order.
    internal TCheckBox[] TechniqueBoxes()
    {
        return new TCheckBox[] { cbNakedQuads, cbHiddenTriplets, cbHiddenQuads, cbXWing, cbSwordFish, cbJellyFish, cbXYWing, cbXYZWing };
    }
    // Shows the set as checked boxes; on OK rebuilds it from the boxes and returns true.
    public Boolean SetCustomDifficulty(ref TCustomDifficulty CustomDifficulty)
    {
        bool Result;
        TCheckBox[] Boxes = TechniqueBoxes();
        TCustomItems Item;
        // Centres over the main form with integer halves: a main form with Left 100 and Width 800,
        // and this form's Width 300, give 100 + 400 - 150 = 350; Top is worked out the same way
        // from the heights.
        Left =
            MainUnit.Units.MainUnit.frmMain.Left +
            MainUnit.Units.MainUnit.frmMain.Width / 2 -
            Width / 2;
        Top =
            MainUnit.Units.MainUnit.frmMain.Top +
            MainUnit.Units.MainUnit.frmMain.Height / 2 -
            Height / 2;
        for (Item = TCustomItems.cuNakedQuads; Item <= TCustomItems.cuXYZWing; Item++)
        {
            // Bit n of the mask sets box n: a mask of 5 (binary 101) checks boxes 0 and 2 and
            // clears the rest.
            Boxes[(int)Item].Checked = ((int)CustomDifficulty & (1 << (int)Item)) != 0;
        }
        Result = ShowModal() == (int)TModalResult.mrOk;
        if (Result)
        {
            // Cleared first so that boxes left unchecked drop their bits; on Cancel this branch is
            // skipped and the caller's value stays as it was passed in.
            CustomDifficulty = (TCustomDifficulty)0;
            for (Item = TCustomItems.cuNakedQuads; Item <= TCustomItems.cuXYZWing; Item++)
            {
                if (Boxes[(int)Item].Checked)
                {
                    CustomDifficulty = (TCustomDifficulty)((int)CustomDifficulty | (1 << (int)Item));
                }
            }
        }
        return Result;
    }

    /// <summary>
    /// Runs the unit class's static constructor before any instance of the form is created.
    /// </summary>
    static TfrmCustomDifficulty()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.CustomDifficultyUnit).TypeHandle);
    }
    public TfrmCustomDifficulty(System.ComponentModel.Component AOwner)
        : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TfrmCustomDifficulty(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options) { }

    [CLSCompliant(false), ComVisible(false)]
    public class CustomDifficultyFormInfo : TForm.FormFactory
    {
        public static CustomDifficultyFormInfo Instance;
        public CustomDifficultyFormInfo()
        {
            FInstanceTypeHandle = typeof(TfrmCustomDifficulty).TypeHandle;
            // Links this factory to TForm's factory as its class parent.
            FClassParent = TForm.FormFactory.Instance;
        }
        static CustomDifficultyFormInfo()
        {
            // Creates the single Instance once, then runs the form's static constructor.
            Instance = new CustomDifficultyFormInfo();
            RuntimeHelpers.RunClassConstructor(typeof(TfrmCustomDifficulty).TypeHandle);
        }
        public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
        {
            return new TfrmCustomDifficulty(AOwner);
        }
        public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options)
        {
            return new TfrmCustomDifficulty(AOwner, Dummy, Options);
        }
    }
}
}
