/*
 * Converts colors between TColor values and the unsigned form that image lists use, swapping the
 * two special color values each side uses. It also fills two static integer arrays. Its static
 * constructor forces the class constructors of the units it depends on to run before
 * InitializeImgList is called.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Borland.Vcl.Units
{
    public sealed class ImgList
    {
        internal static readonly int[] DrawingStyles;
        internal static readonly int[] Images;
        internal static uint CachedComCtrlVer;
        internal static bool UseImageListWriteEx;

        private const int ColorNone = 0x1FFFFFFF;
        private const int ColorDefault = 0x20000000;
        private const uint ImageListColorNone = 0xFFFFFFFF;
        private const uint ImageListColorDefault = 0xFF000000;

        /// <summary>
        /// The listed units' class constructors run in this fixed order before InitializeImgList,
        /// so any code reached from it can rely on their static state.
        /// </summary>
        static ImgList ()
        {
            DrawingStyles = new int[]{(int)(2), (int)(4), (int)(0), (int)(1)};
            Images = new int[]{(int)(0), (int)(16)};
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            InitializeImgList();
        }

        /// <summary>
        /// Takes the RGB value from Graphics.ColorToRGB. If that value equals ColorNone or
        /// ColorDefault, it becomes the image list's all-ones value or 0xFF000000. For example,
        /// 0x1FFFFFFF becomes 0xFFFFFFFF.
        /// </summary>
        internal static uint GetRGBColor(Borland.Vcl.TColor Value)
        {
            uint result = (uint)Graphics.ColorToRGB(Value);
            if (result == (uint)ColorNone)
                result = ImageListColorNone;
            else if (result == (uint)ColorDefault)
                result = ImageListColorDefault;
            return result;
        }

        /// <summary>
        /// Reverses GetRGBColor: 0xFF000000 gives ColorDefault and 0xFFFFFFFF gives ColorNone. Any
        /// other value is cast bit for bit to TColor.
        /// </summary>
        internal static Borland.Vcl.TColor GetColor(uint Value)
        {
            if (Value == ImageListColorDefault)
                return (Borland.Vcl.TColor)ColorDefault;
            if (Value == ImageListColorNone)
                return (Borland.Vcl.TColor)ColorNone;
            return (Borland.Vcl.TColor)(int)Value;
        }

        public static void InitializeImgList()
        {
        }
    }
}
