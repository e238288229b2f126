/*
 * Passes managed objects through a message's WParam and LParam as integer GCHandle values. Each
 * setter allocates a Normal handle for the object, keeps it in FWHandle or FLHandle and writes the
 * handle's integer value into the parameter; each getter turns a nonzero parameter back into a
 * GCHandle and reads its Target. A Normal handle keeps its object reachable until freed, so
 * FreeHandles releases both handles once the message is no longer needed.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Controls")]
    public class TCMObjectMsg : TWMNoParams
    {
        internal GCHandle FWHandle;
        internal GCHandle FLHandle;
        
        protected System.Object GetWObject()
        {
            Object result;
            // A zero parameter means no object was attached, so the getter yields null rather than
            // casting zero to a handle.
            if (GetWParam() != 0)
            {
                // The integer is only meaningful as a handle when it was written by SetWObject or
                // another GCHandle-to-int conversion.
                GCHandle handle = ((GCHandle) (IntPtr) GetWParam());
                result = handle.Target;
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        protected void SetWObject([In] System.Object Value)
        {
            // The earlier handle is released before it is replaced, so that the previous object
            // does not stay reachable through a handle nobody holds.
            if (GetWParam() != 0)
            {
                if (((IntPtr) FWHandle).ToInt32() != 0)
                {
                    FWHandle.Free();
                }
            }
            // A Normal handle keeps Value alive without pinning it; it stays allocated until
            // FreeHandles or the next SetWObject frees it.
            FWHandle = GCHandle.Alloc(Value, GCHandleType.Normal);
            SetWParam(((IntPtr) FWHandle).ToInt32());
        }
        
        protected System.Object GetLObject()
        {
            Object result;
            if (GetLParam() != 0)
            {
                GCHandle handle = ((GCHandle) (IntPtr) GetLParam());
                result = handle.Target;
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        protected void SetLObject([In] System.Object Value)
        {
            if (GetLParam() != 0)
            {
                IntPtr X = ((IntPtr) FLHandle);
                if (X.ToInt32() != 0)
                {
                    FLHandle.Free();
                }
            }
            FLHandle = GCHandle.Alloc(Value, GCHandleType.Normal);
            SetLParam(((IntPtr) FLHandle).ToInt32());
        }

        /// <summary>
        /// Both checks must hold: the parameter is nonzero and the field still owns a handle, so a
        /// parameter set without SetWObject or SetLObject, or a handle already freed, is skipped.
        /// </summary>
        protected virtual void FreeHandles()
        {
            if (GetWParam() != 0)
            {
                if (FWHandle.IsAllocated)
                {
                    FWHandle.Free();
                }
            }
            if (GetLParam() != 0)
            {
                if (FLHandle.IsAllocated)
                {
                    FLHandle.Free();
                }
            }
        }

        public TCMObjectMsg() : base()
        {
        }
        
        public TCMObjectMsg(TMessage Message) : base(Message)
        {
        }
    }
}
