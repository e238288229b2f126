/*
 * Gives a brush its state through a shared TBrushData resource that Graphics.BrushManager hands
 * out. Each setter builds a new TBrushData, swaps it in with BrushManager.ChangeResource under the
 * brush lock, and frees that data if the manager took no reference to it. The GDI brush handle is
 * created lazily in GetHandle under the manager's lock, from the bitmap, style and color. Assign
 * shares the source brush's data instead of copying its fields.
 */
using System.ComponentModel;
using Borland.Delphi;

using Windows = Borland.Vcl.Units.Windows;
using Graphics = Borland.Vcl.Units.Graphics;

namespace Borland.Vcl
{
    /// <summary>
    /// published
    /// </summary>
    [TUnitName("Borland.Vcl.Graphics")]
    public partial class TBrush : TGraphicsObject
    {
        /// <summary>
        /// private
        /// </summary>
        internal TBrushData GetBrushData()
        {
            {
                TBrushData result;
                // Clones the shared data so edits never reach other brushes that use the same
                // resource.
                result = ((TBrushData)(FResource)).Clone();
                // Drops the pattern bitmap, so changing the color or the style of a bitmap brush
                // turns it back into a plain brush.
                result.Bitmap = null;
                return result;
            }
        }

        /// <summary>
        /// private
        /// </summary>
        internal void SetBrushData(TBrushData BrushData)
        {
            Lock();
            try
            {
                {
                    // The manager decides whether this data replaces the brush's resource as it is
                    // or matches data already held, and it handles the reference counts.
                    Graphics.BrushManager.ChangeResource(this, BrushData);
                }
            }
            finally
            {
                Unlock();
            };
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal TBitmap GetBitmap()
        {
            TBitmap result;
            result = ((TBrushData)(FResource)).Bitmap;
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal void SetBitmap(TBitmap Value)
        {
            TBrushData BrushData;
            // Starts from the default data, not a clone, so setting a bitmap also resets the color
            // and style to their defaults.
            BrushData = Graphics.DefBrushData();
            BrushData.Bitmap = Value;
            SetBrushData(BrushData);
            // RefCount stays 0 only when the manager kept none of this temporary data, so freeing
            // it here loses nothing that is in use; the same check follows SetColor and SetStyle.
            if (BrushData.RefCount == 0)
                BrushData.Free();
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal TColor GetColor()
        {
            TColor result;
            result = ((TBrushData)(FResource)).Color;
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal void SetColor(TColor Value)
        {
            TBrushData BrushData;
            // Setting the current color again does nothing, so no new resource is made.
            if (Value != Color)
            {
                {
                    BrushData = GetBrushData();
                    BrushData.Color = Value;
                    // A clear brush paints nothing, so giving it a color turns it into a solid
                    // brush and the color can show.
                    if (BrushData.Style == TBrushStyle.bsClear)
                        BrushData.Style = TBrushStyle.bsSolid;
                    SetBrushData(BrushData);
                    if (BrushData.RefCount == 0)
                        BrushData.Free();
                }
            }
        }

        /// <summary>
        /// protected
        /// </summary>
        [return: HBRUSH]
        protected internal uint GetHandle()
        {
            uint result;
            TBrushData BrushData;
            uint Style;
            tagLOGBRUSH LogBrush;
            BrushData = (TBrushData)(FResource);
            // The check is repeated once the lock is held, so when two threads race only one
            // creates the GDI brush.
            if (BrushData.Handle == 0)
            {
                {
                    Graphics.BrushManager.Lock();
                    try
                    {
                        {
                            if (BrushData.Handle == 0)
                            {
                                if (BrushData.Bitmap != null)
                                {
                                    // A bitmap brush ignores Style, and the bitmap's handle goes
                                    // into lbHatch in place of a hatch index.
                                    LogBrush.lbStyle = 3;
                                    // Switches the bitmap to a device-dependent handle before the
                                    // handle is read for the brush.
                                    BrushData.Bitmap.HandleType = TBitmapHandleType.bmDDB;
                                    LogBrush.lbHatch = BrushData.Bitmap.Handle;
                                }
                                else
                                {
                                    LogBrush.lbHatch = 0;
                                    switch (BrushData.Style)
                                    {
                                        case TBrushStyle.bsSolid:
                                            LogBrush.lbStyle = 0;
                                            break;
                                        case TBrushStyle.bsClear:
                                            LogBrush.lbStyle = 1;
                                            break;
                                        default:
                                            // Hatch styles map to an index by taking their enum
                                            // ordinal minus 2; for example, an ordinal of 4 gives
                                            // hatch index 2.
                                            Style = unchecked(((uint)(unchecked((sbyte)(BrushData.Style)))) - 2);
                                            LogBrush.lbStyle = 2;
                                            LogBrush.lbHatch = Style;
                                            break;
                                    }
                                }
                                // Turns the color into a plain RGB value, which covers colors the
                                // TColor type stores in other forms.
                                LogBrush.lbColor = unchecked((uint)(Graphics.ColorToRGB(BrushData.Color)));
                                BrushData.BrushHandle = Windows.CreateBrushIndirect(ref LogBrush);
                            }
                        }
                    }
                    finally
                    {
                        Graphics.BrushManager.Unlock();
                    };
                }
            }
            // Every brush that shares this data gets the same handle.
            result = unchecked((uint)BrushData.Handle);
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal void SetHandle([HBRUSH] uint Value)
        {
            // Reading Handle here may create the current brush handle first; an equal handle
            // leaves the resource alone.
            if (Value != Handle)
                SetBrushData(Graphics.GetHandleBrushData(Value));
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal TBrushStyle GetStyle()
        {
            TBrushStyle result;
            result = ((TBrushData)(FResource)).Style;
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal void SetStyle(TBrushStyle Value)
        {
            TBrushData BrushData;
            if (Value != Style)
            {
                {
                    BrushData = GetBrushData();
                    BrushData.Style = Value;
                    // A clear brush takes the fixed color that is also the Color property's
                    // default.
                    if (BrushData.Style == TBrushStyle.bsClear)
                        BrushData.Color = (TColor)16777215;
                    SetBrushData(BrushData);
                    if (BrushData.RefCount == 0)
                        BrushData.Free();
                }
            }
        }

        public TBrush()
        {
            // A new brush starts from the default data, which the manager provides and shares.
            FResource = Graphics.BrushManager.EnterResource(Graphics.DefBrushData());
        }
        
        static TBrush()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class BrushFactory : TGraphicsObject.GraphicsObjectMetaclass
        {
            /// <summary>
            /// The single factory object, created by the static constructor.
            /// </summary>
            public static new TBrush.BrushFactory Instance;

            public BrushFactory()
            {
                FInstanceTypeHandle = typeof(TBrush).TypeHandle;
                FClassParent = TGraphicsObject.GraphicsObjectMetaclass.Instance;
            }

            static BrushFactory()
            {
                TBrush.BrushFactory.Instance = new TBrush.BrushFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBrush).TypeHandle);
            }

            public override object CreateInstance()
            {
                object __result = (new TBrush());
                return __result;
            }
        }

        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source is TBrush)
            {
                // Locks this brush first, then the source, and both stay locked while the resource
                // is shared.
                Lock();
                try
                {
                    TBrush Brush;
                    Brush = (TBrush)(Source);
                    Brush.Lock();
                    try
                    {
                        {
                            // The source's own data is passed to the manager, so both brushes end
                            // up with the same resource and handle.
                            SetBrushData((TBrushData)(Brush.FResource));
                        }
                    }
                    finally
                    {
                        Brush.Unlock();
                    };
                }
                finally
                {
                    Unlock();
                };
            }
            else
                base.Assign(Source);
        }
#region Properties
        [BrowsableAttribute(false)]
        public TBitmap Bitmap
        {
            get
            {
                TBitmap result = GetBitmap();
                return result;
            }
            set
            {
                // Replaces the color and style with defaults; see SetBitmap.
                SetBitmap(value);
            }
        }
        [Browsable(false)]
        [HBRUSH]
        public uint Handle
        {
            [return: HBRUSH]
            get
            {
                // Reading this creates the GDI brush the first time.
                uint result = GetHandle();
                return result;
            }
            [param: HBRUSH]
            set
            {
                // The brush takes its data from the given handle.
                SetHandle(value);
            }
        }
        [Browsable(true)]
        [DefaultValue(16777215)]
        public TColor Color
        {
            get
            {
                TColor result = GetColor();
                return result;
            }
            set
            {
                SetColor(value);
            }
        }
        [Browsable(true)]
        [DefaultValue((short)(TBrushStyle.bsSolid))]
        public TBrushStyle Style
        {
            get
            {
                TBrushStyle result = GetStyle();
                return result;
            }
            set
            {
                SetStyle(value);
            }
        }
#endregion
    }
}
