/*
 * Holds the icon-view settings of one list view (arrangement, auto-arrange and text wrapping) and
 * rebuilds the owning list view's window when one of them changes. Each property setter compares
 * the new value with the stored field. Only when they differ does it store the value and call
 * FListView.RecreateWnd, so the owner must be set before any property is assigned. The persistence
 * and object members forward to TPersistentHelper and TObjectHelper. The nested IconOptionsClass
 * serves as the class reference that builds new instances for a given list view.
 */
#pragma warning disable 1591

namespace Borland.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Borland.Delphi;

	public partial class TIconOptions : MarshalByRefObject, Borland.Vcl.IPersistent
	{
		internal TIconArrangement FArrangement;
		internal bool FAutoArrange;
		/// <summary>
		/// The owning list view is set once in the constructor. It is never null afterwards,
		/// because a null owner makes the constructor throw.
		/// </summary>
		internal TCustomListView FListView;
		internal bool FWrapText;

		protected internal virtual void AssignTo( MarshalByRefObject Dest )
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		/// <summary>
		/// These explicit interface members forward to the protected virtual methods, so a subclass
		/// override is also reached through IPersistent.
		/// </summary>
		void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo( Dest );
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties( Filer );
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void Assign( MarshalByRefObject Source )
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName( IconOptionsClass Self )
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs( IconOptionsClass Self, [In] string Name )
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent( IconOptionsClass Self )
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo( IconOptionsClass Self )
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom( IconOptionsClass Self, ClassReference AClass )
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress( IconOptionsClass Self, [In] string AName )
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName( IconOptionsClass Self, System.Reflection.MemberInfo ACode )
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Equal values return early, so assigning the current value does not rebuild the list
		/// view's window.
		/// </summary>
		internal void SetArrangement( TIconArrangement Value )
		{
			if(Value != Arrangement)
			{
				FArrangement = Value;
				FListView.RecreateWnd();
			}
		}
		
		internal void SetAutoArrange( bool Value )
		{
			if(Value != AutoArrange)
			{
				FAutoArrange = Value;
				FListView.RecreateWnd();
			}
		}
		
		internal void SetWrapText( bool Value )
		{
			if(Value != WrapText)
			{
				FWrapText = Value;
				FListView.RecreateWnd();
			}
		}
		
		public TIconOptions( TCustomListView AOwner ) : base()
		{
			// Helper setup runs before the owner check, so it still happens when construction then
			// throws.
			TPersistentHelper.Create(this);
			if(AOwner == null)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.ComStrs), "Borland.Vcl.ComStrs:sInvalidOwner"));
			}
			
			// The owner must be stored before the property assignments below, because their
			// setters call FListView.RecreateWnd on a change. FWrapText starts as false, so
			// setting WrapText to true always triggers a rebuild here. AutoArrange = false matches
			// the field's starting value and does not.
			FListView = AOwner;
			Arrangement = TIconArrangement.iaTop;
			AutoArrange = false;
			WrapText = true;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public TIconArrangement Arrangement
		{
			get
			{
				TIconArrangement __result = FArrangement;
				return __result;
			}
			set
			{
				SetArrangement( value );
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool AutoArrange
		{
			get
			{
				bool __result = FAutoArrange;
				return __result;
			}
			set
			{
				SetAutoArrange( value );
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool WrapText
		{
			get
			{
				bool __result = FWrapText;
				return __result;
			}
			set
			{
				SetWrapText( value );
			}
			
		}
		static
		TIconOptions()
		{
			// Forces the ComCtrls unit's static initialisation to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class IconOptionsClass : ClassReference
		{
			// The class reference of TIconOptions.
			public static TIconOptions.IconOptionsClass Instance;

			public IconOptionsClass() : base()
			{
				FInstanceTypeHandle = typeof( TIconOptions ).TypeHandle;
			}
			
			static IconOptionsClass()
			{
				// Creates the shared class reference first, then makes sure the static setup of
				// TIconOptions has run.
				Instance = new TIconOptions.IconOptionsClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIconOptions).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new options object for the given list view; a null owner raises the
			/// sInvalidOwner exception from the constructor.
			/// </summary>
			public virtual object CreateInstance( TCustomListView AOwner )
			{
				object __result;
				__result = new TIconOptions( AOwner );
				return __result;

			}
		}

		#pragma warning restore 1591
	}
}
