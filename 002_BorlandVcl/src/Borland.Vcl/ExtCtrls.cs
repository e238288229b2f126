namespace Borland.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	
	using Borland.Vcl;
#region decls
#endregion

	[Borland.Delphi.TUnitName("Borland.Vcl.ExtCtrls")]
	public partial class TShape : Borland.Vcl.TGraphicControl {
		/// <summary>
		/// TShape owns FPen and FBrush for its whole life. The Pen and Brush setters copy into them
		/// rather than replace them.
		/// </summary>
		internal bool Disposed_;
		internal TBrush FBrush;
		internal TPen FPen;
		internal TShapeType FShape;

		/// <summary>
		/// Assign keeps FBrush as the same object, so the OnChange hook set in the constructor
		/// stays attached.
		/// </summary>
		internal void SetBrush(Borland.Vcl.TBrush Value) {
			FBrush.Assign((MarshalByRefObject) Value);
		}
		
		internal void SetPen(Borland.Vcl.TPen Value) {
			FPen.Assign((MarshalByRefObject) Value);
		}
		
		/// <summary>
		/// Repaints only when the shape actually changes.
		/// </summary>
		internal void SetShape(Borland.Vcl.TShapeType Value) {
			if (FShape != Value) {
				FShape = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Draws within Width by Height, inset by half the pen width so a thick outline stays
		/// inside the control. With Width 65, Height 40 and a pen of width 3: XLeft = YTop = 1,
		/// XSize = 63, YSize = 38.
		/// </summary>
		protected internal override void Paint() {
			Borland.Vcl.TCanvas LCanvas;
			int XLeft;
			int YTop;
			int XSize;
			int YSize;
			int I;
			LCanvas = Canvas;
			// The canvas takes the shape's pen and brush on every paint, so edits made through Pen
			// or Brush show on the next paint.
			LCanvas.Pen = FPen;
			LCanvas.Brush = FBrush;
			XLeft = LCanvas.Pen.Width / 2;
			YTop = XLeft;
			XSize = (Width - LCanvas.Pen.Width) + 1;
			YSize = (Height - LCanvas.Pen.Width) + 1;
			
			// A zero-width pen loses one more pixel so the shape still ends at the control's edge.
			// With Width 65 the size is 65, as with a pen of width 1.
			if (LCanvas.Pen.Width == 0)
			{
				XSize = XSize - 1;
				YSize = YSize - 1;
			}
			
			if (XSize < YSize)
			{
				I = XSize;
			}
			else
			{
				I = YSize;
			}
			
			// If the shape is to be a square/circle then adjust accordingly
			if ((FShape == TShapeType.stSquare) || (FShape == TShapeType.stRoundSquare) || (FShape == TShapeType.stCircle))
			{
				// Square shapes are centered along the longer side. Width 65, Height 40 and pen
				// width 1 give XLeft = 0 + (65 - 40) / 2 = 12 and a 40 by 40 square.
				XLeft = XLeft + ((XSize - I) / 2);
				YTop = YTop + ((YSize - I) / 2);
				XSize = I;
				YSize = I;
			}
			
			// Only the six listed types draw; any other value paints nothing.
			switch (FShape)
			{
				case TShapeType.stSquare:
				case TShapeType.stRectangle:
					LCanvas.Rectangle(XLeft, YTop, XLeft + XSize, YTop + YSize);
					break;
				case TShapeType.stRoundRect:
				case TShapeType.stRoundSquare:
					// Corner ellipses are a quarter of the shorter side: 40 gives 10 by 10.
					LCanvas.RoundRect(XLeft, YTop, XLeft + XSize, YTop + YSize, I / 4, I / 4);
					break;
				case TShapeType.stCircle:
				case TShapeType.stEllipse:
					LCanvas.Ellipse(XLeft, YTop, XLeft + XSize, YTop + YSize);
					break;
			}
		}
		
		/// <summary>
		/// Default size is 65 by 65. Any change to the pen or brush calls StyleChanged, which
		/// repaints.
		/// </summary>
		public TShape(System.ComponentModel.Component AOwner) : base(AOwner) {
			ControlStyle = ControlStyle | TControlStyle.csReplicatable;
			Width = 65;
			Height = 65;
			FPen = new TPen();
			FPen.set_OnChange(this.StyleChanged);
			FBrush = new TBrush();
			FBrush.set_OnChange(this.StyleChanged);
		}
		
		/// <summary>
		/// Pen and brush are freed before the base dispose, and Disposed_ makes repeat calls do
		/// nothing.
		/// </summary>
		public override void Dispose() {
			if (! (Disposed_)) {
				FPen.Free();
				FBrush.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Shared OnChange handler for pen and brush; Sender is not used.
		/// </summary>
		public void StyleChanged(object Sender) { // : System.Object
			Invalidate();
		}
		
		/// <summary>
		/// The members declared with new publish the inherited ones with Browsable and DefaultValue
		/// attributes. Each only forwards to base.
		/// </summary>
		[System.ComponentModel.DefaultValue((short) 0), System.ComponentModel.Browsable(true)]
		public new TAlign Align { // : Borland.Vcl.TAlign
			get {
				TAlign Result;
				Result = base.Align;
				return Result;
			}
			set {
				base.Align = value;
			}
		}
		
		/// <summary>
		/// The get_ and set_ pairs carry SpecialName so they are marked as accessor methods of the
		/// inherited property.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TAnchors get_Anchors() { // : Borland.Vcl.TAnchors
			TAnchors Result;
			Result = base.Anchors;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Anchors(TAnchors Value) { // : Borland.Vcl.TAnchors
			base.Anchors = Value;
		}
		
		public new bool stored_Anchors() { // : System.Boolean
			bool Result;
			Result = base.stored_Anchors();
			return Result;
		}
		
		/// <summary>
		/// Brush and Pen keep no caller's object. Assignment copies into the owned one, so the
		/// caller still owns and frees what it passed.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TBrush Brush {
			get {
				TBrush Result;
				Result = FBrush;
				return Result;
			}
			set {
				SetBrush(value);
			}
		}
		
		[System.ComponentModel.DefaultValue((short) -12), System.ComponentModel.Browsable(true)]
		public new TCursor DragCursor { // : Borland.Vcl.TCursor
			get {
				TCursor Result;
				Result = base.DragCursor;
				return Result;
			}
			set {
				base.DragCursor = value;
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
		public new TDragKind DragKind { // : Borland.Vcl.TDragKind
			get {
				TDragKind Result;
				Result = base.DragKind;
				return Result;
			}
			set {
				base.DragKind = value;
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
		public new TDragMode DragMode { // : Borland.Vcl.TDragMode
			get {
				TDragMode Result;
				Result = base.DragMode;
				return Result;
			}
			set {
				base.DragMode = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Enabled() { // : System.Boolean
			bool Result;
			Result = base.Enabled;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Enabled(bool Value) { // : System.Boolean
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled() { // : System.Boolean
			bool Result;
			Result = base.stored_Enabled();
			return Result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new TSizeConstraints Constraints {
			get {
				TSizeConstraints Result;
				Result = base.Constraints;
				return Result;
			}
			[param: In()]
			set {
				base.Constraints = value;
			}
		}
		
		[System.ComponentModel.DefaultValue((short) -1), System.ComponentModel.Browsable(true)]
		public new bool ParentShowHint { // : System.Boolean
			get {
				bool Result;
				Result = base.ParentShowHint;
				return Result;
			}
			set {
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public TPen Pen {
			get {
				TPen Result;
				Result = FPen;
				return Result;
			}
			set {
				SetPen(value);
			}
		}
		
		[System.ComponentModel.DefaultValue((short) 0), System.ComponentModel.Browsable(true)]
		public TShapeType Shape {
			get {
				TShapeType Result;
				Result = FShape;
				return Result;
			}
			set {
				SetShape(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_ShowHint() { // : System.Boolean
			bool Result;
			Result = base.ShowHint;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_ShowHint(bool Value) { // : System.Boolean
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint() { // : System.Boolean
			bool Result;
			Result = base.stored_ShowHint();
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Visible() { // : System.Boolean
			bool Result;
			Result = base.Visible;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Visible(bool Value) { // : System.Boolean
			base.Visible = Value;
		}
		
		public new bool stored_Visible() { // : System.Boolean
			bool Result;
			Result = base.stored_Visible();
			return Result;
		}
		
		/// <summary>
		/// Synchronized on these instance methods locks on the shape itself, so its event accessors
		/// run one at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup() { // : Borland.Vcl.TContextPopupEvent
			TContextPopupEvent Result;
			Result = base.get_OnContextPopup();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value) { // : Borland.Vcl.TContextPopupEvent
			base.set_OnContextPopup(Value);
		}
		
		/// <summary>
		/// Add and remove forward to the inherited event, so handlers are stored by the base class.
		/// </summary>
		public new event TContextPopupEvent OnContextPopup {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnContextPopup -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop() { // : Borland.Vcl.TDragDropEvent
			TDragDropEvent Result;
			Result = base.get_OnDragDrop();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value) { // : Borland.Vcl.TDragDropEvent
			base.set_OnDragDrop(Value);
		}
		
		public new event TDragDropEvent OnDragDrop {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnDragDrop -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver() { // : Borland.Vcl.TDragOverEvent
			TDragOverEvent Result;
			Result = base.get_OnDragOver();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value) { // : Borland.Vcl.TDragOverEvent
			base.set_OnDragOver(Value);
		}
		
		public new event TDragOverEvent OnDragOver {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnDragOver -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock() { // : Borland.Vcl.TEndDragEvent
			TEndDragEvent Result;
			Result = base.get_OnEndDock();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value) { // : Borland.Vcl.TEndDragEvent
			base.set_OnEndDock(Value);
		}
		
		public new event TEndDragEvent OnEndDock {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnEndDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag() { // : Borland.Vcl.TEndDragEvent
			TEndDragEvent Result;
			Result = base.get_OnEndDrag();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value) { // : Borland.Vcl.TEndDragEvent
			base.set_OnEndDrag(Value);
		}
		
		public new event TEndDragEvent OnEndDrag {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnEndDrag -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate() { // : Borland.Vcl.TMouseActivateEvent
			TMouseActivateEvent Result;
			Result = base.get_OnMouseActivate();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value) { // : Borland.Vcl.TMouseActivateEvent
			base.set_OnMouseActivate(Value);
		}
		
		public new event TMouseActivateEvent OnMouseActivate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseActivate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseActivate -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown() { // : Borland.Vcl.TMouseEvent
			TMouseEvent Result;
			Result = base.get_OnMouseDown();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value) { // : Borland.Vcl.TMouseEvent
			base.set_OnMouseDown(Value);
		}
		
		public new event TMouseEvent OnMouseDown {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseDown -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter() { // : Borland.Vcl.TNotifyEvent
			TNotifyEvent Result;
			Result = base.get_OnMouseEnter();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value) { // : Borland.Vcl.TNotifyEvent
			base.set_OnMouseEnter(Value);
		}
		
		public new event TNotifyEvent OnMouseEnter {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseEnter -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave() { // : Borland.Vcl.TNotifyEvent
			TNotifyEvent Result;
			Result = base.get_OnMouseLeave();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value) { // : Borland.Vcl.TNotifyEvent
			base.set_OnMouseLeave(Value);
		}
		
		public new event TNotifyEvent OnMouseLeave {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseLeave += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseLeave -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove() { // : Borland.Vcl.TMouseMoveEvent
			TMouseMoveEvent Result;
			Result = base.get_OnMouseMove();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value) { // : Borland.Vcl.TMouseMoveEvent
			base.set_OnMouseMove(Value);
		}
		
		public new event TMouseMoveEvent OnMouseMove {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseMove -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp() { // : Borland.Vcl.TMouseEvent
			TMouseEvent Result;
			Result = base.get_OnMouseUp();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value) { // : Borland.Vcl.TMouseEvent
			base.set_OnMouseUp(Value);
		}
		
		public new event TMouseEvent OnMouseUp {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnMouseUp -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock() { // : Borland.Vcl.TStartDockEvent
			TStartDockEvent Result;
			Result = base.get_OnStartDock();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value) { // : Borland.Vcl.TStartDockEvent
			base.set_OnStartDock(Value);
		}
		
		public new event TStartDockEvent OnStartDock {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnStartDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag() { // : Borland.Vcl.TStartDragEvent
			TStartDragEvent Result;
			Result = base.get_OnStartDrag();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value) { // : Borland.Vcl.TStartDragEvent
			base.set_OnStartDrag(Value);
		}
		
		public new event TStartDragEvent OnStartDrag {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
				base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
				base.OnStartDrag -= value;
			}
		}
		
		/// <summary>
		/// Forces the ExtCtrls unit's class constructor to run before TShape is used.
		/// </summary>
		static TShape() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliant(false)]
		public partial class ShapeClassInfo : Borland.Vcl.TGraphicControl.GraphicControlFactory {
			/// <summary>
			/// Class reference of TShape, set once by the static constructor.
			/// </summary>
			public static ShapeClassInfo Instance;

			/// <summary>
			/// FClassParent links this class reference to TGraphicControl's.
			/// </summary>
			public ShapeClassInfo() {
				FInstanceTypeHandle = typeof(Borland.Vcl.TShape).TypeHandle;
				FClassParent = TGraphicControl.GraphicControlFactory.BaseClassInfo;
			}
			
			/// <summary>
			/// Instance is set first, then TShape's class constructor runs, so touching the class
			/// reference also readies the ExtCtrls unit.
			/// </summary>
			static ShapeClassInfo() {
				Instance = new TShape.ShapeClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TShape).TypeHandle);
			}
			
			/// <summary>
			/// Callers holding only the class reference get a TShape for the given owner.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				object Result;
				Result = new Borland.Vcl.TShape(AOwner);
				return Result;
			}
		}
	}
}
