/*
 * Wraps the native list-view control as a VCL control that keeps its items, columns, image lists,
 * check states and event handlers in fields. Most property setters either store a value and call
 * RecreateWnd, because CreateParams turns it into a window style, or push it straight to the live
 * window through CommCtrl calls once a handle exists. When the window is recreated, DestroyWnd
 * streams the component, the check states and the selected index into memory, and CreateWnd reads
 * them back. Message handlers turn native notifications into the OnChange, OnSelectItem, column,
 * drag, hint and draw events. Subclassed window procedures for the header and the in-place editor,
 * and a GC-handle sort callback, connect native callbacks to managed code. Small static tables at
 * the end map enum values to native style and flag values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
   [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.ComCtrls")]
   public partial class TCustomListView : TCustomMultiSelectListControl
   {
      internal TSortType FSavedSort;
      /// <summary>
      /// Set at the end of Dispose so that a second Dispose call does nothing.
      /// </summary>
      internal bool Disposed_;
      /// <summary>
      /// Passed to ListView_SetItemCount whenever it changes while a handle exists, and again by
      /// CreateWnd for each new window.
      /// </summary>
      internal int FAllocBy;
      internal TBorderStyle FBorderStyle;
      /// <summary>
      /// Canvas for owner drawing and work-area outlines. It is created in the constructor, bound
      /// to this control, and freed and set to null in Dispose; CNDrawItem skips drawing once it is
      /// null.
      /// </summary>
      internal TCanvas FCanvas;
      internal bool FCanvasChanged;
      /// <summary>
      /// One byte per item (0 or 1) holding check states across a checkbox or state-image change or
      /// a window recreation. SaveChecks fills it and RestoreChecks reads it and then frees it.
      /// </summary>
      internal TMemoryStream FCheckStream;
      internal bool FCheckboxes;
      /// <summary>
      /// Cleared by WMLButtonDown before the inherited handler runs. If it is set by the time that
      /// handler returns, WMLButtonDown sends a synthetic button-up, and MouseUp uses it to drop
      /// the mouse-up when no item is under the cursor.
      /// </summary>
      internal bool FClicked;
      internal bool FColumnClick;
      /// <summary>
      /// The header's previous window procedure, saved when WMParentNotify subclasses the header.
      /// HeaderWndProc forwards to it, and Dispose puts it back if the header is still subclassed.
      /// </summary>
      internal IntPtr FDefHeaderProc;
      internal TDragImageList FDragImage;
      /// <summary>
      /// Index of the item to drag, or -1 for none. DoStartDrag uses it in preference to the item
      /// under the cursor and then resets it to -1.
      /// </summary>
      internal int FDragIndex;
      internal bool FFlatScrollBars;
      internal bool FFullDrag;
      internal bool FGridLines;
      /// <summary>
      /// Handle of the subclassed column header, 0 when none has been captured yet or after the
      /// header's procedure cleared it on destruction. ValidHeaderHandle tests it.
      /// </summary>
      internal uint FHeaderHandle;
      internal bool FHideSelection;
      internal bool FHotTrack;
      internal TListHotTrackStyles FHotTrackStyles;
      /// <summary>
      /// Hover time that applies while there is no window handle; starts at -1. Once a handle
      /// exists, GetHoverTime and SetHoverTime talk to the native control instead, and this field
      /// is left unchanged.
      /// </summary>
      internal int FHoverTime;
      internal TIconOptions FIconOptions;
      internal TChangeLink FLargeChangeLink;
      internal TCustomImageList FLargeImages;
      /// <summary>
      /// Item whose drop highlight was cleared when a drag left the control. GetDropTarget still
      /// reports it, and DoDragOver re-highlights it if the drag returns to the same item. Drop,
      /// start drag and end drag clear it.
      /// </summary>
      internal TListItem FLastDropTarget;
      internal TListColumns FListColumns;
      internal TListItems FListItems;
      /// <summary>
      /// The whole component streamed by DestroyWnd during a recreation. CreateWnd reads it back
      /// and then drops the reference.
      /// </summary>
      internal TMemoryStream FMemStream;
      internal TLVAdvancedCustomDrawEvent FOnAdvancedCustomDraw;
      internal TLVAdvancedCustomDrawItemEvent FOnAdvancedCustomDrawItem;
      internal TLVAdvancedCustomDrawSubItemEvent FOnAdvancedCustomDrawSubItem;
      internal TLVChangeEvent FOnChange;
      internal TLVChangingEvent FOnChanging;
      internal TLVColumnClickEvent FOnColumnClick;
      internal TNotifyEvent FOnColumnDragged;
      internal TLVColumnRClickEvent FOnColumnRightClick;
      internal TLVCompareEvent FOnCompare;
      internal TLVCreateItemClassEvent FOnCreateItemClass;
      internal TLVCustomDrawEvent FOnCustomDraw;
      internal TLVCustomDrawItemEvent FOnCustomDrawItem;
      internal TLVCustomDrawSubItemEvent FOnCustomDrawSubItem;
      internal TLVOwnerDataEvent FOnData;
      internal TLVOwnerDataFindEvent FOnDataFind;
      internal TLVOwnerDataHintEvent FOnDataHint;
      internal TLVOwnerDataStateChangeEvent FOnDataStateChange;
      internal TLVDeletedEvent FOnDeletion;
      internal TLVDrawItemEvent FOnDrawItem;
      internal TLVEditedEvent FOnEdited;
      internal TLVEditingEvent FOnEditing;
      internal TLVNotifyEvent FOnGetImageIndex;
      internal TLVSubItemImageEvent FOnGetSubItemImage;
      internal TLVInfoTipEvent FOnInfoTip;
      internal TLVDeletedEvent FOnInsert;
      internal TLVSelectItemEvent FOnSelectItem;
      /// <summary>
      /// When true, the window is created with the extra owner-data style bit, item contents come
      /// from OnData through GetItem and OwnerDataFetch, and AreItemsStored reports the items as
      /// not streamed.
      /// </summary>
      internal bool FOwnerData;
      /// <summary>
      /// Item count saved by DestroyWnd in owner-data mode, so that CreateWnd can set Items.Count
      /// again after the recreated window starts empty.
      /// </summary>
      internal int FOwnerDataCount;
      internal bool FOwnerDraw;
      internal bool FReadOnly;
      /// <summary>
      /// True only while CreateWnd reads the streamed state back into the control.
      /// </summary>
      internal bool FReading;
      internal bool FRowSelect;
      /// <summary>
      /// Index of the selected item saved by DestroyWnd, or -1 when nothing was selected. CreateWnd
      /// reselects that item and scrolls it into view.
      /// </summary>
      internal int FSaveSelectedIndex;
      internal bool FShowColumnHeaders;
      internal bool FShowWorkAreas;
      internal TChangeLink FSmallChangeLink;
      internal TCustomImageList FSmallImages;
      internal TSortType FSortType;
      internal TChangeLink FStateChangeLink;
      internal TCustomImageList FStateImages;
      /// <summary>
      /// A single reusable item that GetItem fills for owner-data requests. Each main-item request
      /// overwrites its index, data, caption, image and indent, so a returned reference reflects
      /// only the latest request.
      /// </summary>
      internal TListItem FTempItem;
      /// <summary>
      /// Set by one header notification in WMNotify. While it is set, UpdateColumns does nothing,
      /// and the next header message of code 533 runs UpdateColumnOrder, which clears it again in a
      /// finally block.
      /// </summary>
      internal bool FUpdatingColumnOrder;
      internal TViewStyle FViewStyle;
      internal TWorkAreas FWorkAreas;
      /// <summary>
      /// Handle of the in-place edit window. EditWndProc passes unhandled messages for it to
      /// FDefEditProc.
      /// </summary>
      internal uint FEditHandle;
      internal IntPtr FDefEditProc;
      /// <summary>
      /// Holds the native-callable window procedure instances for EditWndProc and HeaderWndProc,
      /// made in the constructor and freed in Dispose or by the holder's finalizer.
      /// </summary>
      internal TLVInstances FLVInstances;
      /// <summary>
      /// Streamed column collection that RestoreColumnsFromStream reads during CreateWnd. The
      /// reference is dropped after reading.
      /// </summary>
      internal TMemoryStream FColStream;

      /// <summary>
      /// Backs stored_Items. With an action attached, items are streamed unless the action is a
      /// TCustomListAction. Without an action, they are streamed unless the control is in
      /// owner-data mode, where the native control holds only a count.
      /// </summary>
      internal bool AreItemsStored()
      {
         bool Result;
         if (Action != null)
            Result = !(Action is TCustomListAction);
         else
            Result = !OwnerData;
         return Result;
      }

      internal void CanvasChanged(System.Object Sender)
      {
         FCanvasChanged = true;
      }

      /// <summary>
      /// The inherited handler runs first. The new Color reaches the native control only when a
      /// handle exists; otherwise CreateWnd applies it when the window is made.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(45069))]
      public virtual void CMColorChanged(ref Borland.Vcl.TMessage Message)
      {
         base.CMColorChanged(ref Message);
         if (HandleAllocated())
            SetTextBkColor(Color);
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(45072))]
      public virtual void CMCtl3DChanged(ref Borland.Vcl.TMessage Message)
      {
         // Only a single border depends on Ctl3D: CreateParams swaps the border bit for an
         // extended client-edge style in that case, so only then does the window need recreating.
         if (FBorderStyle == TBorderStyle.bsSingle)
            RecreateWnd();
         base.CMCtl3DChanged(ref Message);
      }

      /// <summary>
      /// Routes VCL drag messages. A move hit-tests and highlights the target, a leave remembers
      /// and clears the highlight, and a drop in owner-data mode finds and clears the highlighted
      /// item by scanning.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(45359))]
      public virtual void CMDrag(ref Borland.Vcl.TCMDrag Message)
      {
         base.CMDrag(ref Message);
         TDragRec DragRec = Message.DragRec;
         switch (Message.DragMessage)
         {
            case TDragMessage.dmDragMove:
            {
               // The drag record's position is in screen coordinates, while DoDragOver hit-tests
               // in client coordinates. The inherited handler's nonzero Result is passed on as
               // "can drop".
               TPoint P = ScreenToClient(DragRec.Pos);
               DoDragOver(DragRec.Source, P.X, P.Y, Message.Result != 0);
               break;
            }
            case TDragMessage.dmDragLeave:
               // The drag image is hidden while the control repaints without the highlight, then
               // shown again, in the same hide/update/show order that DoDragOver uses.
               DragRec.Source.HideDragImage();
               // The current highlight is stored before it is cleared. GetDropTarget falls back to
               // FLastDropTarget, so code that asks after the leave still gets the item, and
               // DoDragOver re-highlights it if the cursor comes back over it.
               FLastDropTarget = DropTarget;
               DropTarget = null;
               Update();
               DragRec.Source.ShowDragImage();
               break;
            case TDragMessage.dmDragDrop:
               FLastDropTarget = null;
               // In owner-data mode the highlight is cleared by scanning from the first visible
               // item to the end: the item nearest the origin in icon views, or TopItem otherwise.
               // The scan stops at the first highlighted item, and items before the start are not
               // checked.
               if (OwnerData)
               {
                  TListItem Item;
                  if (ViewStyle == TViewStyle.vsIcon || ViewStyle == TViewStyle.vsSmallIcon)
                     Item = GetNearestItem(Borland.Vcl.Units.Types.Point(0, 0), TSearchDirection.sdAll);
                  else
                     Item = TopItem;
                  if (Item != null)
                  {
                     int LastIndex = Items.Count - 1;
                     for (int I = Item.Index; I <= LastIndex; I++)
                     {
                        if (Items[I].DropTarget)
                        {
                           Items[I].DropTarget = false;
                           break;
                        }
                     }
                  }
               }
               break;
         }
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(45070))]
      public virtual void CMFontChanged(ref Borland.Vcl.TMessage Message)
      {
         // The header is a separate child window, so it is invalidated in full to repaint with the
         // new font.
         base.CMFontChanged(ref Message);
         if (HandleAllocated())
         {
            SetTextColor(Font.Color);
            if (ValidHeaderHandle())
               Borland.Vcl.Units.Windows.InvalidateRect(FHeaderHandle, System.IntPtr.Zero, unchecked((Borland.Delphi.LongBool)(-1)));
         }
      }

      /// <summary>
      /// Comparison callback passed to ListView_SortItems. The native control hands over each
      /// item's lParam, which is looked up in FItemHashTable, and a zero key becomes null. lParam
      /// is the integer form of the GCHandle that CustomSort allocated, so that handle must stay
      /// allocated until the sort returns.
      /// </summary>
      internal int CustomListViewSort(int AnItem1, int AnItem2, int lParam)
      {
         TListItem Item1;
         if (AnItem1 != 0)
            Item1 = FListItems.FItemHashTable[AnItem1] as TListItem;
         else
            Item1 = null;
         TListItem Item2;
         if (AnItem2 != 0)
            Item2 = FListItems.FItemHashTable[AnItem2] as TListItem;
         else
            Item2 = null;
         GCHandle InfoHandle = (GCHandle)(System.IntPtr)lParam;
         SortInfo Info = (SortInfo)InfoHandle.Target;
         return Info.SortProc.Invoke(Item1, Item2, Info.Data);
      }

      /// <summary>
      /// Default comparison used when CustomSort gets no procedure. With an OnCompare handler, that
      /// handler sets the result, which starts at 0. Otherwise captions are compared with
      /// CompareText. A null first item sorts before anything (-1, even against null); a non-null
      /// item sorts after a null second item (1).
      /// </summary>
      internal int DefaultListViewSort(TListItem Item1, TListItem Item2, [Borland.Delphi.System.Variant()] System.Object lParam)
      {
         int Result = 0;
         if (Item1 != null)
         {
            if (get_OnCompare() != null)
               get_OnCompare().Invoke(Item1.ListView, Item1, Item2, lParam, ref Result);
            else if (Item2 != null)
               Result = Borland.Vcl.Units.SysUtils.CompareText(Item1.Caption, Item2.Caption);
            else
               Result = 1;
         }
         else
            Result = -1;
         return Result;
      }

      /// <summary>
      /// Shares the client width left over by fixed-width columns among the AutoSize columns,
      /// repeating while some columns end up with a width other than the one assigned. Example:
      /// ClientWidth 500 and one fixed column of 100 leave 400 for three auto columns: columns 2
      /// and 1 get 133 and column 0 gets 133 + 1 = 134.
      /// </summary>
      internal void DoAutoSize()
      {
         TList AutoSized = new TList();
         try
         {
            int Remaining = ClientWidth;
            int LastIndex = Columns.Count - 1;
            for (int I = 0; I <= LastIndex; I++)
            {
               TListColumn Column = Columns[I];
               if (Column.AutoSize)
                  AutoSized.Add(Column);
               else
                  Remaining -= (int)Column.Width;
            }
            // With no AutoSize columns nothing changes. Columns.BeginUpdate groups the width
            // assignments of every pass into one update.
            if (AutoSized.Count > 0)
            {
               Columns.BeginUpdate();
               try
               {
                  int Count;
                  do
                  {
                     Count = AutoSized.Count;
                     // The remainder goes to the first auto column only, so the assigned widths
                     // sum to Remaining exactly. Count is at least 1 here, because the loop only
                     // repeats while the set is non-empty.
                     int Rest = Remaining % Count;
                     int ColumnWidth = Remaining / Count;
                     for (int I = Count - 1; I >= 0; I--)
                     {
                        TListColumn Column = AutoSized.get_Items(I) as TListColumn;
                        if (I == 0)
                           ColumnWidth += Rest;
                        Column.Width = (TWidth)ColumnWidth;
                     }
                     // ColumnWidth was raised by Rest for column 0 in the previous loop, so it is
                     // recomputed before being compared with each column's actual width.
                     ColumnWidth = Remaining / Count;
                     for (int I = Count - 1; I >= 0; I--)
                     {
                        TListColumn Column = AutoSized.get_Items(I) as TListColumn;
                        if (I == 0)
                           ColumnWidth += Rest;
                        if ((int)Column.Width != ColumnWidth)
                        {
                           AutoSized.Delete(I);
                           Remaining -= (int)Column.Width;
                        }
                     }
                  }
                  while (AutoSized.Count != 0 && AutoSized.Count != Count);
               }
               finally
               {
                  Columns.EndUpdate();
               }
            }
         }
         finally
         {
            AutoSized.Free();
         }
      }

      /// <summary>
      /// Moves the drop highlight to the item under the cursor. It only acts when that item differs
      /// from the current target, or equals FLastDropTarget because the drag left and came back
      /// over the same item. Over empty space the old highlight is kept.
      /// </summary>
      internal void DoDragOver(Borland.Vcl.TDragObject Source, int X, int Y, bool CanDrop)
      {
         TListItem Item = GetItemAt(X, Y);
         if (Item != null)
         {
            TListItem Target = DropTarget;
            if (!object.Equals(Item, Target) || object.Equals(Item, FLastDropTarget))
            {
               // The drag image is hidden during both repaints, so the old highlight is cleared
               // and the new one drawn while the image is off screen. The new highlight is set to
               // CanDrop, so an item that refuses the drop shows no highlight.
               FLastDropTarget = null;
               Source.HideDragImage();
               Update();
               if (Target != null)
                  Target.DropTarget = false;
               Item.DropTarget = CanDrop;
               Update();
               Source.ShowDragImage();
            }
         }
      }

      /// <summary>
      /// Called from WMPaint after the default painting in icon views with ShowWorkAreas on. Each
      /// area's rectangle is outlined with a dotted pen in its colour, and its DisplayName is
      /// written from the rectangle's bottom-left corner. A clear brush keeps the items inside
      /// visible.
      /// </summary>
      internal void DrawWorkAreas()
      {
         TCanvas C = FCanvas;
         C.Brush.Style = TBrushStyle.bsClear;
         int LastIndex = WorkAreas.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            C.Pen.Color = WorkAreas[I].Color;
            C.Pen.Style = TPenStyle.psDot;
            // Work-area rectangles are in view coordinates, so they are shifted by the negated
            // view origin. Example: with origin (0, 50), an area whose top is 100 is drawn at
            // client y 50.
            int DX = -GetViewOrigin().X;
            int DY = -GetViewOrigin().Y;
            TRect R = WorkAreas[I].Rect;
            Borland.Vcl.Units.Types.OffsetRect(ref R, DX, DY);
            C.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
            if (!string.IsNullOrEmpty(WorkAreas[I].DisplayName))
            {
               C.Pen.Style = TPenStyle.psSolid;
               C.Font.Color = WorkAreas[I].Color;
               C.TextOut(R.Left, R.Bottom, WorkAreas[I].DisplayName);
            }
         }
      }

      /// <summary>
      /// Window procedure installed for the in-place label editor. Key messages go first to the
      /// control's DoKeyDown, DoKeyPress or DoKeyUp, and if those report them handled the editor
      /// never sees them. Four other message codes are handled by this control's own WndProc
      /// instead of the editor, and everything else goes to the editor's saved procedure.
      /// </summary>
      internal void EditWndProc(ref Borland.Vcl.TMessage Message)
      {
         try
         {
            TWMKey Key;
            switch (Message.Msg)
            {
               case 256:
               case 260:
                  Key = new TWMKey(Message);
                  if (DoKeyDown(ref Key))
                     return;
                  break;
               case 258:
                  Key = new TWMKey(Message);
                  if (DoKeyPress(ref Key))
                     return;
                  break;
               case 257:
               case 261:
                  Key = new TWMKey(Message);
                  if (DoKeyUp(ref Key))
                     return;
                  break;
               case 48384:
               case 48386:
               case 48388:
               case 48390:
                  WndProc(ref Message);
                  return;
            }
            // Every message not handled above reaches the editor's own procedure, and its result
            // becomes the message result.
            Message.Result = Borland.Vcl.Units.Windows.CallWindowProc(FDefEditProc, FEditHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
         }
         catch (System.Exception E)
         {
            Borland.Delphi.Units.System.LastException = E;
            Borland.Vcl.Units.Forms.Application.HandleException(this);
            Borland.Delphi.Units.System.LastException = null;
         }
      }

      internal TRect GetBoundingRect()
      {
         TRect Result = new TRect();
         Borland.Vcl.Units.CommCtrl.ListView_GetViewRect(Handle, ref Result);
         return Result;
      }

      /// <summary>
      /// Looks up by position in the Columns collection, unlike GetColumnFromTag, which matches the
      /// native column index kept in FOrderTag.
      /// </summary>
      internal TListColumn GetColumnFromIndex(int Index)
      {
         return FListColumns[Index];
      }

      /// <summary>
      /// Linear search for the column whose FOrderTag equals the native column index that header
      /// notifications and ListView_SetColumn use. Returns null when no column has that tag.
      /// </summary>
      internal TListColumn GetColumnFromTag(int Tag)
      {
         int LastIndex = Columns.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            TListColumn Column = Columns[I];
            if (Column.FOrderTag == Tag)
               return Column;
         }
         return null;
      }

      /// <summary>
      /// Asks the native control for the first drop-highlighted item. When there is none, it
      /// returns the item remembered from the last drag leave, which may be null.
      /// </summary>
      internal TListItem GetDropTarget()
      {
         TListItem Result = GetNextItem(null, TSearchDirection.sdAll, TItemStates.isDropHilited);
         if (Result == null)
            Result = FLastDropTarget;
         return Result;
      }

      internal TListItem GetFocused()
      {
         return GetNextItem(null, TSearchDirection.sdAll, TItemStates.isFocused);
      }

      internal void GetImageIndex(TListItem Item)
      {
         if (FOnGetImageIndex != null)
            FOnGetImageIndex.Invoke(this, Item);
      }

      /// <summary>
      /// The handler is asked only for sub-item indices from 0 to SubItems.Count - 1; otherwise
      /// ImageIndex keeps the value the caller passed.
      /// </summary>
      internal void GetSubItemImage(TListItem Item, int SubItem, ref int ImageIndex)
      {
         if (FOnGetSubItemImage != null && SubItem < Item.SubItems.Count && SubItem >= 0)
            FOnGetSubItemImage.Invoke(this, Item, SubItem, ref ImageIndex);
      }

      /// <summary>
      /// Turns a native item record into a TListItem. When the mask carries the param bit (the bit
      /// RequestFromMask maps to irParam), lParam is the key into FItemHashTable. In owner-data
      /// mode, a negative index gives null, and a main-item request fills FTempItem from the record
      /// and raises OnData. Otherwise the item is taken by index from Items.
      /// </summary>
      internal TListItem GetItem(tagLVITEM Value)
      {
         TListItem Result = null;
         if ((Value.mask & 4u) != 0u)
            Result = FListItems.FItemHashTable[Value.lParam] as TListItem;
         else if (OwnerData)
         {
            if (Value.iItem < 0)
               Result = null;
            else if (Value.iSubItem == 0)
            {
               // Only the fields the mask asks for are copied from the record. The caption becomes
               // the record's text or an empty string, and sub-items are cleared so that OnData
               // can fill them again.
               TItemRequest Request = RequestFromMask((int)Value.mask);
               FTempItem.FIndex = Value.iItem;
               if (Value.lParam != 0)
                  FTempItem.FData = FListItems.FItemHashTable[Value.lParam] as TListItem;
               else
                  FTempItem.FData = null;
               FTempItem.FSubItems.Clear();
               if ((Request & TItemRequest.irText) != 0 && Value.pszText != System.IntPtr.Zero)
                  FTempItem.FCaption = Marshal.PtrToStringAuto(Value.pszText);
               else
                  FTempItem.FCaption = "";
               if ((Request & TItemRequest.irImage) != 0)
                  FTempItem.FImageIndex = Value.iImage;
               if ((Request & TItemRequest.irIndent) != 0)
                  FTempItem.FIndent = Value.iIndent;
               OwnerDataFetch(FTempItem, Request);
               Result = FTempItem;
            }
            else
               Result = FTempItem;
         }
         else
            Result = Items[Value.iItem];
         return Result;
      }

      internal TListItem GetSelected()
      {
         return GetNextItem(null, TSearchDirection.sdAll, TItemStates.isSelected);
      }

      /// <summary>
      /// The native top index is only used in list and report views; icon views give null, as they
      /// do when the native call returns -1.
      /// </summary>
      internal TListItem GetTopItem()
      {
         TListItem Result = null;
         if (ViewStyle == TViewStyle.vsList || ViewStyle == TViewStyle.vsReport)
         {
            int Index = Borland.Vcl.Units.CommCtrl.ListView_GetTopIndex(Handle);
            if (Index != -1)
               Result = Items[Index];
         }
         return Result;
      }

      internal TPoint GetViewOrigin()
      {
         TPoint Result = new TPoint();
         Borland.Vcl.Units.CommCtrl.ListView_GetOrigin(Handle, ref Result);
         return Result;
      }

      /// <summary>
      /// Rows per page are only defined in list and report views; other views report 0.
      /// </summary>
      internal int GetVisibleRowCount()
      {
         int Result;
         if (ViewStyle == TViewStyle.vsList || ViewStyle == TViewStyle.vsReport)
            Result = Borland.Vcl.Units.CommCtrl.ListView_GetCountPerPage(Handle);
         else
            Result = 0;
         return Result;
      }

      internal int GetHoverTime()
      {
         int Result;
         if (HandleAllocated())
            Result = Borland.Vcl.Units.CommCtrl.ListView_GetHoverTime(Handle);
         else
            Result = FHoverTime;
         return Result;
      }

      /// <summary>
      /// Window procedure installed on the column header. At design time the hit-test message
      /// answers -1 without the header's own procedure. One code forwards first and then forgets
      /// the header, and another applies a pending column reorder before forwarding.
      /// </summary>
      internal void HeaderWndProc(ref Borland.Vcl.TMessage Message)
      {
         try
         {
            switch (Message.Msg)
            {
               case Borland.Vcl.Units.Messages.WM_NCHITTEST:
               {
                  TWMPosition Position = new TWMPosition(Message);
                  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                  {
                     ((TWMNoParams)Position).Result = -1;
                     return;
                  }
                  break;
               }
               case 130:
                  // The header's procedure handles this message first. Then the handle and saved
                  // procedure are cleared, so ValidHeaderHandle becomes false and WMParentNotify
                  // can capture a new header later.
                  Message.Result = Borland.Vcl.Units.Windows.CallWindowProc(FDefHeaderProc, FHeaderHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
                  FHeaderHandle = 0u;
                  FDefHeaderProc = System.IntPtr.Zero;
                  return;
               case 533:
                  // The reorder started by the header notification in WMNotify is applied here,
                  // before the header's own procedure runs.
                  if (FUpdatingColumnOrder)
                     UpdateColumnOrder(this);
                  break;
            }
            Message.Result = Borland.Vcl.Units.Windows.CallWindowProc(FDefHeaderProc, FHeaderHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
         }
         catch (System.Exception E)
         {
            Borland.Delphi.Units.System.LastException = E;
            Borland.Vcl.Units.Forms.Application.HandleException(this);
            Borland.Delphi.Units.System.LastException = null;
         }
      }

      /// <summary>
      /// Handler behind all three change links. The sender tells which list changed, and its
      /// handle, or 0 when it has none, is pushed with flag 0 for large, 1 for small and 2 for
      /// state images, the same flags the setters use.
      /// </summary>
      internal void ImageListChange(System.Object Sender)
      {
         if (HandleAllocated())
         {
            TCustomImageList ImageList = Sender as TCustomImageList;
            int ImageHandle;
            if (ImageList.HandleAllocated())
               ImageHandle = ImageList.Handle;
            else
               ImageHandle = 0;
            if (object.Equals(Sender, LargeImages))
               SetImageList(ImageHandle, 0);
            else if (object.Equals(Sender, SmallImages))
               SetImageList(ImageHandle, 1);
            else if (object.Equals(Sender, StateImages))
               SetImageList(ImageHandle, 2);
         }
      }

      /// <summary>
      /// Reads one byte per item, in item order, from the stream SaveChecks wrote, so the stream
      /// must hold at least Items.Count bytes. Without a stream, each item gets the FChecked value
      /// that SetCheckboxes cached when checkboxes were turned off. The stream is freed afterwards,
      /// so each save is restored once.
      /// </summary>
      internal void RestoreChecks()
      {
         byte Value = 0;
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            if (FCheckStream != null)
            {
               FCheckStream.ReadBuffer(ref Value, 1);
               Items[I].Checked = Value != 0;
            }
            else
               Items[I].Checked = Items[I].FChecked;
         }
         FCheckStream.Free();
         FCheckStream = null;
      }

      /// <summary>
      /// Reuses an existing stream by truncating it, writes a 1 or 0 byte per item, and rewinds so
      /// RestoreChecks reads from the first item.
      /// </summary>
      internal void SaveChecks()
      {
         if (FCheckStream == null)
            FCheckStream = new TMemoryStream();
         else
            FCheckStream.Size = 0L;
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            bool Checked = Items[I].Checked;
            FCheckStream.WriteBuffer((uint)(Checked ? 1 : 0), 1);
         }
         FCheckStream.Position = 0L;
      }

      /// <summary>
      /// Border style, column-click, header visibility, hide-selection, read-only, owner-draw and
      /// multi-select all become window styles in CreateParams, so their setters recreate the
      /// window rather than changing a live one.
      /// </summary>
      internal void SetBorderStyle(Borland.Vcl.TBorderStyle Value)
      {
         if (BorderStyle != Value)
         {
            FBorderStyle = Value;
            RecreateWnd();
         }
      }

      internal void SetColumnClick(bool Value)
      {
         if (ColumnClick != Value)
         {
            FColumnClick = Value;
            RecreateWnd();
         }
      }

      internal void SetColumnHeaders(bool Value)
      {
         if (Value != ShowColumnHeaders)
         {
            FShowColumnHeaders = Value;
            RecreateWnd();
         }
      }

      /// <summary>
      /// Without a handle nothing happens. A non-null value is highlighted without clearing any
      /// other highlight. Null clears only the item GetDropTarget reports, which may be the
      /// remembered FLastDropTarget.
      /// </summary>
      internal void SetDropTarget(TListItem Value)
      {
         if (HandleAllocated())
         {
            if (Value != null)
               Value.DropTarget = true;
            else
            {
               Value = DropTarget;
               if (Value != null)
                  Value.DropTarget = false;
            }
         }
      }

      /// <summary>
      /// Works like SetDropTarget for focus: null removes focus from the currently focused item,
      /// and nothing happens without a handle.
      /// </summary>
      internal void SetFocused(TListItem Value)
      {
         if (HandleAllocated())
         {
            if (Value != null)
               Value.Focused = true;
            else
            {
               Value = ItemFocused;
               if (Value != null)
                  Value.Focused = false;
            }
         }
      }

      internal void SetHideSelection(bool Value)
      {
         if (Value != HideSelection)
         {
            FHideSelection = Value;
            RecreateWnd();
         }
      }

      /// <summary>
      /// Copies the arrangement, auto-arrange and wrap settings into the existing FIconOptions
      /// object instead of replacing it, so the instance that the options were created with stays
      /// in place.
      /// </summary>
      internal void SetIconOptions(TIconOptions Value)
      {
         TIconOptions Options = FIconOptions;
         Options.Arrangement = Value.Arrangement;
         Options.AutoArrange = Value.AutoArrange;
         Options.WrapText = Value.WrapText;
      }

      /// <summary>
      /// Flags selects the list kind: 0 for large, 1 for small and 2 for state images. Without a
      /// handle the call is skipped, and CreateWnd pushes all three lists later.
      /// </summary>
      internal void SetImageList(int Value, int Flags)
      {
         if (HandleAllocated())
            Borland.Vcl.Units.CommCtrl.ListView_SetImageList(Handle, Value, Flags);
      }

      /// <summary>
      /// Unregisters the change link from the old list and registers it with the new one, so
      /// ImageListChange follows that list's changes. FreeNotification makes Notification clear the
      /// property if the list is destroyed. A null value detaches the list natively with handle 0.
      /// </summary>
      internal void SetLargeImages(TCustomImageList Value)
      {
         if (!object.Equals(LargeImages, Value))
         {
            if (LargeImages != null)
               LargeImages.UnRegisterChanges(FLargeChangeLink);
            FLargeImages = Value;
            if (LargeImages != null)
            {
               LargeImages.RegisterChanges(FLargeChangeLink);
               LargeImages.FreeNotification(this);
               SetImageList(LargeImages.Handle, 0);
            }
            else
               SetImageList(0, 0);
            Invalidate();
         }
      }

      /// <summary>
      /// The value is passed on as the native item count, and CreateWnd repeats the call for each
      /// new window.
      /// </summary>
      internal void SetAllocBy(int Value)
      {
         if (AllocBy != Value)
         {
            FAllocBy = Value;
            if (HandleAllocated())
               Borland.Vcl.Units.CommCtrl.ListView_SetItemCount(Handle, Value);
         }
      }

      /// <summary>
      /// Assign copies the given collection's contents into the control's own FListItems, which
      /// keeps its own instance.
      /// </summary>
      internal void SetItems(TListItems Value)
      {
         FListItems.Assign(Value);
      }

      internal void SetListColumns(TListColumns Value)
      {
         FListColumns.Assign(Value);
      }

      /// <summary>
      /// Items are cleared before the mode flag changes, then the window is recreated with or
      /// without the owner-data style bit that CreateParams adds.
      /// </summary>
      internal void SetOwnerData(bool Value)
      {
         if (FOwnerData != Value)
         {
            Items.Clear();
            FOwnerData = Value;
            RecreateWnd();
         }
      }

      internal void SetOwnerDraw(bool Value)
      {
         if (FOwnerDraw != Value)
         {
            FOwnerDraw = Value;
            RecreateWnd();
         }
      }

      internal void SetReadOnly(bool Value)
      {
         if (Value != ReadOnly)
         {
            FReadOnly = Value;
            RecreateWnd();
         }
      }

      /// <summary>
      /// Only repaints: WMPaint draws the outlines when the flag is set. The extended style bit
      /// that ResetExStyles builds from this flag is not sent until ResetExStyles runs again, for
      /// example from CreateWnd.
      /// </summary>
      internal void SetShowWorkAreas([In]bool Value)
      {
         FShowWorkAreas = Value;
         Invalidate();
      }

      internal void SetSmallImages(TCustomImageList Value)
      {
         if (!object.Equals(Value, SmallImages))
         {
            if (SmallImages != null)
               SmallImages.UnRegisterChanges(FSmallChangeLink);
            FSmallImages = Value;
            if (SmallImages != null)
            {
               SmallImages.RegisterChanges(FSmallChangeLink);
               SmallImages.FreeNotification(this);
               SetImageList(SmallImages.Handle, 1);
            }
            else
               SetImageList(0, 1);
            Invalidate();
         }
      }

      /// <summary>
      /// After storing the new type, the items are sorted at once for stText and stBoth, and for
      /// stData only when an OnCompare handler exists. stNone does not sort. AlphaSort does nothing
      /// until a handle exists.
      /// </summary>
      internal void SetSortType(TSortType Value)
      {
         if (SortType != Value)
         {
            FSortType = Value;
            if (((SortType == TSortType.stData || SortType == TSortType.stBoth) && get_OnCompare() != null)
               || SortType == TSortType.stText || SortType == TSortType.stBoth)
               AlphaSort();
         }
      }

      /// <summary>
      /// A non-null value is selected without deselecting others. Null deselects: the loop runs
      /// SelCount times, each time clearing the current item and moving to the next selected one
      /// after it. Example: with items 2, 5 and 7 selected, it clears 2, then 5, then 7.
      /// </summary>
      internal void SetSelected(TListItem Value)
      {
         if (Value != null)
            Value.Selected = true;
         else
         {
            Value = Selected;
            int Count = SelCount;
            for (int I = 0; I < Count; I++)
            {
               if (Value != null)
               {
                  Value.Selected = false;
                  Value = GetNextItem(Value, TSearchDirection.sdAll, TItemStates.isSelected);
               }
            }
         }
      }

      /// <summary>
      /// Check marks depend on the state image list, so with Checkboxes on they are saved before
      /// the switch. With a new list they are restored straight away. With no list, Checkboxes is
      /// turned off and on: off caches the native states in FChecked and resets the extended
      /// styles, and on resets them again and calls RestoreChecks, which reads the stream saved
      /// above.
      /// </summary>
      internal void SetStateImages(TCustomImageList Value)
      {
         if (!object.Equals(StateImages, Value))
         {
            if (StateImages != null)
               StateImages.UnRegisterChanges(FStateChangeLink);
            FStateImages = Value;
            if (Checkboxes)
               SaveChecks();
            if (StateImages != null)
            {
               StateImages.RegisterChanges(FStateChangeLink);
               StateImages.FreeNotification(this);
               SetImageList(StateImages.Handle, 2);
               if (Checkboxes)
                  RestoreChecks();
            }
            else
            {
               SetImageList(0, 2);
               if (Checkboxes)
               {
                  Checkboxes = false;
                  Checkboxes = true;
               }
            }
            Invalidate();
         }
      }

      /// <summary>
      /// Both the text background and the control background are set from the control's Color,
      /// converted by ColorToRGB, which resolves system colour values to RGB.
      /// </summary>
      internal void SetTextBkColor(Borland.Vcl.TColor Value)
      {
         Borland.Vcl.Units.CommCtrl.ListView_SetTextBkColor(Handle, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(Color));
         Borland.Vcl.Units.CommCtrl.ListView_SetBkColor(Handle, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(Color));
      }

      internal void SetTextColor(Borland.Vcl.TColor Value)
      {
         Borland.Vcl.Units.CommCtrl.ListView_SetTextColor(Handle, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(Font.Color));
      }

      /// <summary>
      /// Turning checkboxes on resets the extended styles and then restores check states, from
      /// FCheckStream if saved or else from each item's FChecked. Turning them off resets the
      /// styles and then copies every native check state into FChecked, for RestoreChecks to use
      /// later.
      /// </summary>
      internal void SetCheckboxes(bool Value)
      {
         if (FCheckboxes != Value)
         {
            FCheckboxes = Value;
            ResetExStyles();
            if (FCheckboxes)
               RestoreChecks();
            else
            {
               int LastIndex = Items.Count - 1;
               for (int I = 0; I <= LastIndex; I++)
                  Items[I].FChecked = Borland.Vcl.Units.CommCtrl.ListView_GetCheckState(Handle, Items[I].Index) != 0u;
            }
         }
      }

      /// <summary>
      /// The remaining Boolean and hot-track options are extended styles, so changing one only
      /// needs ResetExStyles to resend the full mask; no recreation is needed.
      /// </summary>
      internal void SetFlatScrollBars(bool Value)
      {
         if (FFlatScrollBars != Value)
         {
            FFlatScrollBars = Value;
            ResetExStyles();
         }
      }

      internal void SetFullDrag(bool Value)
      {
         if (FFullDrag != Value)
         {
            FFullDrag = Value;
            ResetExStyles();
         }
      }

      internal void SetGridLines(bool Value)
      {
         if (FGridLines != Value)
         {
            FGridLines = Value;
            ResetExStyles();
         }
      }

      internal void SetHotTrack(bool Value)
      {
         if (FHotTrack != Value)
         {
            FHotTrack = Value;
            ResetExStyles();
         }
      }

      internal void SetHotTrackStyles(TListHotTrackStyles Value)
      {
         if (FHotTrackStyles != Value)
         {
            FHotTrackStyles = Value;
            ResetExStyles();
         }
      }

      internal void SetRowSelect(bool Value)
      {
         if (FRowSelect != Value)
         {
            FRowSelect = Value;
            ResetExStyles();
         }
      }

      /// <summary>
      /// With a handle, the value goes straight to the native control and FHoverTime is left as it
      /// was. Without one, it is stored, and CreateWnd assigns it to HoverTime once the window
      /// exists.
      /// </summary>
      internal void SetHoverTime(int Value)
      {
         if (Value != HoverTime)
         {
            if (HandleAllocated())
               Borland.Vcl.Units.CommCtrl.ListView_SetHoverTime(Handle, (uint)Value);
            else
               FHoverTime = Value;
         }
      }

      /// <summary>
      /// Rebuilds the whole extended-style mask from the fields on every call, starting from a
      /// fixed base of 1026, and sends it in one call. Example: HotTrack with htHandPoint and
      /// htUnderlineHot gives 1026 | 8 | 64 | 2048 = 3146. Without a handle nothing happens;
      /// CreateWnd calls it again.
      /// </summary>
      internal void ResetExStyles()
      {
         if (HandleAllocated())
         {
            TCustomImageList TempImages = null;
            if (StateImages != null)
            {
               // A custom state image list is detached while the styles change and attached again
               // afterwards. Both steps go through the StateImages setter, so with Checkboxes on
               // they also save and restore check states.
               TempImages = StateImages;
               StateImages = null;
            }
            uint Styles = 1026u;
            if (FCheckboxes)
               Styles |= 4u;
            if (FGridLines)
               Styles |= 1u;
            if (FHotTrack)
               Styles |= 8u;
            if (FRowSelect)
               Styles |= 32u;
            if (FFlatScrollBars)
               Styles |= 256u;
            if (FFullDrag)
               Styles |= 16u;
            if (FShowWorkAreas)
               Styles |= 8192u;
            // The hand-point option takes precedence: bit 128 is added only when htHandPoint is
            // absent and an underline style is set, while the two underline bits below depend only
            // on their own styles.
            if ((FHotTrackStyles & TListHotTrackStyles.htHandPoint) != 0)
               Styles |= 64u;
            else if ((FHotTrackStyles & (TListHotTrackStyles.htUnderlineCold | TListHotTrackStyles.htUnderlineHot)) != 0)
               Styles |= 128u;
            if ((FHotTrackStyles & TListHotTrackStyles.htUnderlineHot) != 0)
               Styles |= 2048u;
            if ((FHotTrackStyles & TListHotTrackStyles.htUnderlineCold) != 0)
               Styles |= 4096u;
            Borland.Vcl.Units.CommCtrl.ListView_SetExtendedListViewStyle(Handle, Styles);
            if (TempImages != null)
               StateImages = TempImages;
         }
      }

      internal bool ValidHeaderHandle()
      {
         return FHeaderHandle != 0u;
      }

      /// <summary>
      /// Takes focus and clears FClicked and FDragIndex before the inherited handler runs. If the
      /// handler set FClicked, a button-up is synthesised afterwards. In automatic drag mode, a
      /// click without Shift or Ctrl on an item that is already selected starts a drag.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(513))]
      public virtual void WMLButtonDown(ref Borland.Vcl.TWMMouse Message)
      {
         SetFocus();
         TShiftState Shift = Borland.Vcl.Units.Forms.KeysToShiftState((ushort)Message.Keys);
         FClicked = false;
         FDragIndex = -1;
         base.WMLButtonDown(ref Message);
         TListItem Item;
         // With multi-select, a plain click on a selected item starts the drag before the FClicked
         // handling below runs, and returns.
         if (DragMode == TDragMode.dmAutomatic && MultiSelect && (Shift & TShiftState.ssShift) == 0
            && (Shift & TShiftState.ssCtrl) == 0 && !FClicked)
         {
            Item = GetItemAt(((TWMPosition)Message).XPos, ((TWMPosition)Message).YPos);
            if (Item != null && Item.Selected)
            {
               BeginDrag(false, -1);
               return;
            }
         }
         if (FClicked)
         {
            TPoint CursorPos;
            Borland.Vcl.Units.Windows.GetCursorPos(out CursorPos);
            TPoint ClientPos = ScreenToClient(CursorPos);
            // Packs the client position as the button-up message expects: x in the low 16 bits, y
            // in the high 16. Example: (10, 20) gives 10 | 20 << 16 = 1310730; a negative x such
            // as -5 becomes 65531 in the low word.
            int LParam = (ushort)(short)ClientPos.X | (ushort)(short)ClientPos.Y << 16;
            // When not dragging, the button-up is performed on this control and FClicked is
            // cleared. During a drag, a message is sent instead to whichever window holds the
            // mouse capture.
            if (!Dragging())
            {
               Perform(Borland.Vcl.Units.Messages.WM_LBUTTONUP, 0, LParam);
               FClicked = false;
            }
            else
               Borland.Vcl.Units.ComCtrls.SendMessage(Borland.Vcl.Units.Windows.GetCapture(), 514u, 0, LParam);
         }
         else if (DragMode == TDragMode.dmAutomatic)
         {
            // Without multi-select any click qualifies; with it, only a click without Shift or
            // Ctrl does. The drag starts only when the clicked item is already selected.
            if (!MultiSelect || (Shift & TShiftState.ssShift) == 0 && (Shift & TShiftState.ssCtrl) == 0)
            {
               Item = GetItemAt(((TWMPosition)Message).XPos, ((TWMPosition)Message).YPos);
               if (Item != null && Item.Selected)
                  BeginDrag(false, -1);
            }
         }
      }

      // CN_NOTIFY, the list view's own notifications: LVN_ITEMCHANGED raises OnChange, and OnSelectItem when the
      // item's selection changed; LVN_GETDISPINFO gives the text of an item or sub-item (LPSTR_TEXTCALLBACK).
      [Borland.Delphi.MessageMethod(48206)]
      public virtual void CNNotify(ref Borland.Vcl.TWMNotifyLV Message)
      {
         // Item-change notifications are ignored while the component is being destroyed, when the
         // items may already be going away.
         if (Message.NMHdr.code == -101 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
         {
            tagNMLISTVIEW NMListView = Message.NMListView;
            // Item is null when the reported index lies outside 0 to Count - 1, and Change and
            // OnSelectItem then receive null.
            TListItem Item = NMListView.iItem >= 0 && NMListView.iItem < Items.Count ? Items[NMListView.iItem] : null;
            Change(Item, (int)NMListView.uChanged);
            // Bit 8 of uChanged is the state change that Change reports as ctState. OnSelectItem
            // fires only when bit 2 differs between the old and new state, and its Boolean
            // argument is the new value of that bit.
            if (NMListView.uChanged == 8u && (NMListView.uOldState & 2u) != (NMListView.uNewState & 2u) && FOnSelectItem != null)
               FOnSelectItem.Invoke(this, Item, (NMListView.uNewState & 2u) != 0u);
         }
         else if (Message.NMHdr.code == -150 || Message.NMHdr.code == -177)
         {
            tagLVITEM LVItem = Message.LVDispInfo.item;
            // Fills only text requests (mask bit 1, irText in RequestFromMask) for a valid item
            // with a non-empty buffer. iSubItem 0 is the caption and k is SubItems[k - 1], or an
            // empty string beyond the sub-item count.
            if ((LVItem.mask & 1u) != 0u && LVItem.iItem >= 0 && LVItem.iItem < Items.Count && LVItem.cchTextMax > 0)
            {
               TListItem Item = Items[LVItem.iItem];
               string Text = LVItem.iSubItem == 0 ? Item.Caption : LVItem.iSubItem <= Item.SubItems.Count ? Item.SubItems.get_Strings(LVItem.iSubItem - 1) : "";
               // The byte buffer covers the whole native buffer and starts zeroed, and at most one
               // character less than its size is copied, so the text ends with a zero character
               // and long text is cut short. Example: cchTextMax 4 with 2-byte characters gives 8
               // bytes, of which at most 6 (3 characters) are copied.
               byte[] Buffer = new byte[LVItem.cchTextMax * Marshal.SystemDefaultCharSize];
               byte[] Bytes = Borland.Delphi.Units.System.PlatformBytesOf(Text);
               Array.Copy(Bytes, Buffer, Math.Min(Bytes.Length, Buffer.Length - Marshal.SystemDefaultCharSize));
               Marshal.Copy(Buffer, 0, LVItem.pszText, Buffer.Length);
            }
         }
      }

      /// <summary>
      /// After the inherited handler, only notifications from the captured header are examined.
      /// Width-changing notifications are clamped to the column's limits and written back, one code
      /// starts a column reorder, width-changed notifications copy the native width into the
      /// column, and a right-click on the header raises ColRightClick.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(78))]
      public virtual void WMNotify(ref Borland.Vcl.TWMNotify Message)
      {
         base.WMNotify(ref Message);
         tagNMHDR Header = Message.NMHdr;
         if (ValidHeaderHandle() && Header.hwndFrom == FHeaderHandle)
         {
            switch (Header.code)
            {
               case -327:
               case -307:
               {
                  TWMNotifyLV NotifyLV = new TWMNotifyLV(((TMessageCracker)Message).OriginalMessage);
                  tagNMHEADER HDNotify = NotifyLV.HDNotify;
                  // The header item sits in native memory behind PItem, so it is copied out here
                  // and written back below. That way the header itself uses the clamped width.
                  _HD_ITEM HDItem = (_HD_ITEM)Marshal.PtrToStructure(HDNotify.PItem, typeof(_HD_ITEM));
                  if ((HDItem.Mask & 1u) != 0u)
                  {
                     TListColumn Column = GetColumnFromTag(HDNotify.Item);
                     // Clamps to MinWidth, then to MaxWidth, where a MaxWidth of 0 means no upper
                     // limit. Example: with limits 50 and 200, a drag to 30 becomes 50 and a drag
                     // to 250 becomes 200.
                     if ((int)Column.MinWidth >= HDItem.cxy)
                        HDItem.cxy = (int)Column.MinWidth;
                     else if ((int)Column.MaxWidth > 0 && (int)Column.MaxWidth <= HDItem.cxy)
                        HDItem.cxy = (int)Column.MaxWidth;
                     Column.Width = (TWidth)HDItem.cxy;
                  }
                  Marshal.StructureToPtr(HDItem, HDNotify.PItem, false);
                  NotifyLV.HDNotify = HDNotify;
                  // The message is rebuilt from the updated notify wrapper so that the caller sees
                  // the changed notification.
                  Message = new TWMNotify(((TMessageCracker)NotifyLV).OriginalMessage);
                  break;
               }
               case -311:
                  // Only marks the reorder. HeaderWndProc applies it when the header next receives
                  // message 533, and UpdateColumns stays idle until then.
                  FUpdatingColumnOrder = true;
                  break;
               case -325:
               case -305:
               {
                  tagNMHEADER HDNotify = new TWMNotifyLV(((TMessageCracker)Message).OriginalMessage).HDNotify;
                  TListColumn Column = GetColumnFromTag(HDNotify.Item);
                  // The native control already holds the new width, so it is read back into the
                  // column, looked up by its native index. With a custom-draw handler for the
                  // control, the whole control is repainted.
                  Column.Width = (TWidth)Borland.Vcl.Units.CommCtrl.ListView_GetColumnWidth(Handle, HDNotify.Item);
                  if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint))
                     Invalidate();
                  break;
               }
               case -5:
               {
                  // GetMessagePos packs the screen position as x in the low 16 bits and y in the
                  // high 16, and the two halves are split out here.
                  ushort PosY = (ushort)(Borland.Vcl.Units.Windows.GetMessagePos() >> 16);
                  TPoint P = Borland.Vcl.Units.Types.Point((int)(ushort)Borland.Vcl.Units.Windows.GetMessagePos(), (int)PosY);
                  uint Child = Borland.Vcl.Units.Windows.ChildWindowFromPoint(Handle, ScreenToClient(P));
                  if (Child != 0u && Child != Handle)
                  {
                     System.Text.StringBuilder ClassName = new System.Text.StringBuilder(80);
                     ClassName.Length = Borland.Vcl.Units.Windows.GetClassName(Child, ClassName, ClassName.Capacity);
                     // The hit-test is only sent when the child window under the cursor is a
                     // native header. The horizontal scroll position is added to x before the
                     // header is asked which column lies there, and a negative answer means no
                     // column.
                     if (ClassName.ToString() == "SysHeader32")
                     {
                        _HD_HITTESTINFO HitTest = new _HD_HITTESTINFO();
                        HitTest.Point = ScreenToClient(P);
                        HitTest.Point.X = HitTest.Point.X + Borland.Vcl.Units.Windows.GetScrollPos(Handle, 0);
                        int HitIndex = Borland.Vcl.Units.Messages.SendStructMessage(Child, 4614u, 1, HitTest);
                        if (HitIndex >= 0)
                           ColRightClick(GetColumnFromTag(HitIndex), HitTest.Point);
                     }
                  }
                  break;
               }
            }
         }
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(528))]
      public virtual void WMParentNotify(ref Borland.Vcl.TWMParentNotify Message)
      {
         // The first child created while no header is captured is taken as the header and
         // subclassed with the HeaderWndProc instance; its old procedure is kept in
         // FDefHeaderProc. Later children are ignored until HeaderWndProc clears FHeaderHandle.
         if (Message.Event == 1 && FHeaderHandle == 0u)
         {
            FHeaderHandle = Message.ChildWnd;
            FDefHeaderProc = (System.IntPtr)Borland.Vcl.Units.Windows.GetWindowLong(FHeaderHandle, -4);
            Borland.Vcl.Units.Windows.SetWindowLong(FHeaderHandle, -4, FLVInstances.FHeaderInstance);
         }
         base.WMParentNotify(ref Message);
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(15))]
      public virtual void WMPaint(ref Borland.Vcl.TWMPaint Message)
      {
         base.WMPaint(ref Message);
         // Work-area outlines are drawn over the default painting, and only in the two icon views.
         if ((ViewStyle == TViewStyle.vsIcon || ViewStyle == TViewStyle.vsSmallIcon) && FShowWorkAreas)
            DrawWorkAreas();
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(277))]
      public virtual void WMVScroll(ref Borland.Vcl.TWMScroll Message)
      {
         // With themes on, the whole control is invalidated whenever the scroll position actually
         // changed; otherwise scrolling is left to the inherited handler alone.
         if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
         {
            int OldPos = Borland.Vcl.Units.Windows.GetScrollPos(Handle, 1);
            base.WMVScroll(ref Message);
            int NewPos = Borland.Vcl.Units.Windows.GetScrollPos(Handle, 1);
            if (OldPos != NewPos)
               Borland.Vcl.Units.Windows.InvalidateRect(Handle, System.IntPtr.Zero, unchecked((Borland.Delphi.LongBool)(-1)));
         }
         else
            base.WMVScroll(ref Message);
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(71))]
      public virtual void WMWindowPosChanged(ref Borland.Vcl.TWMWindowPosMsg Message)
      {
         // Auto-sizing is skipped while the component is being read from a stream, and when bit 1
         // of the position flags is set.
         if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
         {
            if ((Message.WindowPos.flags & 1u) == 0u && HandleAllocated())
               DoAutoSize();
         }
         base.WMWindowPosChanged(ref Message);
      }

      /// <summary>
      /// Owner draw: the device context's state is saved, the locked canvas is pointed at it with
      /// the control's font and brush, and it is restored afterwards. An itemID of uint.MaxValue
      /// means there is no item, so the rectangle is only filled. Result 1 reports the message as
      /// handled.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(48171))]
      public virtual void CNDrawItem(ref Borland.Vcl.TWMDrawItem Message)
      {
         if (FCanvas != null)
         {
            tagDRAWITEMSTRUCT DrawItemStruct = Message.DrawItemStruct;
            TOwnerDrawState State = (TOwnerDrawState)(ushort)DrawItemStruct.itemState;
            int SaveIndex = Borland.Vcl.Units.Windows.SaveDC(DrawItemStruct.hDC);
            FCanvas.Lock();
            try
            {
               FCanvas.Handle = DrawItemStruct.hDC;
               FCanvas.Font = Font;
               FCanvas.Brush = Brush;
               if (DrawItemStruct.itemID == uint.MaxValue)
                  FCanvas.FillRect(DrawItemStruct.rcItem);
               else
                  DrawItem(Items[(int)DrawItemStruct.itemID], DrawItemStruct.rcItem, State);
            }
            finally
            {
               // The canvas is unbound from the DC in the finally block, so it does not keep a
               // device context it does not own once the message returns, even if drawing throws.
               FCanvas.Handle = 0u;
               FCanvas.Unlock();
               Borland.Vcl.Units.Windows.RestoreDC(DrawItemStruct.hDC, SaveIndex);
            }
            ((TWMNoParams)Message).Result = 1;
         }
      }

      /// <summary>
      /// With an OnInfoTip handler, the hint for the item under the cursor starts as its caption,
      /// which the handler may change. The hint is tied to the item's bounds in screen coordinates
      /// and placed at its top-left corner, offset by two system metrics, with the client width as
      /// its maximum width. Without an item under the cursor, the message is left as it came.
      /// </summary>
      [Borland.Delphi.MessageMethod((System.UInt32)(45360))]
      public virtual void CMHintShow(ref Borland.Vcl.TCMHintInfo Message)
      {
         if (FOnInfoTip != null)
         {
            TListItem Item = GetItemAt(Message.HintInfo.CursorPos.X, Message.HintInfo.CursorPos.Y);
            if (Item != null)
            {
               THintInfo HintInfo = Message.HintInfo;
               string InfoTip = Item.Caption;
               DoInfoTip(Item, ref InfoTip);
               TRect ItemRect = Item.DisplayRect(TDisplayCode.drBounds);
               TPoint P = ClientToScreen(ItemRect.TopLeft);
               ItemRect.Top = P.Y;
               ItemRect.Left = P.X;
               P = ClientToScreen(ItemRect.BottomRight);
               ItemRect.Bottom = P.Y;
               ItemRect.Right = P.X;
               TRect CursorRect = ItemRect;
               HintInfo.CursorRect = ItemRect;
               HintInfo.HintStr = InfoTip;
               HintInfo.HintPos = Borland.Vcl.Units.Types.Point(CursorRect.Left + Borland.Vcl.Units.Windows.GetSystemMetrics(13), CursorRect.Top + Borland.Vcl.Units.Windows.GetSystemMetrics(14));
               HintInfo.HintMaxWidth = ClientWidth;
               Message.HintInfo = HintInfo;
               Message.Result = 0;
            }
         }
         else
            base.CMHintShow(ref Message);
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(123))]
      public virtual void WMContextMenu(ref Borland.Vcl.TWMContextMenu Message)
      {
         // An invalid point marks a context menu invoked without a mouse position. The menu is
         // then placed at the centre of the selected item's selection bounds in screen
         // coordinates, with each coordinate narrowed to 16 bits.
         if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            SetFocus();
         if (Borland.Vcl.Units.Types.InvalidPoint(((TWMPosition)Message).Pos) && Selected != null)
         {
            TPoint P = ClientToScreen(Borland.Vcl.Units.Types.CenterPoint(Selected.DisplayRect(TDisplayCode.drSelectBounds)));
            TSmallPoint Pos = new TSmallPoint();
            Pos.X = (short)P.X;
            Pos.Y = (short)P.Y;
            ((TWMPosition)Message).Pos = Pos;
         }
         base.WMContextMenu(ref Message);
      }

      [Borland.Delphi.MessageMethod((System.UInt32)(307))]
      public virtual void WMCtlColorEdit(ref Borland.Vcl.TMessage Message)
      {
         // The colour message for the edit child goes straight to the default window procedure, so
         // none of the VCL colour handling runs for it.
         Message.Result = Borland.Vcl.Units.ComCtrls.DefWindowProc(Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
      }

      protected internal override void ActionChange(System.Object Sender, bool CheckDefaults)
      {
         base.ActionChange(Sender, CheckDefaults);
         // A static list action supplies both the small images and the item index. When checking
         // defaults, images are taken only while SmallImages is null, and the index only while
         // ItemIndex is not -1.
         if (Sender is TStaticListAction)
         {
            TStaticListAction ListAction = Sender as TStaticListAction;
            if (!CheckDefaults || SmallImages == null)
               SmallImages = ListAction.Images;
            if (!CheckDefaults || ItemIndex != -1)
               ItemIndex = ListAction.ItemIndex;
         }
      }

      /// <summary>
      /// Maps the native change bits 1, 2 and 8 to text, image and state. Any other value is
      /// allowed without asking OnChanging, which can set Result to false to refuse the change.
      /// </summary>
      protected internal virtual bool CanChange(TListItem Item, int Change)
      {
         bool Result = true;
         TItemChange ItemChange;
         switch (Change)
         {
            case 1:
               ItemChange = TItemChange.ctText;
               break;
            case 2:
               ItemChange = TItemChange.ctImage;
               break;
            case 8:
               ItemChange = TItemChange.ctState;
               break;
            default:
               return Result;
         }
         if (FOnChanging != null)
            FOnChanging.Invoke(this, Item, ItemChange, ref Result);
         return Result;
      }

      protected internal virtual bool CanEdit(TListItem Item)
      {
         bool Result = true;
         if (FOnEditing != null)
            FOnEditing.Invoke(this, Item, ref Result);
         return Result;
      }

      /// <summary>
      /// Uses the same mapping as CanChange. Other change values raise no event.
      /// </summary>
      protected internal virtual void Change(TListItem Item, int Change)
      {
         TItemChange ItemChange;
         switch (Change)
         {
            case 1:
               ItemChange = TItemChange.ctText;
               break;
            case 2:
               ItemChange = TItemChange.ctImage;
               break;
            case 8:
               ItemChange = TItemChange.ctState;
               break;
            default:
               return;
         }
         if (FOnChange != null)
            FOnChange.Invoke(this, Item, ItemChange);
      }

      protected internal override void ChangeScale(int M, int D)
      {
         // Column widths are scaled only when width scaling applies, using MulDiv, which rounds.
         // Example: 100 scaled by 120/96 becomes 125.
         if ((ScalingFlags & TScalingFlags.sfWidth) != 0)
         {
            int LastIndex = Columns.Count - 1;
            for (int I = 0; I <= LastIndex; I++)
               Columns[I].Width = (TWidth)Borland.Vcl.Units.Windows.MulDiv((int)Columns[I].Width, M, D);
         }
         base.ChangeScale(M, D);
      }

      protected internal virtual void ColClick(TListColumn Column)
      {
         if (FOnColumnClick != null)
            FOnColumnClick.Invoke(this, Column);
      }

      protected internal virtual void ColRightClick(TListColumn Column, TPoint Point)
      {
         if (FOnColumnRightClick != null)
            FOnColumnRightClick.Invoke(this, Column, Point);
      }

      protected internal bool ColumnsShowing()
      {
         return ViewStyle == TViewStyle.vsReport;
      }

      /// <summary>
      /// OnCreateItemClass may swap in another factory before the item is made. The constructor
      /// also calls this to make FTempItem.
      /// </summary>
      protected internal virtual TListItem CreateListItem()
      {
         TListItem.ListItemFactory ItemClass = TListItem.ListItemFactory.Instance;
         if (FOnCreateItemClass != null)
            FOnCreateItemClass.Invoke(this, ref ItemClass);
         return ItemClass.CreateListItem(Items) as TListItem;
      }

      protected internal virtual TListItems CreateListItems()
      {
         return new TListItems(this);
      }

      /// <summary>
      /// Initialises the common control class, subclasses the native list-view class, and ORs in
      /// one style per property from the WindowStyleMaps tables, indexed by enum value or by 0/1
      /// for Booleans.
      /// </summary>
      protected internal override void CreateParams(ref Borland.Vcl.TCreateParams Params)
      {
         Borland.Vcl.Units.ComCtrls.InitCommonControl(1);
         base.CreateParams(ref Params);
         CreateSubClass(ref Params, "SysListView32");
         Params.Style = Params.Style | 33554432u
            | WindowStyleMaps.ViewStyles[(int)ViewStyle]
            | WindowStyleMaps.BorderStyles[(int)BorderStyle]
            | WindowStyleMaps.Arrangements[(int)IconOptions.Arrangement]
            | WindowStyleMaps.EditStyles[ReadOnly ? 1 : 0]
            | WindowStyleMaps.MultiSelections[MultiSelect ? 1 : 0]
            | WindowStyleMaps.HideSelections[HideSelection ? 1 : 0]
            | WindowStyleMaps.AutoArrange[IconOptions.AutoArrange ? 1 : 0]
            | WindowStyleMaps.WrapText[IconOptions.WrapText ? 1 : 0]
            | WindowStyleMaps.ShowColumns[ShowColumnHeaders ? 1 : 0]
            | WindowStyleMaps.ColumnClicks[ColumnClick ? 1 : 0]
            | 64u;
         if (FOwnerData)
            Params.Style = Params.Style | 4096u;
         if (FOwnerDraw)
            Params.Style = Params.Style | 1024u;
         // With Ctl3D and a single border, the border bit that BorderStyles adds is cleared again
         // (4286578687 is its complement) and an extended edge style is used instead.
         if (Ctl3D && Borland.Vcl.Units.Controls.NewStyleControls && FBorderStyle == TBorderStyle.bsSingle)
         {
            Params.Style = Params.Style & 4286578687u;
            Params.ExStyle = Params.ExStyle | 512u;
         }
         // Clears the lowest two bits of the window class style (4294967292 is the complement of
         // 3).
         Params.WindowClass.style = Params.WindowClass.style & 4294967292u;
      }

      /// <summary>
      /// After the inherited creation, the extended styles, colours, item count and hover time are
      /// pushed. Then the streamed state from DestroyWnd is read back under BeginUpdate, with
      /// FReading set. Finally the columns and the three image lists are pushed and the columns
      /// auto-sized.
      /// </summary>
      protected internal override void CreateWnd()
      {
         base.CreateWnd();
         ResetExStyles();
         SetTextBkColor(Color);
         SetTextColor(Font.Color);
         SetAllocBy(AllocBy);
         HoverTime = FHoverTime;
         if (FMemStream != null)
         {
            Items.BeginUpdate();
            FReading = true;
            try
            {
               // Columns are cleared before the component is read, because the stream holds them
               // again and reading would otherwise add to the existing ones.
               Columns.Clear();
               FMemStream.ReadComponent(this);
               FMemStream = null;
               // The recreated window starts empty, so the owner-data count saved in DestroyWnd is
               // set again, and check states are restored from the stream SaveChecks wrote.
               if (OwnerData)
                  Items.Count = FOwnerDataCount;
               if (FCheckboxes)
                  RestoreChecks();
               RestoreColumnsFromStream(this);
               // Assigning the font to itself runs the font setter again for the new window.
               Font = Font;
               if (FSaveSelectedIndex != -1)
               {
                  // The saved index selects the item again and scrolls it into view, without
                  // partial visibility.
                  Selected = Items[FSaveSelectedIndex];
                  Selected.MakeVisible(false);
               }
            }
            finally
            {
               Items.EndUpdate();
               FReading = false;
            }
         }
         Columns.UpdateCols();
         if (LargeImages != null && LargeImages.HandleAllocated())
            SetImageList(LargeImages.Handle, 0);
         if (SmallImages != null && SmallImages.HandleAllocated())
            SetImageList(SmallImages.Handle, 1);
         if (StateImages != null && StateImages.HandleAllocated())
            SetImageList(StateImages.Handle, 2);
         DoAutoSize();
      }

      /// <summary>
      /// The simple handler is called only at the pre-paint stage, and the advanced handler at
      /// every stage. Both see the same Result, so the advanced one gets whatever the simple one
      /// set and has the last word. Result starts as true.
      /// </summary>
      protected internal virtual bool CustomDraw([In]TRect ARect, TCustomDrawStage Stage)
      {
         bool Result = true;
         if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDraw != null)
            FOnCustomDraw.Invoke(this, ARect, ref Result);
         if (FOnAdvancedCustomDraw != null)
            FOnAdvancedCustomDraw.Invoke(this, ARect, Stage, ref Result);
         return Result;
      }

      protected internal virtual bool CustomDrawItem(TListItem Item, TCustomDrawState State, TCustomDrawStage Stage)
      {
         bool Result = true;
         if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDrawItem != null)
            FOnCustomDrawItem.Invoke(this, Item, State, ref Result);
         if (FOnAdvancedCustomDrawItem != null)
            FOnAdvancedCustomDrawItem.Invoke(this, Item, State, Stage, ref Result);
         return Result;
      }

      protected internal virtual bool CustomDrawSubItem(TListItem Item, int SubItem, TCustomDrawState State, TCustomDrawStage Stage)
      {
         bool Result = true;
         if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDrawSubItem != null)
            FOnCustomDrawSubItem.Invoke(this, Item, SubItem, State, ref Result);
         if (FOnAdvancedCustomDrawSubItem != null)
            FOnAdvancedCustomDrawSubItem.Invoke(this, Item, SubItem, State, Stage, ref Result);
         return Result;
      }

      /// <summary>
      /// FProcessedDeleting makes OnDeletion fire at most once per item, even if Item.Delete leads
      /// back into this method for the same item.
      /// </summary>
      protected internal virtual void Delete(TListItem Item)
      {
         if (Item != null && !Item.FProcessedDeleting)
         {
            if (FOnDeletion != null)
               FOnDeletion.Invoke(this, Item);
            Item.FProcessedDeleting = true;
            Item.Delete();
         }
      }

      /// <summary>
      /// Saves state only when the window is being recreated: the whole component is streamed into
      /// FMemStream, the owner-data count, check states and selected index are kept, and CreateWnd
      /// restores them in that order.
      /// </summary>
      protected internal override void DestroyWnd()
      {
         if ((ControlState & TControlState.csRecreating) != 0)
         {
            if (FMemStream == null)
               FMemStream = new TMemoryStream();
            else
               FMemStream.Size = 0L;
            if (OwnerData)
               FOwnerDataCount = Items.Count;
            FMemStream.WriteComponent(this);
            FMemStream.Position = 0L;
            if (FCheckboxes)
               SaveChecks();
            if (Selected != null)
               FSaveSelectedIndex = Selected.Index;
            else
               FSaveSelectedIndex = -1;
         }
         base.DestroyWnd();
      }

      protected internal override void DoEndDrag(System.Object Target, int X, int Y)
      {
         base.DoEndDrag(Target, X, Y);
         FDragImage.EndDrag();
         FLastDropTarget = null;
      }

      /// <summary>
      /// The item to drag is the one FDragIndex names if any, else the item under the cursor. Its
      /// native drag image is loaded into FDragImage with the hotspot at the cursor's offset from
      /// the item's bounds. Example: cursor (50, 30) over bounds starting at (10, 20) gives hotspot
      /// (40, 10).
      /// </summary>
      protected internal override void DoStartDrag(ref Borland.Vcl.TDragObject DragObject)
      {
         base.DoStartDrag(ref DragObject);
         FLastDropTarget = null;
         TPoint P;
         Borland.Vcl.Units.Windows.GetCursorPos(out P);
         P = ScreenToClient(P);
         TListItem Item;
         if (FDragIndex != -1)
            Item = Items[FDragIndex];
         else
            Item = null;
         FDragIndex = -1;
         if (Item == null)
            Item = GetItemAt(P.X, P.Y);
         TPoint ImagePos = new TPoint();
         if (Item != null)
         {
            int ImageHandle = Borland.Vcl.Units.CommCtrl.ListView_CreateDragImage(Handle, Item.Index, ref ImagePos);
            if (ImageHandle != 0)
            {
               TDragImageList DragImage = FDragImage;
               DragImage.Handle = ImageHandle;
               TRect R = Item.DisplayRect(TDisplayCode.drBounds);
               DragImage.SetDragImage(0, P.X - R.Left, P.Y - R.Top);
            }
         }
      }

      protected internal virtual void DoInfoTip(TListItem Item, ref System.String InfoTip)
      {
         if (FOnInfoTip != null)
            FOnInfoTip.Invoke(this, Item, ref InfoTip);
      }

      /// <summary>
      /// Without an OnDrawItem handler, the rectangle is filled and the caption written 2 pixels in
      /// from its left edge.
      /// </summary>
      protected internal virtual void DrawItem(TListItem Item, TRect Rect, TOwnerDrawState State)
      {
         (FCanvas as TControlCanvas).UpdateTextFlags();
         if (FOnDrawItem != null)
            FOnDrawItem.Invoke(this, Item, Rect, State);
         else
         {
            FCanvas.FillRect(Rect);
            FCanvas.TextOut(Rect.Left + 2, Rect.Top, Item.Caption);
         }
      }

      /// <summary>
      /// The edited text comes from the native record and the item is resolved by GetItem. OnEdited
      /// may change the text before it becomes the caption, and the caption is left alone when no
      /// item is found.
      /// </summary>
      protected internal virtual void Edit([In]tagLVITEM Item)
      {
         string Text = Marshal.PtrToStringAuto(Item.pszText);
         TListItem EditItem = GetItem(Item);
         if (FOnEdited != null)
            FOnEdited.Invoke(this, EditItem, ref Text);
         if (EditItem != null)
            EditItem.Caption = Text;
      }

      protected internal override void MouseUp(TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
      {
         // After a click handled through FClicked, the mouse-up is dropped when no item is under
         // the cursor.
         if (GetItemAt(X, Y) != null || !FClicked)
            base.MouseUp(Button, Shift, X, Y);
      }

      /// <summary>
      /// The owner-data hooks return true when a handler exists, so the caller knows the request
      /// was answered. OwnerDataFind returns -1 unless a handler sets the index.
      /// </summary>
      protected internal virtual bool OwnerDataFetch(TListItem Item, TItemRequest Request)
      {
         bool Result;
         if (FOnData != null)
         {
            FOnData.Invoke(this, Item);
            Result = true;
         }
         else
            Result = false;
         return Result;
      }

      protected internal virtual int OwnerDataFind(TItemFind Find, [In]System.String FindString, [In]TPoint FindPosition, System.Object FindData, int StartIndex, TSearchDirection Direction, bool Wrap)
      {
         int Result = -1;
         if (FOnDataFind != null)
            FOnDataFind.Invoke(this, Find, FindString, FindPosition, FindData, StartIndex, Direction, Wrap, ref Result);
         return Result;
      }

      protected internal virtual bool OwnerDataHint(int StartIndex, int EndIndex)
      {
         bool Result;
         if (FOnDataHint != null)
         {
            FOnDataHint.Invoke(this, StartIndex, EndIndex);
            Result = true;
         }
         else
            Result = false;
         return Result;
      }

      protected internal virtual bool OwnerDataStateChange(int StartIndex, int EndIndex, TItemStates OldState, TItemStates NewState)
      {
         bool Result;
         if (FOnDataStateChange != null)
         {
            FOnDataStateChange.Invoke(this, StartIndex, EndIndex, OldState, NewState);
            Result = true;
         }
         else
            Result = false;
         return Result;
      }

      protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass()
      {
         return TListViewActionLink.ListViewActionLinkFactory.Prototype;
      }

      /// <summary>
      /// Linear search by reference equality over all items; returns -1 when the item is not found.
      /// </summary>
      protected internal int GetItemIndex(TListItem Value)
      {
         int Result = -1;
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            if (object.Equals(Items[I], Value))
            {
               Result = I;
               break;
            }
         }
         return Result;
      }

      /// <summary>
      /// The index of the first selected item, or -1 when nothing is selected.
      /// </summary>
      protected internal override int GetItemIndex()
      {
         int Result = -1;
         if (Selected != null)
            Result = Selected.Index;
         return Result;
      }

      protected internal override int GetSelCount()
      {
         return (int)Borland.Vcl.Units.CommCtrl.ListView_GetSelectedCount(Handle);
      }

      protected internal virtual void InsertItem(TListItem Item)
      {
         if (FOnInsert != null)
            FOnInsert.Invoke(this, Item);
      }

      /// <summary>
      /// At the pre-paint stage, a target counts as custom drawn when it or any finer target has a
      /// handler: the control covers items and sub-items, and items cover sub-items. At other
      /// stages only that target's own handlers count, and for the control only advanced ones.
      /// Example: with only OnCustomDrawSubItem set, all three targets are true at pre-paint, but
      /// only sub-items at post-paint.
      /// </summary>
      protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
      {
         bool Result;
         if (Stage == TCustomDrawStage.cdPrePaint)
         {
            if (Target == TCustomDrawTarget.dtSubItem)
               Result = FOnCustomDrawSubItem != null || FOnAdvancedCustomDrawSubItem != null;
            else if (Target == TCustomDrawTarget.dtItem)
               Result = FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null
                  || FOnCustomDrawSubItem != null || FOnAdvancedCustomDrawSubItem != null;
            else
               Result = FOnCustomDraw != null || FOnAdvancedCustomDraw != null
                  || FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null
                  || FOnCustomDrawSubItem != null || FOnAdvancedCustomDrawSubItem != null;
         }
         else if (Target == TCustomDrawTarget.dtSubItem)
            Result = FOnAdvancedCustomDrawSubItem != null || FOnCustomDrawSubItem != null;
         else if (Target == TCustomDrawTarget.dtItem)
            Result = FOnAdvancedCustomDrawItem != null || FOnCustomDrawItem != null;
         else
            Result = FOnAdvancedCustomDraw != null || FOnAdvancedCustomDrawItem != null || FOnAdvancedCustomDrawSubItem != null;
         return Result;
      }

      protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
      {
         base.Notification(AComponent, Operation);
         // Clears any image list property that refers to a component being removed, through its
         // setter, so the change link is unregistered and the native list detached.
         if (Operation == TOperation.opRemove)
         {
            if (object.Equals(AComponent, LargeImages))
               LargeImages = null;
            if (object.Equals(AComponent, SmallImages))
               SmallImages = null;
            if (object.Equals(AComponent, StateImages))
               StateImages = null;
         }
      }

      /// <summary>
      /// A negative value deselects only the first selected item; otherwise the item at that index
      /// is selected without touching the others.
      /// </summary>
      protected internal override void SetItemIndex([In]int Value)
      {
         if (Value < 0)
         {
            if (Selected != null)
               Selected.Selected = false;
         }
         else
            Items[Value].Selected = true;
      }

      protected internal override void SetMultiSelect(bool Value)
      {
         if (Value != MultiSelect)
         {
            FMultiSelect = Value;
            RecreateWnd();
         }
      }

      /// <summary>
      /// With a handle, the view style is changed in place: the low two bits of the window style
      /// are replaced with the ViewStyleMaps value. Then the columns are pushed again, and icon
      /// views are arranged by the icon arrangement. Without a handle, CreateParams picks the style
      /// when the window is made.
      /// </summary>
      protected internal virtual void SetViewStyle(TViewStyle Value)
      {
         if (Value != FViewStyle)
         {
            FViewStyle = Value;
            if (HandleAllocated())
            {
               int Style = Borland.Vcl.Units.Windows.GetWindowLong(Handle, -16);
               Style &= -4;
               Style |= ViewStyleMaps.ViewStyles[(int)FViewStyle];
               Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, Style);
               UpdateColumns();
               if (ViewStyle == TViewStyle.vsIcon || ViewStyle == TViewStyle.vsSmallIcon)
               {
                  if (IconOptions.Arrangement == TIconArrangement.iaTop)
                     Arrange(TListArrangement.arAlignTop);
                  else
                     Arrange(TListArrangement.arAlignLeft);
               }
            }
         }
      }

      /// <summary>
      /// Builds a native column record from column AnIndex and sends it under that column's
      /// FOrderTag. The caption is copied to unmanaged memory, which the finally block frees. The
      /// first column is always left-aligned; the others take their alignment from AlignmentFlags
      /// by right-to-left reading.
      /// </summary>
      protected internal void UpdateColumn(int AnIndex)
      {
         if (HandleAllocated())
         {
            TListColumn Column = Columns[AnIndex];
            tagLVCOLUMN LVColumn = new tagLVCOLUMN();
            LVColumn.mask = 21u;
            LVColumn.iImage = Column.FImageIndex;
            LVColumn.pszText = Marshal.StringToHGlobalAuto(Column.Caption);
            try
            {
               TAlignment Alignment = Column.Alignment;
               if (Column.Index != 0)
                  LVColumn.fmt = AlignmentFlags.IAlignment[UseRightToLeftAlignment() ? 1 : 0, (int)Alignment];
               else
                  LVColumn.fmt = 0;
               // With an image, two format bits are added; without one, bit 16 is removed from the
               // mask (4294967279 is its complement), so no image field is sent.
               if (Column.FImageIndex != -1)
                  LVColumn.fmt = LVColumn.fmt | 2048 | 32768;
               else
                  LVColumn.mask = LVColumn.mask & 4294967279u;
               // A non-negative WidthType means a fixed width, sent in the same record with mask
               // bit 2. A negative WidthType is passed as the width value to
               // ListView_SetColumnWidth instead: with column -1 in list view, and by tag in
               // report view unless in owner-data mode.
               if ((int)Column.WidthType > -1)
               {
                  LVColumn.mask = LVColumn.mask | 2u;
                  LVColumn.cx = (int)Column.FWidth;
                  Borland.Vcl.Units.CommCtrl.ListView_SetColumn(Handle, Columns[AnIndex].FOrderTag, LVColumn);
               }
               else
               {
                  Borland.Vcl.Units.CommCtrl.ListView_SetColumn(Handle, Columns[AnIndex].FOrderTag, LVColumn);
                  if (ViewStyle == TViewStyle.vsList)
                     Borland.Vcl.Units.CommCtrl.ListView_SetColumnWidth(Handle, -1, (int)Column.WidthType);
                  else if (ViewStyle == TViewStyle.vsReport && !OwnerData)
                     Borland.Vcl.Units.CommCtrl.ListView_SetColumnWidth(Handle, Columns[AnIndex].FOrderTag, (int)Column.WidthType);
               }
            }
            finally
            {
               Marshal.FreeHGlobal(LVColumn.pszText);
            }
         }
      }

      protected internal void UpdateColumns()
      {
         // Skipped while a header reorder is pending, so column indices are not pushed in the
         // middle of it.
         if (HandleAllocated() && !FUpdatingColumnOrder)
         {
            int LastIndex = Columns.Count - 1;
            for (int I = 0; I <= LastIndex; I++)
               UpdateColumn(I);
         }
      }

      /// <summary>
      /// At run time, in automatic drag mode and outside a drag, a left press or double click that
      /// is not for a child control is dispatched straight to the message handlers, WMLButtonDown
      /// among them, and the inherited WndProc is bypassed. Message 15, the one WMPaint handles,
      /// and message 20 are dropped while Items.FNoRedraw is set.
      /// </summary>
      protected internal override void WndProc(ref Borland.Vcl.TMessage Message)
      {
         if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0
            && (Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDOWN || Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK)
            && !Dragging() && DragMode == TDragMode.dmAutomatic)
         {
            TWMMouse Mouse = new TWMMouse(Message);
            if (!IsControlMouseMsg(ref Mouse))
            {
               ControlState |= TControlState.csLButtonDown;
               object Dispatched = Message;
               Dispatch(ref Dispatched);
               Message = Dispatched as TMessage;
            }
            return;
         }
         if (Message.Msg != 15 && Message.Msg != 20 || !Items.FNoRedraw)
            base.WndProc(ref Message);
      }

      protected internal Borland.Vcl.TBorderStyle BorderStyle
      {
         get { return FBorderStyle; }
         set { SetBorderStyle(value); }
      }

      protected internal TListColumns Columns
      {
         get { return FListColumns; }
         set { SetListColumns(value); }
      }

      protected internal bool ColumnClick
      {
         get { return FColumnClick; }
         set { SetColumnClick(value); }
      }

      protected internal bool ReadOnly
      {
         get { return FReadOnly; }
         set { SetReadOnly(value); }
      }

      protected internal bool HideSelection
      {
         get { return FHideSelection; }
         set { SetHideSelection(value); }
      }

      protected internal TIconOptions IconOptions
      {
         get { return FIconOptions; }
         set { SetIconOptions(value); }
      }

      protected internal int AllocBy
      {
         get { return FAllocBy; }
         set { SetAllocBy(value); }
      }

      protected internal int HoverTime
      {
         get { return GetHoverTime(); }
         set { SetHoverTime(value); }
      }

      protected internal TCustomImageList LargeImages
      {
         get { return FLargeImages; }
         set { SetLargeImages(value); }
      }

      protected internal bool MultiSelect
      {
         get { return FMultiSelect; }
         set { SetMultiSelect(value); }
      }

      protected internal bool OwnerData
      {
         get { return FOwnerData; }
         set { SetOwnerData(value); }
      }

      protected internal bool OwnerDraw
      {
         get { return FOwnerDraw; }
         set { SetOwnerDraw(value); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
      {
         return FOnAdvancedCustomDraw;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnAdvancedCustomDraw(TLVAdvancedCustomDrawEvent Value)
      {
         FOnAdvancedCustomDraw = Value;
      }

      /// <summary>
      /// Each event holds a single handler: adding replaces the previous one instead of combining
      /// them, and removing clears the field only when the same delegate is given.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVAdvancedCustomDrawEvent OnAdvancedCustomDraw
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnAdvancedCustomDraw(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnAdvancedCustomDraw() == value) set_OnAdvancedCustomDraw(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
      {
         return FOnAdvancedCustomDrawItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnAdvancedCustomDrawItem(TLVAdvancedCustomDrawItemEvent Value)
      {
         FOnAdvancedCustomDrawItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnAdvancedCustomDrawItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnAdvancedCustomDrawItem() == value) set_OnAdvancedCustomDrawItem(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVAdvancedCustomDrawSubItemEvent get_OnAdvancedCustomDrawSubItem()
      {
         return FOnAdvancedCustomDrawSubItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnAdvancedCustomDrawSubItem(TLVAdvancedCustomDrawSubItemEvent Value)
      {
         FOnAdvancedCustomDrawSubItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVAdvancedCustomDrawSubItemEvent OnAdvancedCustomDrawSubItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnAdvancedCustomDrawSubItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnAdvancedCustomDrawSubItem() == value) set_OnAdvancedCustomDrawSubItem(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVChangeEvent get_OnChange()
      {
         return FOnChange;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnChange(TLVChangeEvent Value)
      {
         FOnChange = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVChangeEvent OnChange
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnChange(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnChange() == value) set_OnChange(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVChangingEvent get_OnChanging()
      {
         return FOnChanging;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnChanging(TLVChangingEvent Value)
      {
         FOnChanging = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVChangingEvent OnChanging
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnChanging(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnChanging() == value) set_OnChanging(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVColumnClickEvent get_OnColumnClick()
      {
         return FOnColumnClick;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnColumnClick(TLVColumnClickEvent Value)
      {
         FOnColumnClick = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVColumnClickEvent OnColumnClick
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnColumnClick(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnColumnClick() == value) set_OnColumnClick(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TNotifyEvent get_OnColumnDragged()
      {
         return FOnColumnDragged;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnColumnDragged(TNotifyEvent Value)
      {
         FOnColumnDragged = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TNotifyEvent OnColumnDragged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnColumnDragged(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnColumnDragged() == value) set_OnColumnDragged(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVColumnRClickEvent get_OnColumnRightClick()
      {
         return FOnColumnRightClick;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnColumnRightClick(TLVColumnRClickEvent Value)
      {
         FOnColumnRightClick = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVColumnRClickEvent OnColumnRightClick
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnColumnRightClick(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnColumnRightClick() == value) set_OnColumnRightClick(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVCompareEvent get_OnCompare()
      {
         return FOnCompare;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnCompare(TLVCompareEvent Value)
      {
         FOnCompare = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVCompareEvent OnCompare
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnCompare(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnCompare() == value) set_OnCompare(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVCustomDrawEvent get_OnCustomDraw()
      {
         return FOnCustomDraw;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnCustomDraw(TLVCustomDrawEvent Value)
      {
         FOnCustomDraw = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVCustomDrawEvent OnCustomDraw
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnCustomDraw(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnCustomDraw() == value) set_OnCustomDraw(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVCustomDrawItemEvent get_OnCustomDrawItem()
      {
         return FOnCustomDrawItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnCustomDrawItem(TLVCustomDrawItemEvent Value)
      {
         FOnCustomDrawItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVCustomDrawItemEvent OnCustomDrawItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnCustomDrawItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnCustomDrawItem() == value) set_OnCustomDrawItem(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVCustomDrawSubItemEvent get_OnCustomDrawSubItem()
      {
         return FOnCustomDrawSubItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnCustomDrawSubItem(TLVCustomDrawSubItemEvent Value)
      {
         FOnCustomDrawSubItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVCustomDrawSubItemEvent OnCustomDrawSubItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnCustomDrawSubItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnCustomDrawSubItem() == value) set_OnCustomDrawSubItem(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVOwnerDataEvent get_OnData()
      {
         return FOnData;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnData(TLVOwnerDataEvent Value)
      {
         FOnData = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVOwnerDataEvent OnData
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnData(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnData() == value) set_OnData(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVOwnerDataFindEvent get_OnDataFind()
      {
         return FOnDataFind;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnDataFind(TLVOwnerDataFindEvent Value)
      {
         FOnDataFind = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVOwnerDataFindEvent OnDataFind
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnDataFind(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnDataFind() == value) set_OnDataFind(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVOwnerDataHintEvent get_OnDataHint()
      {
         return FOnDataHint;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnDataHint(TLVOwnerDataHintEvent Value)
      {
         FOnDataHint = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVOwnerDataHintEvent OnDataHint
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnDataHint(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnDataHint() == value) set_OnDataHint(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVOwnerDataStateChangeEvent get_OnDataStateChange()
      {
         return FOnDataStateChange;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnDataStateChange(TLVOwnerDataStateChangeEvent Value)
      {
         FOnDataStateChange = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVOwnerDataStateChangeEvent OnDataStateChange
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnDataStateChange(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnDataStateChange() == value) set_OnDataStateChange(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVDeletedEvent get_OnDeletion()
      {
         return FOnDeletion;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnDeletion(TLVDeletedEvent Value)
      {
         FOnDeletion = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVDeletedEvent OnDeletion
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnDeletion(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnDeletion() == value) set_OnDeletion(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVDrawItemEvent get_OnDrawItem()
      {
         return FOnDrawItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnDrawItem(TLVDrawItemEvent Value)
      {
         FOnDrawItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVDrawItemEvent OnDrawItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnDrawItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnDrawItem() == value) set_OnDrawItem(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVEditedEvent get_OnEdited()
      {
         return FOnEdited;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnEdited(TLVEditedEvent Value)
      {
         FOnEdited = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVEditedEvent OnEdited
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnEdited(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnEdited() == value) set_OnEdited(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVEditingEvent get_OnEditing()
      {
         return FOnEditing;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnEditing(TLVEditingEvent Value)
      {
         FOnEditing = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVEditingEvent OnEditing
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnEditing(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnEditing() == value) set_OnEditing(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVInfoTipEvent get_OnInfoTip()
      {
         return FOnInfoTip;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnInfoTip(TLVInfoTipEvent Value)
      {
         FOnInfoTip = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVInfoTipEvent OnInfoTip
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnInfoTip(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnInfoTip() == value) set_OnInfoTip(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVDeletedEvent get_OnInsert()
      {
         return FOnInsert;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnInsert(TLVDeletedEvent Value)
      {
         FOnInsert = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVDeletedEvent OnInsert
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnInsert(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnInsert() == value) set_OnInsert(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVNotifyEvent get_OnGetImageIndex()
      {
         return FOnGetImageIndex;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnGetImageIndex(TLVNotifyEvent Value)
      {
         FOnGetImageIndex = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVNotifyEvent OnGetImageIndex
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnGetImageIndex(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnGetImageIndex() == value) set_OnGetImageIndex(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVSubItemImageEvent get_OnGetSubItemImage()
      {
         return FOnGetSubItemImage;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnGetSubItemImage(TLVSubItemImageEvent Value)
      {
         FOnGetSubItemImage = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVSubItemImageEvent OnGetSubItemImage
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnGetSubItemImage(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnGetSubItemImage() == value) set_OnGetSubItemImage(null); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVSelectItemEvent get_OnSelectItem()
      {
         return FOnSelectItem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnSelectItem(TLVSelectItemEvent Value)
      {
         FOnSelectItem = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVSelectItemEvent OnSelectItem
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnSelectItem(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnSelectItem() == value) set_OnSelectItem(null); }
      }

      protected internal bool ShowColumnHeaders
      {
         get { return FShowColumnHeaders; }
         set { SetColumnHeaders(value); }
      }

      protected internal bool ShowWorkAreas
      {
         get { return FShowWorkAreas; }
         [param: In]
         set { SetShowWorkAreas(value); }
      }

      protected internal TCustomImageList SmallImages
      {
         get { return FSmallImages; }
         set { SetSmallImages(value); }
      }

      protected internal TSortType SortType
      {
         get { return FSortType; }
         set { SetSortType(value); }
      }

      protected internal TCustomImageList StateImages
      {
         get { return FStateImages; }
         set { SetStateImages(value); }
      }

      protected internal TViewStyle ViewStyle
      {
         get { return FViewStyle; }
         set { SetViewStyle(value); }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TLVCreateItemClassEvent get_OnCreateItemClass()
      {
         return FOnCreateItemClass;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnCreateItemClass(TLVCreateItemClassEvent Value)
      {
         FOnCreateItemClass = Value;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      protected internal event TLVCreateItemClassEvent OnCreateItemClass
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { set_OnCreateItemClass(value); }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { if (get_OnCreateItemClass() == value) set_OnCreateItemClass(null); }
      }

      /// <summary>
      /// The property setters here run before any handle exists, so RecreateWnd and the native
      /// calls have no window to act on yet. The collections, temporary item, icon options, work
      /// areas and drag image are created. Native-callable instances of EditWndProc and
      /// HeaderWndProc are made for subclassing, and all three change links are routed to
      /// ImageListChange.
      /// </summary>
      public TCustomListView(System.ComponentModel.Component AOwner) : base(AOwner)
      {
         // Clears bit 2 of the control style and sets the bits of 548864.
         ControlStyle = (TControlStyle)(((int)ControlStyle & ~2) | 548864);
         Width = 250;
         Height = 150;
         BorderStyle = TBorderStyle.bsSingle;
         ViewStyle = TViewStyle.vsIcon;
         ParentColor = false;
         TabStop = true;
         HideSelection = true;
         ShowColumnHeaders = true;
         ColumnClick = true;
         FCanvas = new TControlCanvas();
         (FCanvas as TControlCanvas).Control = this;
         FDragIndex = -1;
         FListColumns = new TListColumns(this);
         FListItems = CreateListItems();
         FTempItem = CreateListItem();
         FIconOptions = new TIconOptions(this);
         FWorkAreas = new TWorkAreas(this, TWorkArea.WorkAreaFactory.Prototype);
         FShowWorkAreas = false;
         FUpdatingColumnOrder = false;
         FOwnerDataCount = 0;
         FHoverTime = -1;
         FDragImage = new TDragImageList(32, 32, (TCustomImageList.ImageListFlag)0);
         FLVInstances = new TLVInstances();
         FLVInstances.FEditInstance = Borland.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(EditWndProc));
         FLVInstances.FHeaderInstance = Borland.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(HeaderWndProc));
         FLargeChangeLink = new TChangeLink();
         FLargeChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
         FSmallChangeLink = new TChangeLink();
         FSmallChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
         FStateChangeLink = new TChangeLink();
         FStateChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
         FSaveSelectedIndex = -1;
      }

      /// <summary>
      /// Runs once, guarded by Disposed_. The window is destroyed first, then owned objects and
      /// streams are freed. The header's saved procedure is reinstalled if it is still subclassed,
      /// before the procedure instances are freed.
      /// </summary>
      public override void Dispose()
      {
         if (!Disposed_)
         {
            if (HandleAllocated())
               DestroyWindowHandle();
            FDragImage.Free();
            FListColumns.Free();
            FTempItem.Free();
            FListItems.Free();
            FIconOptions.Free();
            FMemStream.Free();
            FColStream.Free();
            FCheckStream.Free();
            FWorkAreas.Free();
            if (FHeaderHandle != 0u)
               Borland.Vcl.Units.Windows.SetWindowLong(FHeaderHandle, -4, (int)FDefHeaderProc);
            if (FLVInstances != null)
            {
               // Each instance is set to null after being freed, and finalization of the holder is
               // suppressed, so the TLVInstances finalizer cannot free them a second time.
               if (FLVInstances.FEditInstance != null)
               {
                  Borland.Vcl.Units.WinUtils.FreeObjectInstance(FLVInstances.FEditInstance);
                  FLVInstances.FEditInstance = null;
               }
               if (FLVInstances.FHeaderInstance != null)
               {
                  Borland.Vcl.Units.WinUtils.FreeObjectInstance(FLVInstances.FHeaderInstance);
                  FLVInstances.FHeaderInstance = null;
               }
               System.GC.SuppressFinalize(FLVInstances);
               object Instances = FLVInstances;
               Borland.Vcl.Units.SysUtils.FreeAndNil(ref Instances);
               FLVInstances = Instances as TLVInstances;
            }
            FLargeChangeLink.Free();
            FSmallChangeLink.Free();
            FStateChangeLink.Free();
            FCanvas.Free();
            FCanvas = null;
            base.Dispose();
            Disposed_ = true;
         }
      }

      public override void AddItem(System.String Item, System.Object AObject)
      {
         TListItem ListItem = Items.Add();
         ListItem.Caption = Item;
         ListItem.Data = AObject;
      }

      /// <summary>
      /// Uses DefaultListViewSort through CustomSort, and returns false without sorting when there
      /// is no handle.
      /// </summary>
      public bool AlphaSort()
      {
         bool Result;
         if (HandleAllocated())
            Result = CustomSort(null, null);
         else
            Result = false;
         return Result;
      }

      public void Arrange(TListArrangement Code)
      {
         Borland.Vcl.Units.CommCtrl.ListView_Arrange(Handle, (uint)ArrangeCodes.Codes[(int)Code]);
      }

      public override void Clear()
      {
         FListItems.BeginUpdate();
         try
         {
            FListItems.Clear();
         }
         finally
         {
            FListItems.EndUpdate();
         }
      }

      public override void ClearSelection()
      {
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
            Items[I].Selected = false;
      }

      public override void CopySelection(TCustomListControl Destination)
      {
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
         {
            if (Items[I].Selected)
               Destination.AddItem(Items[I].Caption, Items[I].Data);
         }
      }

      public override void DeleteSelected()
      {
         Items.BeginUpdate();
         try
         {
            for (int I = Items.Count - 1; I >= 0; I--)
            {
               if (Items[I].Selected)
                  Delete(Items[I]);
            }
         }
         finally
         {
            Items.EndUpdate();
         }
      }

      /// <summary>
      /// The native search starts after StartIndex, so Inclusive moves the start back by one so
      /// that StartIndex itself is checked. Example: StartIndex 5 with Inclusive searches from 4,
      /// and item 5 comes first. Partial and Wrap add their flags from FindFlags, and the string
      /// copy is freed in the finally block.
      /// </summary>
      public TListItem FindCaption(int StartIndex, System.String Value, bool Partial, bool Inclusive, bool Wrap)
      {
         TListItem Result;
         tagLVFINDINFO FindInfo = new tagLVFINDINFO();
         FindInfo.flags = (uint)(2 | FindFlags.FullString[Partial ? 1 : 0] | FindFlags.Wraps[Wrap ? 1 : 0]);
         FindInfo.psz = Marshal.StringToHGlobalAuto(Value);
         try
         {
            if (Inclusive)
               StartIndex--;
            int Index = Borland.Vcl.Units.CommCtrl.ListView_FindItem(Handle, StartIndex, FindInfo);
            if (Index != -1)
               Result = Items[Index];
            else
               Result = null;
         }
         finally
         {
            Marshal.FreeHGlobal(FindInfo.psz);
         }
         return Result;
      }

      /// <summary>
      /// Managed scan comparing each item's Data with object.Equals. Without Inclusive, StartIndex
      /// itself is skipped. With Wrap, the scan continues from 0 up to just before the original
      /// StartIndex. Example: start 3 without Inclusive checks 4 to the last item, then 0 to 2;
      /// item 3 is never checked.
      /// </summary>
      public TListItem FindData(int StartIndex, System.Object Value, bool Inclusive, bool Wrap)
      {
         TListItem Result = null;
         if (Inclusive)
            StartIndex--;
         int LastIndex = Items.Count - 1;
         for (int I = StartIndex + 1; I <= LastIndex; I++)
         {
            TListItem Item = Items[I];
            if (Item != null && object.Equals(Item.Data, Value))
               return Item;
         }
         if (Wrap)
         {
            if (Inclusive)
               StartIndex++;
            for (int I = 0; I < StartIndex; I++)
            {
               TListItem Item = Items[I];
               if (Item != null && object.Equals(Item.Data, Value))
               {
                  Result = Item;
                  break;
               }
            }
         }
         return Result;
      }

      public override int GetCount()
      {
         return Items.Count;
      }

      /// <summary>
      /// Translates the native hit-test flags into THitTests. Bit 8 counts as above only for a
      /// negative Y. When bits 2, 4 and 8 are all set, the result is htOnItem instead of the three
      /// separate parts.
      /// </summary>
      public THitTests GetHitTestInfoAt(int X, int Y)
      {
         THitTests Result = (THitTests)0;
         tagLVHITTESTINFO HitInfo = new tagLVHITTESTINFO();
         HitInfo.pt.X = X;
         HitInfo.pt.Y = Y;
         Borland.Vcl.Units.CommCtrl.ListView_HitTest(Handle, ref HitInfo);
         if ((HitInfo.flags & 8u) != 0u && Y < 0)
            Result |= THitTests.htAbove;
         if ((HitInfo.flags & 16u) != 0u)
            Result |= THitTests.htBelow;
         if ((HitInfo.flags & 1u) != 0u)
            Result |= THitTests.htNowhere;
         if ((HitInfo.flags & 14u) == 14u)
            Result |= THitTests.htOnItem;
         else
         {
            if ((HitInfo.flags & 2u) != 0u)
               Result |= THitTests.htOnIcon;
            if ((HitInfo.flags & 4u) != 0u)
               Result |= THitTests.htOnLabel;
            if ((HitInfo.flags & 8u) != 0u)
               Result |= THitTests.htOnStateIcon;
         }
         if ((HitInfo.flags & 64u) != 0u)
            Result |= THitTests.htToLeft;
         if ((HitInfo.flags & 32u) != 0u)
            Result |= THitTests.htToRight;
         return Result;
      }

      /// <summary>
      /// Returns null without a handle, and when the native hit-test finds no item at the client
      /// point.
      /// </summary>
      public TListItem GetItemAt(int X, int Y)
      {
         TListItem Result = null;
         tagLVHITTESTINFO HitInfo = new tagLVHITTESTINFO();
         if (HandleAllocated())
         {
            HitInfo.pt = Borland.Vcl.Units.Types.Point(X, Y);
            int Index = Borland.Vcl.Units.CommCtrl.ListView_HitTest(Handle, ref HitInfo);
            if (Index != -1)
               Result = Items[Index];
         }
         return Result;
      }

      /// <summary>
      /// The search starts from index -1, covering all items, with flag 64 (the bit FindFromFlags
      /// reads as ifNearest) and the direction's key from SearchDirections.
      /// </summary>
      public TListItem GetNearestItem(TPoint Point, TSearchDirection Direction)
      {
         TListItem Result;
         tagLVFINDINFO FindInfo = new tagLVFINDINFO();
         FindInfo.flags = 64u;
         FindInfo.pt = Point;
         FindInfo.vkDirection = (uint)SearchDirections.Directions[(int)Direction];
         int Index = Borland.Vcl.Units.CommCtrl.ListView_FindItem(Handle, -1, FindInfo);
         if (Index != -1)
            Result = Items[Index];
         else
            Result = null;
         return Result;
      }

      /// <summary>
      /// Combines one direction flag with the state flags and asks the native control for the next
      /// matching item after StartItem, or from the start when StartItem is null. Example:
      /// StartItem at index 3, sdBelow and isSelected give flags 512 | 2 = 514. Without a handle,
      /// the result is null.
      /// </summary>
      public TListItem GetNextItem(TListItem StartItem, TSearchDirection Direction, TItemStates States)
      {
         TListItem Result = null;
         if (HandleAllocated())
         {
            int Flags = 0;
            switch (Direction)
            {
               case TSearchDirection.sdAbove:
                  Flags = 256;
                  break;
               case TSearchDirection.sdBelow:
                  Flags = 512;
                  break;
               case TSearchDirection.sdLeft:
                  Flags = 1024;
                  break;
               case TSearchDirection.sdRight:
                  Flags = 2048;
                  break;
               case TSearchDirection.sdAll:
                  Flags = 0;
                  break;
            }
            int Index;
            if (StartItem != null)
               Index = StartItem.Index;
            else
               Index = -1;
            if ((States & TItemStates.isCut) != 0)
               Flags |= 4;
            if ((States & TItemStates.isDropHilited) != 0)
               Flags |= 8;
            if ((States & TItemStates.isFocused) != 0)
               Flags |= 1;
            if ((States & TItemStates.isSelected) != 0)
               Flags |= 2;
            Index = Borland.Vcl.Units.CommCtrl.ListView_GetNextItem(Handle, Index, (uint)Flags);
            if (Index != -1)
               Result = Items[Index];
         }
         return Result;
      }

      public System.String GetSearchString()
      {
         string Result = "";
         string SearchString = null;
         // Returns an empty string rather than null when there is no handle or no incremental
         // search string is available.
         if (HandleAllocated() && Borland.Vcl.Units.CommCtrl.ListView_GetISearchString(Handle, ref SearchString) != (Borland.Delphi.LongBool)0)
            Result = SearchString;
         return Result;
      }

      public bool IsEditing()
      {
         // Editing means an edit control exists and is visible.
         uint EditControl = Borland.Vcl.Units.CommCtrl.ListView_GetEditControl(Handle);
         return !(EditControl == 0u || Borland.Vcl.Units.Windows.IsWindowVisible(EditControl) == (Borland.Delphi.LongBool)0);
      }

      public override void SelectAll()
      {
         int LastIndex = Items.Count - 1;
         for (int I = 0; I <= LastIndex; I++)
            Items[I].Selected = true;
      }

      public void Scroll(int DX, int DY)
      {
         Borland.Vcl.Units.CommCtrl.ListView_Scroll(Handle, DX, DY);
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TCanvas Canvas
      {
         get { return FCanvas; }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool Checkboxes
      {
         get { return FCheckboxes; }
         set { SetCheckboxes(value); }
      }

      [System.Runtime.CompilerServices.IndexerName("Column")]
      [System.ComponentModel.BrowsableAttribute(false)]
      public TListColumn this[int Index]
      {
         get { return GetColumnFromIndex(Index); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TListItem DropTarget
      {
         get { return GetDropTarget(); }
         set { SetDropTarget(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool FlatScrollBars
      {
         get { return FFlatScrollBars; }
         set { SetFlatScrollBars(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool FullDrag
      {
         get { return FFullDrag; }
         set { SetFullDrag(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool GridLines
      {
         get { return FGridLines; }
         set { SetGridLines(value); }
      }

      /// <summary>
      /// A drag image is offered only when exactly one item is selected.
      /// </summary>
      public override TDragImageList GetDragImages()
      {
         TDragImageList Result;
         if (SelCount == 1)
            Result = FDragImage;
         else
            Result = null;
         return Result;
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool HotTrack
      {
         get { return FHotTrack; }
         set { SetHotTrack(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TListHotTrackStyles HotTrackStyles
      {
         get { return FHotTrackStyles; }
         set { SetHotTrackStyles(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TListItem ItemFocused
      {
         get { return GetFocused(); }
         set { SetFocused(value); }
      }

      public TListItems Items
      {
         get { return FListItems; }
         set { SetItems(value); }
      }

      public bool stored_Items()
      {
         return AreItemsStored();
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public bool RowSelect
      {
         get { return FRowSelect; }
         set { SetRowSelect(value); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public int SelCount
      {
         get { return GetSelCount(); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TListItem Selected
      {
         get { return GetSelected(); }
         set { SetSelected(value); }
      }

      /// <summary>
      /// A GCHandle keeps the SortInfo alive and passes it to the native sort as an integer lParam,
      /// which CustomListViewSort turns back into the object. The handle is freed in the finally
      /// block even if a comparison throws. A null SortProc means DefaultListViewSort. Returns
      /// false without a handle, otherwise whether the native sort reported success.
      /// </summary>
      public bool CustomSort(TLVCompareProc SortProc, [Borland.Delphi.System.Variant()] System.Object Data)
      {
         bool Result = false;
         if (HandleAllocated())
         {
            SortInfo Info = new SortInfo();
            if (SortProc == null)
               Info.SortProc = new TLVCompareProc(DefaultListViewSort);
            else
               Info.SortProc = SortProc;
            Info.Data = Data;
            int InfoHandle = (int)(System.IntPtr)GCHandle.Alloc(Info);
            try
            {
               Result = (int)Borland.Vcl.Units.CommCtrl.ListView_SortItems(Handle, new PFNLVCOMPARE(CustomListViewSort), InfoHandle) != 0;
            }
            finally
            {
               GCHandle Allocated = (GCHandle)(System.IntPtr)InfoHandle;
               Allocated.Free();
            }
         }
         return Result;
      }

      public int StringWidth(System.String S)
      {
         return Borland.Vcl.Units.CommCtrl.ListView_GetStringWidth(Handle, S);
      }

      public void UpdateItems(int FirstIndex, int LastIndex)
      {
         Borland.Vcl.Units.CommCtrl.ListView_RedrawItems(Handle, FirstIndex, LastIndex);
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TListItem TopItem
      {
         get { return GetTopItem(); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TPoint ViewOrigin
      {
         get { return GetViewOrigin(); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public int VisibleRowCount
      {
         get { return GetVisibleRowCount(); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TRect BoundingRect
      {
         get { return GetBoundingRect(); }
      }

      [System.ComponentModel.BrowsableAttribute(false)]
      public TWorkAreas WorkAreas
      {
         get { return FWorkAreas; }
      }

      /// <summary>
      /// The column stream starts with a value marker that ReadValue consumes before ReadCollection
      /// fills the cleared Columns. The stream reference is then dropped, so it is read only once.
      /// </summary>
      private static void RestoreColumnsFromStream([In]TCustomListView Self)
      {
         if (Self.FColStream != null)
         {
            Self.Columns.Clear();
            TReader WR = new TReader(Self.FColStream, 1024);
            try
            {
               WR.ReadValue();
               WR.ReadCollection(Self.Columns);
            }
            finally
            {
               WR.Free();
            }
            Self.FColStream = null;
         }
      }

      /// <summary>
      /// Reads the header's display order as an array of column tags and gives each column the
      /// position its tag holds. Example: order [2, 0, 1] makes the tag-2 column index 0, the tag-0
      /// column index 1 and the tag-1 column index 2. OnColumnDragged fires afterwards, and the
      /// reorder flag is cleared in finally.
      /// </summary>
      private static void UpdateColumnOrder([In]TCustomListView Self)
      {
         int[] Tags = new int[Math.Max(Self.Columns.Count, 0)];
         Borland.Vcl.Units.CommCtrl.ListView_GetColumnOrderArray(Self.Handle, Self.Columns.Count, ref Tags);
         Self.FListColumns.BeginUpdate();
         try
         {
            int LastIndex = Self.FListColumns.Count - 1;
            for (int Index = 0; Index <= LastIndex; Index++)
               Self.GetColumnFromTag(Tags[Index]).Index = Index;
            if (Self.FOnColumnDragged != null)
               Self.FOnColumnDragged(Self);
         }
         finally
         {
            Self.FListColumns.EndUpdate();
            Self.FUpdatingColumnOrder = false;
         }
      }

      /// <summary>
      /// Maps the native item mask to requests: bit 1 text, 2 image, 4 param, 8 state, 16 indent.
      /// GetItem uses these same bits when it copies fields.
      /// </summary>
      private static TItemRequest RequestFromMask(int Mask)
      {
         TItemRequest Result = (TItemRequest)0;
         if ((Mask & 1) != 0)
            Result |= TItemRequest.irText;
         if ((Mask & 2) != 0)
            Result |= TItemRequest.irImage;
         if ((Mask & 4) != 0)
            Result |= TItemRequest.irParam;
         if ((Mask & 8) != 0)
            Result |= TItemRequest.irState;
         if ((Mask & 16) != 0)
            Result |= TItemRequest.irIndent;
         return Result;
      }

      /// <summary>
      /// When several flags are set, the first match wins, in the order data, partial string, exact
      /// string, nearest. No matching flag gives ifData.
      /// </summary>
      private static TItemFind FindFromFlags(int Flags)
      {
         TItemFind Result;
         if ((Flags & 1) != 0)
            Result = TItemFind.ifData;
         else if ((Flags & 8) != 0)
            Result = TItemFind.ifPartialString;
         else if ((Flags & 2) != 0)
            Result = TItemFind.ifExactString;
         else if ((Flags & 64) != 0)
            Result = TItemFind.ifNearest;
         else
            Result = TItemFind.ifData;
         return Result;
      }

      /// <summary>
      /// Maps native item state bits to TItemStates: 32 activating, 4 cut, 8 drop-highlighted, 1
      /// focused, 2 selected. GetNextItem uses the same bits when it builds search flags.
      /// </summary>
      private static TItemStates StatesFromItemState(int State)
      {
         TItemStates Result = (TItemStates)0;
         if ((State & 32) != 0)
            Result |= TItemStates.isActivating;
         if ((State & 4) != 0)
            Result |= TItemStates.isCut;
         if ((State & 8) != 0)
            Result |= TItemStates.isDropHilited;
         if ((State & 1) != 0)
            Result |= TItemStates.isFocused;
         if ((State & 2) != 0)
            Result |= TItemStates.isSelected;
         return Result;
      }

      /// <summary>
      /// Class factory whose shared Prototype is created in the static constructor. Its parent is
      /// the multi-select list control's prototype, and it creates TCustomListView instances for an
      /// owner.
      /// </summary>
      [System.Runtime.InteropServices.ComVisibleAttribute(false)]
      [System.CLSCompliantAttribute(false)]
      public class ClassFactory : TCustomMultiSelectListControl.MultiSelectListControlFactory
      {
         public static new ClassFactory Prototype;

         public ClassFactory()
         {
            FInstanceTypeHandle = typeof(TCustomListView).TypeHandle;
            FClassParent = TCustomMultiSelectListControl.MultiSelectListControlFactory.Prototype;
         }

         static ClassFactory()
         {
            Prototype = new TCustomListView.ClassFactory();
         }

         public override object CreateInstance(System.ComponentModel.Component AOwner)
         {
            object Result = new TCustomListView(AOwner);
            return Result;
         }
      }
   }

   // The window procedures of a list view's in-place editor and header; freed with the holder if the list view did not.
   internal class TLVInstances
   {
      internal TFNWndProc FEditInstance;
      internal TFNWndProc FHeaderInstance;

      /// <summary>
      /// Frees only instances that Dispose has not already freed and set to null. Dispose also
      /// suppresses this finalizer when it releases them itself.
      /// </summary>
      ~TLVInstances()
      {
         if (FEditInstance != null)
            Borland.Vcl.Units.WinUtils.FreeObjectInstance(FEditInstance);
         if (FHeaderInstance != null)
            Borland.Vcl.Units.WinUtils.FreeObjectInstance(FHeaderInstance);
      }
   }

   // The comparison TCustomListView.CustomSort hands to the list view through a GC handle, with its data.
   internal class SortInfo
   {
      public TLVCompareProc SortProc;
      public object Data;
   }

   // The window styles TCustomListView.CreateParams picks by its properties.
   internal static class WindowStyleMaps
   {
      internal static readonly uint[] ViewStyles = { 0x0, 0x2, 0x3, 0x1 };   // LVS_ICON, LVS_SMALLICON, LVS_LIST, LVS_REPORT
      internal static readonly uint[] BorderStyles = { 0, 0x800000 };        // WS_BORDER
      internal static readonly uint[] Arrangements = { 0x0, 0x800 };        // LVS_ALIGNTOP, LVS_ALIGNLEFT
      internal static readonly uint[] EditStyles = { 0x200, 0 };             // LVS_EDITLABELS unless read-only
      internal static readonly uint[] MultiSelections = { 0x4, 0 };          // LVS_SINGLESEL
      internal static readonly uint[] HideSelections = { 0x8, 0 };           // LVS_SHOWSELALWAYS
      internal static readonly uint[] AutoArrange = { 0, 0x100 };            // LVS_AUTOARRANGE
      internal static readonly uint[] WrapText = { 0x80, 0 };                // LVS_NOLABELWRAP
      internal static readonly uint[] ShowColumns = { 0x4000, 0 };           // LVS_NOCOLUMNHEADER
      internal static readonly uint[] ColumnClicks = { 0x8000, 0 };          // LVS_NOSORTHEADER
   }

   // The view styles TCustomListView.SetViewStyle puts in the window style, by TViewStyle.
   internal static class ViewStyleMaps
   {
      internal static readonly int[] ViewStyles = { 0x0, 0x2, 0x3, 0x1 };    // LVS_ICON, LVS_SMALLICON, LVS_LIST, LVS_REPORT
   }

   // A column's LVCFMT_ alignment, by right-to-left reading and TAlignment.
   internal static class AlignmentFlags
   {
      /// <summary>
      /// Indexed as [right-to-left ? 1 : 0, alignment]. The second row swaps the first two entries,
      /// so a left-aligned column is right-aligned under right-to-left reading, while centre stays
      /// the same.
      /// </summary>
      internal static readonly int[,] IAlignment = { { 0, 1, 2 }, { 1, 0, 2 } }; // LVCFMT_LEFT, LVCFMT_RIGHT, LVCFMT_CENTER
   }

   // The LVA_ codes of TCustomListView.Arrange, by TListArrangement.
   internal static class ArrangeCodes
   {
      // LVA_ALIGNBOTTOM, LVA_ALIGNLEFT, LVA_ALIGNRIGHT, LVA_ALIGNTOP, LVA_DEFAULT, LVA_SNAPTOGRID
      internal static readonly int[] Codes = { 4, 1, 3, 2, 0, 5 };
   }

   // The LVFI_ flags of TCustomListView.FindCaption.
   internal static class FindFlags
   {
      internal static readonly int[] FullString = { 0, 0x8 };                // LVFI_PARTIAL
      internal static readonly int[] Wraps = { 0, 0x20 };                    // LVFI_WRAP
   }

   // The virtual key TCustomListView.GetNearestItem searches toward, by TSearchDirection.
   internal static class SearchDirections
   {
      /// <summary>
      /// Indexed by TSearchDirection. The last entry, 0, is used for searching in all directions.
      /// </summary>
      internal static readonly int[] Directions = { 0x25, 0x27, 0x26, 0x28, 0 }; // VK_LEFT, VK_RIGHT, VK_UP, VK_DOWN, all
   }
}
