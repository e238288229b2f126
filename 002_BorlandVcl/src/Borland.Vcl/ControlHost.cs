/*
 * Owns a Win32 event object created on construction and exposes its handle through Handle. The
 * remaining members give the class the Delphi TObject surface by forwarding to TObjectHelper.
 * Instance methods pass this. Class methods are static and take a ControlHostFactory as Self, the
 * metaclass whose constructor records ControlHost's type handle, and upcast it to ClassReference
 * for the helper.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    internal partial class ControlHost
    {
        /// <summary>
        /// Holds the raw event handle as returned by CreateEvent; zero if creation failed.
        /// </summary>
        internal int FHandle;
        
        public ControlHost()
            : base()
        {
            // Arguments are no security attributes, auto-reset (manual reset false) and initially
            // non-signaled.
            FHandle = Units.Windows.CreateEvent(IntPtr.Zero, (LongBool) 0, (LongBool) 0, "");
        }
		
        /// <summary>
        /// Hidden from the designer's property grid because it is a runtime handle, not a
        /// design-time setting.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Handle
        {
            get
            {
                int Result = FHandle;
                return Result;
            }
        }

        public void Free()
        {
            TObjectHelper.Free((Object) this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType((Object) this);
        }
        
        /// <summary>
        /// Self plays the role of the class itself, so these calls need no ControlHost instance.
        /// </summary>
        [TMethod((uint) 4)]
        public static String ClassName(ControlHost.ControlHostFactory Self)
        {
            return TObjectHelper.ClassName(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static bool ClassNameIs(ControlHost.ControlHostFactory Self, [In] String Name)
        {
            return TObjectHelper.ClassNameIs(((ClassReference) Self), Name);
        }
        
        [TMethod((uint) 4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ControlHost.ControlHostFactory Self)
        {
            return TObjectHelper.ClassParent(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static System.Type ClassInfo(ControlHost.ControlHostFactory Self)
        {
            return TObjectHelper.ClassInfo(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static bool InheritsFrom(ControlHost.ControlHostFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(((ClassReference) Self), AClass);
        }
        
        [TMethod((uint) 4)]
        public static System.Reflection.MemberInfo MethodAddress(ControlHost.ControlHostFactory Self, [In] String AName)
        {
            return TObjectHelper.MethodAddress(((ClassReference) Self), AName);
        }
        
        [TMethod((uint) 4)]
        public static String MethodName(ControlHost.ControlHostFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(((ClassReference) Self), ACode);
        }
        
        /// <summary>
        /// Looks up by name on this instance, unlike the class methods that work from the
        /// metaclass.
        /// </summary>
        public Object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress((Object) this, AName);
        }
        
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch((Object) this, ref Message);
        }

        // The class reference (metaclass) of ControlHost: the Self of its class methods.
        public class ControlHostFactory : ClassReference
        {
            /// <summary>
            /// Setting the inherited FInstanceTypeHandle ties this class reference to ControlHost,
            /// so the helper calls made with it resolve to ControlHost.
            /// </summary>
            public ControlHostFactory()
            {
                FInstanceTypeHandle = typeof(ControlHost).TypeHandle;
            }
        }
    }
}
