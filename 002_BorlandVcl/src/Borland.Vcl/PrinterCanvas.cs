/*
 * Draws onto a printer's device context, with a nested factory that serves as its class reference.
 * CreateHandle sets the printer's psHandleIC state, rescales the font to the printer's reported
 * resolution, then takes the printer's DC as the handle. Changing calls CheckPrinting(true), then
 * the base method, then rescales the font again. The factory's static constructor builds the
 * shared Instance and runs PrinterCanvas's static constructor, which in turn runs the Printers
 * class constructor.
 */
using System;
using System.Drawing;
using Borland.Vcl;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    class PrinterCanvas : TCanvas
    {
        internal TPrinter Printer;

        public PrinterCanvas(TPrinter APrinter)
        {
            Printer = APrinter;
        }
 
        protected internal override void CreateHandle()
        {
            Printer.SetState(TPrinterState.psHandleIC);
            UpdateFont();
            Handle = Printer.DC;
        }
 
        protected internal override void Changing()
        {
            Printer.CheckPrinting(true);
            base.Changing();
            UpdateFont();
        }
 
        public void UpdateFont()
        {
            if (Windows.GetDeviceCaps(Printer.DC, 90) != Font.PixelsPerInch)
            {
                int FSize;
 
                // The point size is saved before PixelsPerInch changes and written back
                // afterwards, so text keeps the same point size at the printer's resolution.
                FSize = Font.Size;
                Font.PixelsPerInch = Windows.GetDeviceCaps(Printer.DC, 90);
                Font.Size = FSize;
            }
        }
 
        static PrinterCanvas()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
        }
 
        [ComVisible(false), CLSCompliant(false)]
        public class PrinterCanvasFactory : TCanvas.CanvasClassRef
        {
            // The class reference of PrinterCanvas.
            public static PrinterCanvas.PrinterCanvasFactory Instance;

            public PrinterCanvasFactory()
            {
                FInstanceTypeHandle = typeof(PrinterCanvas).TypeHandle;
                FClassParent = TCanvas.CanvasClassRef.Instance2;
            }
 
            static PrinterCanvasFactory()
            {
                Instance = new PrinterCanvas.PrinterCanvasFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrinterCanvas).TypeHandle);
            }
 
            public virtual Object CreateCanvas(TPrinter APrinter)
            {
                Object Result;
                Result = new PrinterCanvas(APrinter);
                return Result;
            }
        }
    }
}
