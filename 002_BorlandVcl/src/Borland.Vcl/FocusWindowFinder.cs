/*
 * Searches for one window among those handed to a callback: the caller sets FocusWnd, passes
 * CheckTaskWindow as the per-window callback, then reads Found. The callback returns true for
 * non-matching windows and false on the match, which under the Win32 enumeration convention stops
 * the walk early. The remaining members give the class the Delphi TObject surface by forwarding to
 * TObjectHelper, with class methods taking an ObjectRef metaclass as Self.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    internal partial class FocusWindowFinder
    {
        public uint FocusWnd;
        /// <summary>
        /// Only ever set to true here, so it has to be cleared before the finder is reused for a
        /// new search.
        /// </summary>
        public bool Found;
        
        /// <summary>
        /// Data is not read; the search target comes from FocusWnd instead.
        /// </summary>
        public LongBool CheckTaskWindow([HWND] uint Window, int Data)
        {
            // unchecked -1 sets every bit, a nonzero value that counts as true, meaning keep
            // going.
            LongBool Result = unchecked((LongBool) (- 1));
            if (FocusWnd == Window)
            {
                // Returning false on the match ends the walk, so Found is set exactly when the
                // window was seen.
                Result = (LongBool) 0;
                Found = true;
            }
            return Result;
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
        /// Static, with Self standing for the class, so no FocusWindowFinder instance is needed.
        /// </summary>
        [TMethod((uint) 4)]
        public static String ClassName(FocusWindowFinder.ObjectRef Self)
        {
            return TObjectHelper.ClassName(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static bool ClassNameIs(FocusWindowFinder.ObjectRef Self, [In] String Name)
        {
            return TObjectHelper.ClassNameIs(((ClassReference) Self), Name);
        }
        
        [TMethod((uint) 4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(FocusWindowFinder.ObjectRef Self)
        {
            return TObjectHelper.ClassParent(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static System.Type ClassInfo(FocusWindowFinder.ObjectRef Self)
        {
            return TObjectHelper.ClassInfo(((ClassReference) Self));
        }
        
        [TMethod((uint) 4)]
        public static bool InheritsFrom(FocusWindowFinder.ObjectRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(((ClassReference) Self), AClass);
        }
        
        [TMethod((uint) 4)]
        public static System.Reflection.MemberInfo MethodAddress(FocusWindowFinder.ObjectRef Self, [In] String AName)
        {
            return TObjectHelper.MethodAddress(((ClassReference) Self), AName);
        }
        
        [TMethod((uint) 4)]
        public static String MethodName(FocusWindowFinder.ObjectRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(((ClassReference) Self), ACode);
        }
        
        /// <summary>
        /// Works on this instance, unlike the class methods that go through ObjectRef.
        /// </summary>
        public Object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress((Object) this, AName);
        }
        
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch((Object) this, ref Message);
        }

        // The class reference (metaclass) of FocusWindowFinder: the Self of its class methods.
        public class ObjectRef : ClassReference
        {
            /// <summary>
            /// Setting the inherited FInstanceTypeHandle ties this class reference to
            /// FocusWindowFinder.
            /// </summary>
            public ObjectRef()
            {
                FInstanceTypeHandle = typeof(FocusWindowFinder).TypeHandle;
            }
        }
    }
}
