/*
 * Abstract base for list controls that can select more than one entry. MultiSelect reads
 * FMultiSelect but writes through the abstract SetMultiSelect, so the getter shows a change only
 * if the derived class stores it in FMultiSelect. SelCount comes from the abstract GetSelCount.
 * The nested factory is the class reference that creates instances with an owner.
 */
namespace Borland.Vcl
{

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;

	[Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Controls")]
	public abstract partial class TCustomMultiSelectListControl : TCustomListControl
	{
        /// <summary>
        /// Backing value that MultiSelect reads.
        /// </summary>
        internal bool FMultiSelect;

        protected internal abstract int GetSelCount();
        protected internal abstract void SetMultiSelect(bool Value);
        
        /// <summary>
        /// Runs the Controls unit's class constructor before this type is used.
        /// </summary>
        static TCustomMultiSelectListControl()
        {
            RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Vcl.Units.Controls).TypeHandle);
        }
        
        public TCustomMultiSelectListControl(Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Browsable(false)]
        public bool MultiSelect
        {
            get
            {
                bool result = FMultiSelect;
                return result;
            }
            set
            {
                SetMultiSelect(value);
            }
        }
        
        [Browsable(false)]
        public int SelCount
        {
            get
            {
                int result = GetSelCount();
                return result;
            }
        }
        
        [ComVisible(false), CLSCompliant(false)]
        public partial class MultiSelectListControlFactory : TCustomListControl.ListControlFactory
        {
            public static MultiSelectListControlFactory Prototype;
            
            /// <summary>
            /// Creates the shared prototype, then runs the control's class constructor.
            /// </summary>
            static MultiSelectListControlFactory()
            {
                Prototype = new TCustomMultiSelectListControl.MultiSelectListControlFactory();
                RuntimeHelpers.RunClassConstructor(
                        typeof(TCustomMultiSelectListControl).TypeHandle);
            }
            
            public MultiSelectListControlFactory()
            {
                FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
                // Makes the list-control factory this factory's parent class reference.
                this.FClassParent = TCustomListControl.ListControlFactory.ListControlSharedFactory;
            }
            
            /// <summary>
            /// Creates the type by reflection, with AOwner as the only constructor argument.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object result = Activator.CreateInstance(
                        typeof(TCustomMultiSelectListControl), new object[] { AOwner });
                return result;
            }
		}
	}
}
