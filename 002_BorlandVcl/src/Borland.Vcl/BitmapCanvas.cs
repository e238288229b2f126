/*
 * Wraps a bitmap in a drawing canvas through a memory device context that the bitmap, and its
 * palette if it has one, are selected into. CreateHandle builds that context on demand under the
 * canvas lock and adds the canvas to Graphics.BitmapCanvasList, and FreeContext undoes these steps
 * in reverse. BitmapDeviceContext holds the context handle and the objects it replaced; its
 * finalizer deletes the context only if the canvas never freed it. Dispose must go through
 * FreeContext before the finalizer is suppressed.
 */
using System;
using Borland.Delphi;

using Windows = Borland.Vcl.Units.Windows;
using Graphics = Borland.Vcl.Units.Graphics;

namespace Borland.Vcl
{
    internal partial class BitmapCanvas : TCanvas
    {
        /// <summary>
        /// Makes a second Dispose call do nothing.
        /// </summary>
        internal bool Disposed_;
        internal TBitmap FBitmap;
        /// <summary>
        /// Counts Changed calls; GetHashCode mixes it in, so the hash moves after each change.
        /// </summary>
        internal int FChangeCount;
        /// <summary>
        /// Created in the constructor and shared with no other canvas; its Handle is 0 whenever no
        /// context exists.
        /// </summary>
        internal BitmapDeviceContext FBitmapDC;

        static BitmapCanvas()
        {
            // Forces the Graphics unit's static setup to run before this class is used, since the
            // canvas relies on BitmapCanvasList and its helpers.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BitmapCanvasFactory : TCanvas.CanvasClassRef
        {
            /// <summary>
            /// The single factory object, created by the static constructor.
            /// </summary>
            public static BitmapCanvas.BitmapCanvasFactory Instance;

            public BitmapCanvasFactory()
            {
                FInstanceTypeHandle = typeof(BitmapCanvas).TypeHandle;
                // Links this factory to the base canvas factory, which gives the class-reference
                // chain its parent.
                FClassParent = TCanvas.CanvasClassRef.Instance2;
            }
            
            static BitmapCanvasFactory()
            {
                BitmapCanvas.BitmapCanvasFactory.Instance = new BitmapCanvas.BitmapCanvasFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BitmapCanvas).TypeHandle);
            }

            public virtual object CreateCanvas(TBitmap ABitmap)
            {
                object __result = (new BitmapCanvas(ABitmap));
                return __result;
            }
        }
        /// <summary>
        /// private
        /// </summary>
        internal void FreeContext()
        {
            {
                // Does nothing if no context exists, so calling it twice or before CreateHandle is
                // harmless.
                if (FBitmapDC.Handle != 0)
                {
                    Lock();
                    try
                    {
                        {
                            // The replaced bitmap and palette go back into the context before it
                            // is deleted, and zero means nothing was replaced.
                            if (FBitmapDC.OldBitmap != 0)
                                Windows.SelectObject((uint)FBitmapDC.Handle, FBitmapDC.OldBitmap);
                            if (FBitmapDC.OldPalette != 0)
                                Windows.SelectPalette(unchecked((uint)FBitmapDC.Handle), FBitmapDC.OldPalette, true);
                            // Clears the canvas handle before the DC is deleted, so the canvas
                            // never holds a deleted handle.
                            Handle = 0;
                            Windows.DeleteDC((uint)FBitmapDC.Handle);
                            FBitmapDC.Handle = 0;
                            // Matches the Add in CreateHandle.
                            Graphics.BitmapCanvasList.Remove(this);
                        }
                    }
                    finally
                    {
                        Unlock();
                    };
                }
            }
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override void Changed()
        {
            base.Changed();
            FChangeCount++;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override void CreateHandle()
        {
            if (FBitmap != null)
            {
                {
                    Lock();
                    try
                    {
                        {
                            // Makes sure the bitmap has its image handle and palette before they
                            // are selected into the new context.
                            FBitmap.HandleNeeded();
                            // Runs before SelectObject, because a GDI bitmap can be selected into
                            // only one DC at a time.
                            Graphics.DeselectBitmap(FBitmap.FImage.FHandle);
                            FBitmap.PaletteNeeded();
                            // Passing 0 makes the memory DC compatible with the screen.
                            FBitmapDC.Handle = unchecked((int)Windows.CreateCompatibleDC(0));
                            if (FBitmap.FImage.FHandle != 0)
                                FBitmapDC.OldBitmap = Windows.SelectObject((uint)FBitmapDC.Handle, FBitmap.FImage.FHandle);
                            else
                                FBitmapDC.OldBitmap = 0;
                            if (FBitmap.FImage.FPalette != 0)
                            {
                                FBitmapDC.OldPalette = Windows.SelectPalette(unchecked((uint)FBitmapDC.Handle), FBitmap.FImage.FPalette, true);
                                // Maps the selected palette into the context so its colors take
                                // effect for drawing.
                                Windows.RealizePalette(unchecked((uint)FBitmapDC.Handle));
                            }
                            else
                                FBitmapDC.OldPalette = 0;
                            // The canvas handle is set only after the bitmap and palette are in
                            // place.
                            Handle = unchecked((uint)FBitmapDC.Handle);
                            Graphics.BitmapCanvasList.Add(this);
                        }
                    }
                    finally
                    {
                        Unlock();
                    };
                }
            }
        }

        public BitmapCanvas(TBitmap ABitmap)
        {
            FBitmapDC = new BitmapDeviceContext();
            FBitmap = ABitmap;
            FChangeCount = 0;
        }
        
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FreeContext();
                // FreeContext has already deleted the DC, so the finalizer must not delete it
                // again.
                System.GC.SuppressFinalize(FBitmapDC);
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override int GetHashCode()
        {
            // Example: base hash 8 with 3 changes gives 8 ^ 6 = 14; each of brush, font and pen is
            // shifted by a different amount before it is mixed in.
            int result = (base.GetHashCode()) ^ (FChangeCount << 1);
            if (Brush != null)
                result ^= (((TGraphicsObject)Brush).GetHashCode() << 2);
            if (Font != null)
                result ^= (((TGraphicsObject)Font).GetHashCode() << 3);
            if (Pen != null)
                result ^= (((TGraphicsObject)Pen).GetHashCode() << 4);
            return result;
        }
    }

    // The memory DC of a bitmap canvas and what it held before the bitmap was selected into it; it is deleted
    // when the canvas is collected without having freed it.
    internal class BitmapDeviceContext
    {
        public int Handle;
        [HBITMAP] public uint OldBitmap;
        [HPALETTE] public uint OldPalette;

        ~BitmapDeviceContext()
        {
            if (Handle != 0)
                Windows.DeleteDC((uint)Handle);
        }
    }
}
