/*
 * Converts colors between packed RGB and a hue/luminance/saturation form scaled to 0–240, derives
 * darker shades from it, and draws arrows and gradients on a canvas. ColorRGBToHLS and
 * ColorHLSToRGB do the conversions. ColorAdjustLuma and GetShadowColor first resolve a TColor with
 * Graphics.ColorToRGB, then shift luminance and convert back through those two. Each of these
 * methods keeps a single-entry memo of its last input and result in thread-static fields.
 * ResetCachedColors clears the shade memos, and the static constructor initializes the dependent
 * units before calling it. DrawArrow fills a triangle taken from a point table, and
 * GradientFillCanvas hands two corner vertices to GDI GradientFill.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Borland.Vcl.Units
{
    /// <summary>
    /// Holds only static members, so it is never instantiated for state; all shared data lives in
    /// the static and thread-static fields below.
    /// </summary>
    public sealed class GraphUtil
    {
        /// <summary>
        /// Name/value pairs in the TIdentMapEntry form used by Delphi identifier-map lookups, so a
        /// color name can be turned into its TColor value and back.
        /// </summary>
        public static readonly TIdentMapEntry[] WebNamedColors = {new TIdentMapEntry{Value = 16448255, Name = "clWebSnow"}, new TIdentMapEntry{Value = 15792895, Name = "clWebFloralWhite"}, new TIdentMapEntry{Value = 16118015, Name = "clWebLavenderBlush"}, new TIdentMapEntry{Value = 15136253, Name = "clWebOldLace"}, new TIdentMapEntry{Value = 15794175, Name = "clWebIvory"}, new TIdentMapEntry{Value = 14481663, Name = "clWebCornSilk"}, new TIdentMapEntry{Value = 14480885, Name = "clWebBeige"}, new TIdentMapEntry{Value = 14150650, Name = "clWebAntiqueWhite"}, new TIdentMapEntry{Value = 11788021, Name = "clWebWheat"}, new TIdentMapEntry{Value = 16775408, Name = "clWebAliceBlue"}, new TIdentMapEntry{Value = 16775416, Name = "clWebGhostWhite"}, new TIdentMapEntry{Value = 16443110, Name = "clWebLavender"}, new TIdentMapEntry{Value = 15660543, Name = "clWebSeashell"}, new TIdentMapEntry{Value = 14745599, Name = "clWebLightYellow"}, new TIdentMapEntry{Value = 14020607, Name = "clWebPapayaWhip"}, new TIdentMapEntry{Value = 11394815, Name = "clWebNavajoWhite"}, new TIdentMapEntry{Value = 11920639, Name = "clWebMoccasin"}, new TIdentMapEntry{Value = 8894686, Name = "clWebBurlywood"}, new TIdentMapEntry{Value = 16777200, Name = "clWebAzure"}, new TIdentMapEntry{Value = 16449525, Name = "clWebMintcream"}, new TIdentMapEntry{Value = 15794160, Name = "clWebHoneydew"}, new TIdentMapEntry{Value = 15134970, Name = "clWebLinen"}, new TIdentMapEntry{Value = 13499135, Name = "clWebLemonChiffon"}, new TIdentMapEntry{Value = 13495295, Name = "clWebBlanchedAlmond"}, new TIdentMapEntry{Value = 12903679, Name = "clWebBisque"}, new TIdentMapEntry{Value = 12180223, Name = "clWebPeachPuff"}, new TIdentMapEntry{Value = 9221330, Name = "clWebTan"}, new TIdentMapEntry{Value = 65535, Name = "clWebYellow"}, new TIdentMapEntry{Value = 36095, Name = "clWebDarkOrange"}, new TIdentMapEntry{Value = 255, Name = "clWebRed"}, new TIdentMapEntry{Value = 139, Name = "clWebDarkRed"}, new TIdentMapEntry{Value = 128, Name = "clWebMaroon"}, new TIdentMapEntry{Value = 6053069, Name = "clWebIndianRed"}, new TIdentMapEntry{Value = 7504122, Name = "clWebSalmon"}, new TIdentMapEntry{Value = 5275647, Name = "clWebCoral"}, new TIdentMapEntry{Value = 55295, Name = "clWebGold"}, new TIdentMapEntry{Value = 4678655, Name = "clWebTomato"}, new TIdentMapEntry{Value = 3937500, Name = "clWebCrimson"}, new TIdentMapEntry{Value = 2763429, Name = "clWebBrown"}, new TIdentMapEntry{Value = 1993170, Name = "clWebChocolate"}, new TIdentMapEntry{Value = 6333684, Name = "clWebSandyBrown"}, new TIdentMapEntry{Value = 8036607, Name = "clWebLightSalmon"}, new TIdentMapEntry{Value = 8421616, Name = "clWebLightCoral"}, new TIdentMapEntry{Value = 42495, Name = "clWebOrange"}, new TIdentMapEntry{Value = 17919, Name = "clWebOrangeRed"}, new TIdentMapEntry{Value = 2237106, Name = "clWebFirebrick"}, new TIdentMapEntry{Value = 1262987, Name = "clWebSaddleBrown"}, new TIdentMapEntry{Value = 2970272, Name = "clWebSienna"}, new TIdentMapEntry{Value = 4163021, Name = "clWebPeru"}, new TIdentMapEntry{Value = 8034025, Name = "clWebDarkSalmon"}, new TIdentMapEntry{Value = 9408444, Name = "clWebRosyBrown"}, new TIdentMapEntry{Value = 11200750, Name = "clWebPaleGoldenrod"}, new TIdentMapEntry{Value = 13826810, Name = "clWebLightGoldenrodYellow"}, new TIdentMapEntry{Value = 32896, Name = "clWebOlive"}, new TIdentMapEntry{Value = 2263842, Name = "clWebForestGreen"}, new TIdentMapEntry{Value = 3145645, Name = "clWebGreenYellow"}, new TIdentMapEntry{Value = 65407, Name = "clWebChartreuse"}, new TIdentMapEntry{Value = 9498256, Name = "clWebLightGreen"}, new TIdentMapEntry{Value = 13959039, Name = "clWebAquamarine"}, new TIdentMapEntry{Value = 5737262, Name = "clWebSeaGreen"}, new TIdentMapEntry{Value = 2139610, Name = "clWebGoldenRod"}, new TIdentMapEntry{Value = 9234160, Name = "clWebKhaki"}, new TIdentMapEntry{Value = 2330219, Name = "clWebOliveDrab"}, new TIdentMapEntry{Value = 32768, Name = "clWebGreen"}, new TIdentMapEntry{Value = 3329434, Name = "clWebYellowGreen"}, new TIdentMapEntry{Value = 64636, Name = "clWebLawnGreen"}, new TIdentMapEntry{Value = 10025880, Name = "clWebPaleGreen"}, new TIdentMapEntry{Value = 11193702, Name = "clWebMediumAquamarine"}, new TIdentMapEntry{Value = 7451452, Name = "clWebMediumSeaGreen"}, new TIdentMapEntry{Value = 755384, Name = "clWebDarkGoldenRod"}, new TIdentMapEntry{Value = 7059389, Name = "clWebDarkKhaki"}, new TIdentMapEntry{Value = 3107669, Name = "clWebDarkOliveGreen"}, new TIdentMapEntry{Value = 25600, Name = "clWebDarkgreen"}, new TIdentMapEntry{Value = 3329330, Name = "clWebLimeGreen"}, new TIdentMapEntry{Value = 65280, Name = "clWebLime"}, new TIdentMapEntry{Value = 8388352, Name = "clWebSpringGreen"}, new TIdentMapEntry{Value = 10156544, Name = "clWebMediumSpringGreen"}, new TIdentMapEntry{Value = 9419919, Name = "clWebDarkSeaGreen"}, new TIdentMapEntry{Value = 11186720, Name = "clWebLightSeaGreen"}, new TIdentMapEntry{Value = 15658671, Name = "clWebPaleTurquoise"}, new TIdentMapEntry{Value = 16777184, Name = "clWebLightCyan"}, new TIdentMapEntry{Value = 15128749, Name = "clWebLightBlue"}, new TIdentMapEntry{Value = 16436871, Name = "clWebLightSkyBlue"}, new TIdentMapEntry{Value = 15570276, Name = "clWebCornFlowerBlue"}, new TIdentMapEntry{Value = 9109504, Name = "clWebDarkBlue"}, new TIdentMapEntry{Value = 8519755, Name = "clWebIndigo"}, new TIdentMapEntry{Value = 13422920, Name = "clWebMediumTurquoise"}, new TIdentMapEntry{Value = 13688896, Name = "clWebTurquoise"}, new TIdentMapEntry{Value = 16776960, Name = "clWebCyan"}, new TIdentMapEntry{Value = 15130800, Name = "clWebPowderBlue"}, new TIdentMapEntry{Value = 15453831, Name = "clWebSkyBlue"}, new TIdentMapEntry{Value = 14772545, Name = "clWebRoyalBlue"}, new TIdentMapEntry{Value = 13434880, Name = "clWebMediumBlue"}, new TIdentMapEntry{Value = 7346457, Name = "clWebMidnightBlue"}, new TIdentMapEntry{Value = 13749760, Name = "clWebDarkTurquoise"}, new TIdentMapEntry{Value = 10526303, Name = "clWebCadetBlue"}, new TIdentMapEntry{Value = 9145088, Name = "clWebDarkCyan"}, new TIdentMapEntry{Value = 8421376, Name = "clWebTeal"}, new TIdentMapEntry{Value = 16760576, Name = "clWebDeepskyBlue"}, new TIdentMapEntry{Value = 16748574, Name = "clWebDodgerBlue"}, new TIdentMapEntry{Value = 16711680, Name = "clWebBlue"}, new TIdentMapEntry{Value = 8388608, Name = "clWebNavy"}, new TIdentMapEntry{Value = 13828244, Name = "clWebDarkViolet"}, new TIdentMapEntry{Value = 13382297, Name = "clWebDarkOrchid"}, new TIdentMapEntry{Value = 16711935, Name = "clWebMagenta"}, new TIdentMapEntry{Value = 9109643, Name = "clWebDarkMagenta"}, new TIdentMapEntry{Value = 8721863, Name = "clWebMediumVioletRed"}, new TIdentMapEntry{Value = 9662683, Name = "clWebPaleVioletRed"}, new TIdentMapEntry{Value = 14822282, Name = "clWebBlueViolet"}, new TIdentMapEntry{Value = 13850042, Name = "clWebMediumOrchid"}, new TIdentMapEntry{Value = 14381203, Name = "clWebMediumPurple"}, new TIdentMapEntry{Value = 8388736, Name = "clWebPurple"}, new TIdentMapEntry{Value = 9639167, Name = "clWebDeepPink"}, new TIdentMapEntry{Value = 12695295, Name = "clWebLightPink"}, new TIdentMapEntry{Value = 15631086, Name = "clWebViolet"}, new TIdentMapEntry{Value = 14053594, Name = "clWebOrchid"}, new TIdentMapEntry{Value = 14524637, Name = "clWebPlum"}, new TIdentMapEntry{Value = 14204888, Name = "clWebThistle"}, new TIdentMapEntry{Value = 11823615, Name = "clWebHotPink"}, new TIdentMapEntry{Value = 13353215, Name = "clWebPink"}, new TIdentMapEntry{Value = 14599344, Name = "clWebLightSteelBlue"}, new TIdentMapEntry{Value = 15624315, Name = "clWebMediumSlateBlue"}, new TIdentMapEntry{Value = 10061943, Name = "clWebLightSlateGray"}, new TIdentMapEntry{Value = 16777215, Name = "clWebWhite"}, new TIdentMapEntry{Value = 13882323, Name = "clWebLightgrey"}, new TIdentMapEntry{Value = 8421504, Name = "clWebGray"}, new TIdentMapEntry{Value = 11829830, Name = "clWebSteelBlue"}, new TIdentMapEntry{Value = 13458026, Name = "clWebSlateBlue"}, new TIdentMapEntry{Value = 9470064, Name = "clWebSlateGray"}, new TIdentMapEntry{Value = 16119285, Name = "clWebWhiteSmoke"}, new TIdentMapEntry{Value = 12632256, Name = "clWebSilver"}, new TIdentMapEntry{Value = 6908265, Name = "clWebDimGray"}, new TIdentMapEntry{Value = 14804223, Name = "clWebMistyRose"}, new TIdentMapEntry{Value = 9125192, Name = "clWebDarkSlateBlue"}, new TIdentMapEntry{Value = 5197615, Name = "clWebDarkSlategray"}, new TIdentMapEntry{Value = 14474460, Name = "clWebGainsboro"}, new TIdentMapEntry{Value = 11119017, Name = "clWebDarkGray"}, new TIdentMapEntry{Value = 0, Name = "clWebBlack"}};

        /// <summary>
        /// One row of three triangle vertices per scroll direction, indexed by the direction's
        /// ordinal. Row 0 has its apex at x = 0 (pointing left), row 1 at x = 1 (right), row 2 at y
        /// = 0 (up) and row 3 at y = 1 (down). DrawArrow scales each unit coordinate by Size.
        /// </summary>
        internal static readonly TPoint[,] ArrowPts = {{new TPoint{X = 1, Y = 0}, new TPoint{X = 0, Y = 1}, new TPoint{X = 1, Y = 2}}, {new TPoint{X = 0, Y = 0}, new TPoint{X = 1, Y = 1}, new TPoint{X = 0, Y = 2}}, {new TPoint{X = 0, Y = 1}, new TPoint{X = 1, Y = 0}, new TPoint{X = 2, Y = 1}}, {new TPoint{X = 0, Y = 0}, new TPoint{X = 1, Y = 1}, new TPoint{X = 2, Y = 0}}};

        /// <summary>
        /// The last RGB input to ColorRGBToHLS and its three outputs. Because the fields are
        /// thread-static, each thread keeps its own memo and never sees another thread's last
        /// result.
        /// </summary>
        [ThreadStatic] internal static uint CachedRGBToHLSclrRGB;

        [ThreadStatic] internal static ushort CachedRGBToHLSHue;

        [ThreadStatic] internal static ushort CachedRGBToHLSLum;

        [ThreadStatic] internal static ushort CachedRGBToHLSSat;

        /// <summary>
        /// Highlight memo fields, which ResetCachedColors sets back to zero.
        /// </summary>
        [ThreadStatic] internal static int CachedHighlightLum;

        [ThreadStatic] internal static TColor CachedHighlightColor;

        [ThreadStatic] internal static TColor CachedHighlight;

        /// <summary>
        /// The luminance offset, source color and result of the last GetShadowColor call that
        /// computed a value on this thread.
        /// </summary>
        [ThreadStatic] internal static int CachedShadowLum;

        [ThreadStatic] internal static TColor CachedShadowColor;

        [ThreadStatic] internal static TColor CachedShadow;

        /// <summary>
        /// The color and offset of the last ColorAdjustLuma call on this thread, with its result;
        /// both must match for a cache hit.
        /// </summary>
        [ThreadStatic] internal static int CachedColorValue;

        [ThreadStatic] internal static int CachedLumValue;

        [ThreadStatic] internal static TColor CachedColorAdjustLuma;

        /// <summary>
        /// Maps a TGradientDirection ordinal to the GDI GradientFill mode: 0 is
        /// GRADIENT_FILL_RECT_H (horizontal) and 1 is GRADIENT_FILL_RECT_V (vertical).
        /// </summary>
        internal static readonly uint[] cGradientDirections = {0, 1};

        internal static readonly int[] OffsetValue = {0, 1};

        static GraphUtil()
        {
            // Runs the class constructors of the units this one depends on first, so their static
            // data, such as Graphics color constants, is ready before any method here reads it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            // Zeroes the shade memos for the thread running the type initializer. Other threads
            // start from default zeros, which are the same values.
            ResetCachedColors();
        }

        /// <summary>
        /// Returns hue, luminance and saturation each on a 0–240 scale. The low byte of clrRGB is
        /// treated as red, the next byte as green and the third as blue. Pure red (0x0000FF) gives
        /// hue 0, luminance 120 and saturation 240. Any gray gives hue 160 and saturation 0.
        /// </summary>
        public static void ColorRGBToHLS(uint clrRGB, ref ushort Hue, ref ushort Luminance, ref ushort Saturation)
        {
            // A repeat of the last color on this thread returns the memoized values without
            // recomputing.
            if (clrRGB == CachedRGBToHLSclrRGB)
            {
                Hue = CachedRGBToHLSHue;
                Luminance = CachedRGBToHLSLum;
                Saturation = CachedRGBToHLSSat;
            }
            else
            {
                int max = System.Math.Max((byte) clrRGB, (byte) (clrRGB>>8));
                max = System.Math.Max(max, (byte) (clrRGB>>16));
                double _max = max;
                int min = System.Math.Min((byte) clrRGB, (byte) (clrRGB>>8));
                min = System.Math.Min(min, (byte) (clrRGB>>16));
                double _min = min;
                // The midpoint of max and min, rescaled from 0–255 to 0–240. The added 255 is half
                // of 510 and serves as a rounding term. For pure red: (255*240 + 255)/510 = 120.5,
                // which Math.Round's default to-even rule turns into 120.
                double l = ((_max + _min)*240 + 255)/510;
                // Equal max and min means no chroma. Returning early here also keeps the divisions
                // by (max - min) below from dividing by zero.
                if (_max == _min)
                {
                    Hue = 160;
                    Luminance = (ushort) System.Math.Round(l);
                    Saturation = 0;
                }
                else
                {
                    // Saturation is the channel spread divided by the sum of max and min in the
                    // dark half, or by 510 minus that sum in the light half, scaled to 240 with a
                    // half-divisor rounding term. For pure red, l = 120.5 takes the second branch:
                    // (61200 + 127.5)/255 = 240.5, which rounds to 240.
                    double s = l <= 120?((_max - _min)*240 + (_max + _min)/2)/(_max + _min):((_max - _min)*240 + (510 - _max - _min)/2)/(510 - _max - _min);
                    // Each channel's distance below the maximum, scaled so that the full spread
                    // equals 40, one sixth of the 240-unit hue circle. For pure red, h0 = 0.5 and
                    // h1 = h2 = 40.5.
                    double h0 = ((_max - (byte) clrRGB)*40 + (_max - _min)/2)/(_max - _min);
                    double h1 = ((_max - (byte) (clrRGB>>8))*40 + (_max - _min)/2)/(_max - _min);
                    double h2 = ((_max - (byte) (clrRGB>>16))*40 + (_max - _min)/2)/(_max - _min);
                    double h;
                    // The dominant channel picks the base of the sector: red is centred on 0,
                    // green on 80 and blue on 160. The difference of the other two channels' terms
                    // then gives the offset within the sector. For pure red, h = 40.5 - 40.5 = 0.
                    if ((byte) clrRGB == _max) h = h2 - h1;
                    else if ((byte) (clrRGB>>8) == _max) h = 80 + h0 - h2;
                    else h = 160 + h1 - h0;
                    // Wraps the hue back into 0–240. A value of exactly 240 is kept as it is.
                    if (h < 0) h += 240.0;
                    if (h > 240) h -= 240.0;
                    Hue = (ushort) System.Math.Round(h);
                    Luminance = (ushort) System.Math.Round(l);
                    Saturation = (ushort) System.Math.Round(s);
                }
                // The memo is written only after a full computation, so a cache hit never rewrites
                // it.
                CachedRGBToHLSclrRGB = clrRGB;
                CachedRGBToHLSHue = Hue;
                CachedRGBToHLSLum = Luminance;
                CachedRGBToHLSSat = Saturation;
            }
        }

        /// <summary>
        /// Returns one channel on the 0–240 scale for a hue position. The result ramps from Lum to
        /// Sat over the first 40 units, holds at Sat up to 120, ramps back down until 160, and
        /// stays at Lum after that. The +20 in each ramp is half of 40 and acts as a rounding term.
        /// </summary>
        internal static int HueToRGB(double Lum, double Sat, double Hue)
        {
            int Result;
            // Callers pass Hue + 80 and Hue - 80, so the input can go one cycle outside 0–240. A
            // single wrap in each direction brings it back.
            if (Hue < 0) Hue += 240;
            if (Hue > 240) Hue -= 240;
            double h;
            if (Hue < 40) h = Lum + ((Sat - Lum)*Hue + 20)/40;
            else if (Hue < 120) h = Sat;
            else if (Hue < 160) h = Lum + ((Sat - Lum)*(160 - Hue) + 20)/40;
            else h = Lum;
            Result = (int) System.Math.Round(h);
            return Result;
        }

        /// <summary>
        /// Caps values above 255 at 255. Other values are only rounded to the nearest integer.
        /// </summary>
        internal static int ClampToByte(double Value)
        {
            int Result;
            if (Value > 255) Result = 255;
            else Result = (int) System.Math.Round(Value);
            return Result;
        }

        /// <summary>
        /// Inverse of ColorRGBToHLS on the same 0–240 scales. For hue 0, luminance 120 and
        /// saturation 240: q = 240.5 and p = -0.5. Red evaluates at hue 80 and gives (240*255 +
        /// 120)/240 = 255.5, which is capped to 255. Green and blue each come out at 0.5 and round
        /// to 0, so the result is RGB(255, 0, 0).
        /// </summary>
        public static uint ColorHLSToRGB(ushort Hue, ushort Luminance, ushort Saturation)
        {
            double r;
            double g;
            double b;
            // With zero saturation the color is a gray, so all three channels equal the luminance
            // rescaled to 0–255.
            if (Saturation == 0)
            {
                double i = Luminance*255/240.0;
                r = i;
                g = i;
                b = i;
            }
            else
            {
                // q and p are the upper and lower channel levels for this luminance and
                // saturation, on the 0–240 scale. The +120 terms round the division by 240.
                double q = Luminance <= 120?(Luminance*(240 + Saturation) + 120)/240.0:(Luminance + Saturation) - (Luminance*Saturation + 120)/240.0;
                double p = 2*Luminance - q;
                // The three channels sample the hue curve a third of the circle apart: red at +80,
                // green at 0, blue at -80. Each is then rescaled from 0–240 to 0–255, with +120 as
                // a rounding term.
                r = (HueToRGB(p, q, Hue + 80)*255 + 120)/240.0;
                g = (HueToRGB(p, q, Hue)*255 + 120)/240.0;
                b = (HueToRGB(p, q, Hue - 80)*255 + 120)/240.0;
            }
            // Windows.RGB packs red into the low byte, the same order ColorRGBToHLS reads.
            return Windows.RGB((byte) ClampToByte(r), (byte) ClampToByte(g), (byte) ClampToByte(b));
        }

        /// <summary>
        /// Shifts a color's luminance by n units on the 0–240 scale and keeps its hue and
        /// saturation. Negative n darkens.
        /// </summary>
        public static TColor ColorAdjustLuma(TColor clrRGB, int n, LongBool fScale)
        {
            TColor Result;
            // The memo key is the color value and n only.
            if ((int) clrRGB == CachedColorValue && n == CachedLumValue)
            {
                Result = CachedColorAdjustLuma;
            }
            else
            {
                ushort h = 0;
                ushort l = 0;
                ushort s = 0;
                ColorRGBToHLS((uint) Graphics.ColorToRGB(clrRGB), ref h, ref l, ref s);
                // Luminance is clamped below at 0 so that a large negative n yields black and does
                // not wrap the ushort cast. High values are left for ClampToByte to cap per
                // channel.
                Result = (TColor) ColorHLSToRGB(h, (ushort) System.Math.Max(0, l + n), s);
                CachedColorValue = (int) clrRGB;
                CachedLumValue = n;
                CachedColorAdjustLuma = Result;
            }
            return Result;
        }

        /// <summary>
        /// Darkens Color by Luminance units, -50 by default. The default button face is mapped
        /// straight to the system button-shadow color.
        /// </summary>
        public static TColor GetShadowColor([In] TColor Color, int Luminance = -50)
        {
            TColor Result;
            // The memo is checked before any special case, so a matching repeat returns the stored
            // result whichever branch produced it.
            if (Color == CachedShadowColor && Luminance == CachedShadowLum)
            {
                Result = CachedShadow;
            }
            else
            {
                ushort h = 0;
                ushort l = 0;
                ushort s = 0;
                // Only the exact pair of clBtnFace and -50 takes the system-color shortcut. Other
                // offsets on clBtnFace are computed like any other color.
                if (Color == Graphics.clBtnFace && Luminance == -50)
                {
                    Result = Graphics.clBtnShadow;
                }
                else
                {
                    uint clrRGB = (uint) Graphics.ColorToRGB(Color);
                    ColorRGBToHLS(clrRGB, ref h, ref l, ref s);
                    // Colors with saturation of 160 or more are adjusted directly from the HLS
                    // values already computed. Lower saturations go through ColorAdjustLuma, which
                    // also updates that method's own memo.
                    if (s >= 160)
                    {
                        Result = (TColor) ColorHLSToRGB(h, (ushort) System.Math.Max(0, l + Luminance), s);
                    }
                    else
                    {
                        Result = ColorAdjustLuma((TColor) clrRGB, Luminance, false);
                    }
                }
                // The memo stores the caller's original Color, not the resolved RGB value, because
                // the lookup above compares against the original.
                CachedShadowLum = Luminance;
                CachedShadowColor = Color;
                CachedShadow = Result;
            }
            return Result;
        }

        /// <summary>
        /// Draws a solid triangle whose vertices come from the ArrowPts row for Direction, scaled
        /// by Size and offset by Location. With Size 4, Location (10, 20) and row 0, the vertices
        /// are (14, 20), (10, 24) and (14, 28). A null canvas draws nothing.
        /// </summary>
        public static void DrawArrow(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
        {
            if (ACanvas != null)
            {
                TPoint[] X = new TPoint[3];
                TColor CurColor = ACanvas.Brush.Color;
                // The brush takes the pen color so the polygon's interior matches its outline and
                // the arrow looks solid. The original brush color is restored at the end.
                ACanvas.Brush.Color = ACanvas.Pen.Color;
                int I = 0;
                do
                {
                    // ArrowPts holds unit offsets of 0 to 2, so the arrow spans 2*Size along one
                    // axis and Size along the other.
                    X[I] = Types.Point(ArrowPts[(int) (byte) Direction, I].X*Size + Location.X, ArrowPts[(int) (byte) Direction, I].Y*Size + Location.Y);
                    I++;
                }
                while (I <= 2);
                int CurWith = ACanvas.Pen.Width;
                // The pen width is forced to 1 so a wide outline does not grow the triangle beyond
                // its computed points. The caller's width is restored after drawing.
                ACanvas.Pen.Width = 1;
                ACanvas.Polygon(X);
                ACanvas.Pen.Width = CurWith;
                ACanvas.Brush.Color = CurColor;
            }
        }

        /// <summary>
        /// Fills ARect with a linear two-color gradient through GDI GradientFill. The start color
        /// sits at the top-left corner and the end color at the bottom-right.
        /// </summary>
        public static void GradientFillCanvas([In] TCanvas ACanvas, [In] TColor AStartColor, [In] TColor AEndColor, [In] TRect ARect, [In] TGradientDirection Direction)
        {
            _TRIVERTEX[] aTriVertex = new _TRIVERTEX[2];
            uint rgb1 = (uint) Graphics.ColorToRGB(AStartColor);
            uint rgb2 = (uint) Graphics.ColorToRGB(AEndColor);
            aTriVertex[0].x = ARect.Left;
            aTriVertex[0].y = ARect.Top;
            // TRIVERTEX channels are 16-bit, so each 8-bit channel is shifted left by 8. A channel
            // of 0xFF becomes 0xFF00. Red is read from the low byte, green from the next and blue
            // from the third.
            aTriVertex[0].Red = (ushort) (((byte) rgb1)<<8);
            aTriVertex[0].Blue = (ushort) ((((byte) (rgb1>>16)))<<8);
            aTriVertex[0].Green = (ushort) ((((byte) (rgb1>>8)))<<8);
            aTriVertex[0].Alpha = 0;
            aTriVertex[1].x = ARect.Right;
            aTriVertex[1].y = ARect.Bottom;
            aTriVertex[1].Red = (ushort) (((byte) rgb2)<<8);
            aTriVertex[1].Blue = (ushort) ((((byte) (rgb2>>16)))<<8);
            aTriVertex[1].Green = (ushort) ((((byte) (rgb2>>8)))<<8);
            aTriVertex[1].Alpha = 0;
            _GRADIENT_RECT gRect = new _GRADIENT_RECT();
            // The one rectangle runs from vertex 0 to vertex 1, which is why GradientFill gets a
            // vertex count of 2 and a mesh count of 1.
            gRect.UpperLeft = 0;
            gRect.LowerRight = 1;
            // Direction's ordinal indexes cGradientDirections to choose between horizontal and
            // vertical fill.
            Windows.GradientFill(ACanvas.Handle, aTriVertex, 2, ref gRect, 1, cGradientDirections[(int) (byte) Direction]);
        }

        /// <summary>
        /// Sets the highlight, shadow and luma memos on the calling thread back to zero, the same
        /// values a fresh thread starts with. The RGB-to-HLS memo is left as it is.
        /// </summary>
        public static void ResetCachedColors()
        {
            CachedHighlightLum = 0;
            CachedHighlightColor = (TColor) 0;
            CachedHighlight = (TColor) 0;
            CachedShadowLum = 0;
            CachedShadowColor = (TColor) 0;
            CachedShadow = (TColor) 0;
            CachedColorValue = 0;
            CachedLumValue = 0;
            CachedColorAdjustLuma = (TColor) 0;
        }
    }
}
