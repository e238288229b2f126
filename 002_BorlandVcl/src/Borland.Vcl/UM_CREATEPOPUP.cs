/*
 * Gives a message typed access to its parameters: PopupID lives in WParam and OwnerWnd, a window
 * handle, in LParam. Both properties read and write straight through the base accessors, so the
 * class keeps no state of its own.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Controls")]
    public class TCMCreatePopup : TWMNoParams
    {
        [System.ComponentModel.Browsable(false)]
        public int PopupID
        {
            get
            {
                int Result = GetWParam();
                return Result;
            }
            [param: In]
            set
            {
                SetWParam(value);
            }
        }
        
        /// <summary>
        /// Marks the uint as a window handle and routes it through the HWND-specific LParam
        /// accessors.
        /// </summary>
        [HWND]
        [System.ComponentModel.Browsable(false)]
        public uint OwnerWnd
        {
            [return: HWND]
            get
            {
                uint Result = GetLParamHWND();
                return Result;
            }
            [param: In]
            [param: HWND]
            set
            {
                SetLParamHWND(value);
            }
        }

        public TCMCreatePopup() : base()
        {
        }
        
        /// <summary>
        /// Builds the typed view over an existing TMessage through the base constructor.
        /// </summary>
        public TCMCreatePopup(TMessage Message) : base(Message)
        {
        }
    }
}
