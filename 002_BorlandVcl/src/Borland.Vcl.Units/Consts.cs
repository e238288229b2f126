/*
 * Holds a table of string constants, each tagged with TResourceKeyStringAttribute, whose value is
 * the prefix "Borland.Vcl.Consts:" followed by the constant's own name. Callers pass these keys
 * along rather than the final text; the shown code builds no text of its own. Because C# copies
 * const values into the calling code at compile time, reading a constant never runs this class's
 * static constructor. Only a call such as Consts.Initialize() does that. It first forces the
 * Borland.Delphi.Units.System type's class constructor to run, and then calls Initialize.
 */
namespace Borland.Vcl.Units
{
    /// <summary>
    /// Sealed and made up of constants plus a static constructor and an empty Initialize; it keeps
    /// no mutable state. Every key value is built the same way: prefix, colon, member name. For
    /// example, SInvalidBitmap holds "Borland.Vcl.Consts:SInvalidBitmap". A new entry should follow
    /// the same pattern, so the key suffix and the member name stay the same. Renaming a member
    /// without changing its string, or the other way round, breaks that match.
    /// </summary>
    public sealed class Consts
    {
        /// <summary>
        /// Each constant has the attribute on the line just above it, and the pair repeats down the
        /// class. The attribute is read through reflection on the field, not on the string value.
        /// So a constant added without the attribute does not carry that mark, even if its value
        /// looks like the others.
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidBitmap = @"Borland.Vcl.Consts:SInvalidBitmap";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidIcon = @"Borland.Vcl.Consts:SInvalidIcon";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidMetafile = @"Borland.Vcl.Consts:SInvalidMetafile";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidPixelFormat = @"Borland.Vcl.Consts:SInvalidPixelFormat";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SScanLine = @"Borland.Vcl.Consts:SScanLine";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SChangeIconSize = @"Borland.Vcl.Consts:SChangeIconSize";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SUnknownExtension = @"Borland.Vcl.Consts:SUnknownExtension";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SUnknownClipboardFormat = @"Borland.Vcl.Consts:SUnknownClipboardFormat";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SOutOfResources = @"Borland.Vcl.Consts:SOutOfResources";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNoCanvasHandle = @"Borland.Vcl.Consts:SNoCanvasHandle";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidImageSize = @"Borland.Vcl.Consts:SInvalidImageSize";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidImageList = @"Borland.Vcl.Consts:SInvalidImageList";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SReplaceImage = @"Borland.Vcl.Consts:SReplaceImage";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SImageIndexError = @"Borland.Vcl.Consts:SImageIndexError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SImageReadFail = @"Borland.Vcl.Consts:SImageReadFail";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SImageWriteFail = @"Borland.Vcl.Consts:SImageWriteFail";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SWindowDCError = @"Borland.Vcl.Consts:SWindowDCError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SWindowClass = @"Borland.Vcl.Consts:SWindowClass";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SCannotFocus = @"Borland.Vcl.Consts:SCannotFocus";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SParentRequired = @"Borland.Vcl.Consts:SParentRequired";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SParentGivenNotAParent = @"Borland.Vcl.Consts:SParentGivenNotAParent";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMDIChildNotVisible = @"Borland.Vcl.Consts:SMDIChildNotVisible";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVisibleChanged = @"Borland.Vcl.Consts:SVisibleChanged";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SCannotShowModal = @"Borland.Vcl.Consts:SCannotShowModal";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMenuIndexError = @"Borland.Vcl.Consts:SMenuIndexError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMenuReinserted = @"Borland.Vcl.Consts:SMenuReinserted";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMenuNotFound = @"Borland.Vcl.Consts:SMenuNotFound";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNoTimers = @"Borland.Vcl.Consts:SNoTimers";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNotPrinting = @"Borland.Vcl.Consts:SNotPrinting";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SPrinting = @"Borland.Vcl.Consts:SPrinting";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SPrinterIndexError = @"Borland.Vcl.Consts:SPrinterIndexError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidPrinter = @"Borland.Vcl.Consts:SInvalidPrinter";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDeviceOnPort = @"Borland.Vcl.Consts:SDeviceOnPort";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SGroupIndexTooLow = @"Borland.Vcl.Consts:SGroupIndexTooLow";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNoMDIForm = @"Borland.Vcl.Consts:SNoMDIForm";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SImageCanvasNeedsBitmap = @"Borland.Vcl.Consts:SImageCanvasNeedsBitmap";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SControlParentSetToSelf = @"Borland.Vcl.Consts:SControlParentSetToSelf";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SCannotDragForm = @"Borland.Vcl.Consts:SCannotDragForm";
        /// <summary>
        /// The SV-prefixed constants from here through SVTIFFImages follow the same
        /// prefix-plus-name rule as the error keys above. For example, SVPNGImages holds
        /// "Borland.Vcl.Consts:SVPNGImages". Their values differ from the error keys only in the
        /// name part after the colon.
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVMetafiles = @"Borland.Vcl.Consts:SVMetafiles";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVEnhMetafiles = @"Borland.Vcl.Consts:SVEnhMetafiles";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVIcons = @"Borland.Vcl.Consts:SVIcons";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVBitmaps = @"Borland.Vcl.Consts:SVBitmaps";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVJPGImages = @"Borland.Vcl.Consts:SVJPGImages";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVPNGImages = @"Borland.Vcl.Consts:SVPNGImages";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVGIFImages = @"Borland.Vcl.Consts:SVGIFImages";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SVTIFFImages = @"Borland.Vcl.Consts:SVTIFFImages";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SGridTooLarge = @"Borland.Vcl.Consts:SGridTooLarge";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string STooManyDeleted = @"Borland.Vcl.Consts:STooManyDeleted";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SIndexOutOfRange = @"Borland.Vcl.Consts:SIndexOutOfRange";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SFixedColTooBig = @"Borland.Vcl.Consts:SFixedColTooBig";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SFixedRowTooBig = @"Borland.Vcl.Consts:SFixedRowTooBig";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidStringGridOp = @"Borland.Vcl.Consts:SInvalidStringGridOp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMaskErr = @"Borland.Vcl.Consts:SMaskErr";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMaskEditErr = @"Borland.Vcl.Consts:SMaskEditErr";
        /// <summary>
        /// The SMsgDlg run ends at SMsgDlgYesToAll. Each key's suffix is exactly the member name,
        /// so a lookup for SMsgDlgOK uses the suffix "SMsgDlgOK", with the same capital letters as
        /// the name.
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgWarning = @"Borland.Vcl.Consts:SMsgDlgWarning";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgError = @"Borland.Vcl.Consts:SMsgDlgError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgInformation = @"Borland.Vcl.Consts:SMsgDlgInformation";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgConfirm = @"Borland.Vcl.Consts:SMsgDlgConfirm";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgYes = @"Borland.Vcl.Consts:SMsgDlgYes";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgNo = @"Borland.Vcl.Consts:SMsgDlgNo";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgOK = @"Borland.Vcl.Consts:SMsgDlgOK";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgCancel = @"Borland.Vcl.Consts:SMsgDlgCancel";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgHelp = @"Borland.Vcl.Consts:SMsgDlgHelp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgAbort = @"Borland.Vcl.Consts:SMsgDlgAbort";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgRetry = @"Borland.Vcl.Consts:SMsgDlgRetry";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgIgnore = @"Borland.Vcl.Consts:SMsgDlgIgnore";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgAll = @"Borland.Vcl.Consts:SMsgDlgAll";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgNoToAll = @"Borland.Vcl.Consts:SMsgDlgNoToAll";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SMsgDlgYesToAll = @"Borland.Vcl.Consts:SMsgDlgYesToAll";
        /// <summary>
        /// The Smkc run continues through SmkcAlt and keeps the lower-case "mkc" of the names in
        /// its key values. For example, SmkcBkSp holds "Borland.Vcl.Consts:SmkcBkSp".
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcBkSp = @"Borland.Vcl.Consts:SmkcBkSp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcTab = @"Borland.Vcl.Consts:SmkcTab";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcEsc = @"Borland.Vcl.Consts:SmkcEsc";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcEnter = @"Borland.Vcl.Consts:SmkcEnter";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcSpace = @"Borland.Vcl.Consts:SmkcSpace";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcPgUp = @"Borland.Vcl.Consts:SmkcPgUp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcPgDn = @"Borland.Vcl.Consts:SmkcPgDn";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcEnd = @"Borland.Vcl.Consts:SmkcEnd";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcHome = @"Borland.Vcl.Consts:SmkcHome";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcLeft = @"Borland.Vcl.Consts:SmkcLeft";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcUp = @"Borland.Vcl.Consts:SmkcUp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcRight = @"Borland.Vcl.Consts:SmkcRight";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcDown = @"Borland.Vcl.Consts:SmkcDown";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcIns = @"Borland.Vcl.Consts:SmkcIns";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcDel = @"Borland.Vcl.Consts:SmkcDel";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcShift = @"Borland.Vcl.Consts:SmkcShift";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcCtrl = @"Borland.Vcl.Consts:SmkcCtrl";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SmkcAlt = @"Borland.Vcl.Consts:SmkcAlt";
        /// <summary>
        /// This name starts with a lower-case s, and its key keeps it:
        /// "Borland.Vcl.Consts:sAllFilter". Any code that builds or compares these keys by name
        /// must match that case.
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAllFilter = @"Borland.Vcl.Consts:sAllFilter";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInsertLineError = @"Borland.Vcl.Consts:SInsertLineError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SIconToClipboard = @"Borland.Vcl.Consts:SIconToClipboard";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SCannotOpenClipboard = @"Borland.Vcl.Consts:SCannotOpenClipboard";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidPrinterOp = @"Borland.Vcl.Consts:SInvalidPrinterOp";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNoDefaultPrinter = @"Borland.Vcl.Consts:SNoDefaultPrinter";
        /// <summary>
        /// From here to the end, each key still ends with the member's own name. For example,
        /// SDuplicateMenus holds "Borland.Vcl.Consts:SDuplicateMenus" and STrayIconCreateError
        /// holds "Borland.Vcl.Consts:STrayIconCreateError".
        /// </summary>
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDuplicateMenus = @"Borland.Vcl.Consts:SDuplicateMenus";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDockedCtlNeedsName = @"Borland.Vcl.Consts:SDockedCtlNeedsName";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDockTreeRemoveError = @"Borland.Vcl.Consts:SDockTreeRemoveError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDockZoneNotFound = @"Borland.Vcl.Consts:SDockZoneNotFound";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDockZoneHasNoCtl = @"Borland.Vcl.Consts:SDockZoneHasNoCtl";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SDockZoneVersionConflict = @"Borland.Vcl.Consts:SDockZoneVersionConflict";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SSeparator = @"Borland.Vcl.Consts:SSeparator";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string SNoGetItemEventHandler = @"Borland.Vcl.Consts:SNoGetItemEventHandler";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string STrayIconRemoveError = @"Borland.Vcl.Consts:STrayIconRemoveError";
        [global::Borland.Delphi.TResourceKeyStringAttribute]
        public const string STrayIconCreateError = @"Borland.Vcl.Consts:STrayIconCreateError";
        /// <summary>
        /// The runtime runs this static constructor once, on the first access that needs the type
        /// to be initialized, such as a call to Initialize. Reading a constant does not count,
        /// because its value is already copied into the caller. Having an explicit static
        /// constructor also means the runtime waits for that first access to run it.
        /// </summary>
        static Consts()
        {
            // Gets the Borland.Delphi.Units.System type object only to pass its handle on. No
            // member of that type is read here.
            var t1 = typeof(Borland.Delphi.Units.System);
            // Runs the System type's class constructor before Initialize below. If that
            // constructor has already run, RunClassConstructor does nothing, so this line is
            // harmless when the System type is already set up. If that constructor throws, the
            // exception comes back through this static constructor. The runtime then wraps it in a
            // TypeInitializationException, and later uses of Consts fail as well.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t1.TypeHandle);
            // Called last, after the System type is set up. Any setup later added to Initialize
            // can then rely on that type's static state being ready.
            Initialize();
        }
        /// <summary>
        /// Public and empty. Calling it from outside runs the static constructor above the first
        /// time, which in turn sets up the System type, so it serves as a way to trigger that chain
        /// explicitly. Later calls find the static constructor already done and return at once.
        /// Because the static constructor calls this method too, the first outside call runs its
        /// body twice: once from the static constructor and once for the call itself. Any code
        /// added here must therefore give the same result when run more than once.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
