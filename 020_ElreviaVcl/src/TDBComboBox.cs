/*
 * Binds a combo box to one dataset field through the TFieldDataLink held in FDataLink. Field data
 * flows in when the link raises OnDataChange, which runs DataChange, which calls SetComboText; it
 * flows back out when the link raises OnUpdateData, which runs UpdateData and writes GetComboText
 * into the field. User input (Change, Click, KeyDown, KeyPress, ComboWndProc, WndProc) first asks
 * the link to Edit and is blocked or undone when that fails, and CMExit calls UpdateRecord so
 * leaving the control commits the text. WMPaint draws the field's text through the helper window
 * FPaintControl when asked for a paint copy. The constructor wires the link callbacks, and Destroy
 * frees both helpers.
 */
using System;
using Elrevia.Vcl;
using System.ComponentModel;
using Elrevia.Vcl.Design;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Implements IDataControl by handing out FDataLink, the single link created in the
    /// constructor.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DBCtrls")]
    public class TDBComboBox : Elrevia.Vcl.TCustomComboBox, IDataControl
    {
        /// <summary>
        /// Created and wired in the constructor and set to null by FreeAndNil in Destroy.
        /// Notification, SetStyle, ExecuteAction and UpdateAction check it for null before use. The
        /// ReadOnly flag, the Editing state and the bound Field all live here, not in the control.
        /// </summary>
        internal Elrevia.Vcl.TFieldDataLink FDataLink;
        /// <summary>
        /// Second window of class "COMBOBOX", used only by WMPaint while csPaintCopy is set.
        /// WndProc destroys its handle on the messages listed there, and Destroy frees it.
        /// </summary>
        internal Elrevia.Vcl.TPaintControl FPaintControl;
        /// <summary>
        /// Link callback, also called from Loaded, SetItems and WndProc. A non-simple combo whose
        /// list is open is left alone, so an open selection is not overwritten. With a field, its
        /// Text is shown. Without one, the component Name is shown at design time and an empty
        /// string at run time.
        /// </summary>
        internal void DataChange(object Sender)
        {
            if (Style == Elrevia.Vcl.TComboBoxStyle.csSimple || !DroppedDown)
                if ((FDataLink.Field != null))
                    SetComboText(FDataLink.Field.Text);
                else if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) != 0)
                    SetComboText(Name);
                else
                    SetComboText("");
        }
        
        /// <summary>
        /// Runs when the link reports a change in its editing state, so the edit portion's
        /// read-only flag follows FDataLink.Editing.
        /// </summary>
        internal void EditingChange(object Sender)
        {
            SetEditReadOnly();
        }
        
        /// <summary>
        /// csSimple and csDropDown return the typed Text. Every other style returns the selected
        /// item's string, or "" when ItemIndex is negative. For example, with Items {"A","B"} and
        /// ItemIndex 1 the result is "B". UpdateData stores exactly this value in the field.
        /// </summary>
        internal string GetComboText()
        {
            string result;
            int Index;
            switch (Style)
            {
                case Elrevia.Vcl.TComboBoxStyle.csSimple: case Elrevia.Vcl.TComboBoxStyle.csDropDown: 
                    result = Text;
                    break;
                default: 
                    Index = ItemIndex;
                    if (Index < 0) 
                        result = "";
                    else
                        result = Items[Index];
                    break;
            }
            return result;
        }
        
        internal string GetDataField()
        {
            return FDataLink.FieldName;
        }
        
        internal Elrevia.Vcl.TDataSource GetDataSource()
        {
            return FDataLink.DataSource;
        }
        
        internal Elrevia.Vcl.TField GetField()
        {
            return FDataLink.Field;
        }
        
        /// <summary>
        /// ReadOnly is kept on the data link, so the control's property and the link always agree.
        /// </summary>
        internal bool GetReadOnly()
        {
            return FDataLink.ReadOnly;
        }
        
        /// <summary>
        /// Returns at once when Value already equals GetComboText, so no redraw or selection change
        /// happens. Every style except csDropDown first tries to select a matching item, with ""
        /// mapping to index -1. A match ends the method. With no match, csSimple falls through and
        /// sets Text, so it can show text that is not in the list, while list-only styles stay at
        /// index -1 and show blank. Example: Items {"A","B"}, style csDropDownList, Value "C" gives
        /// IndexOf -1, so nothing is selected and Text is not touched.
        /// </summary>
        internal void SetComboText(
    string Value)
        {
            if (Value != GetComboText())
            {
                if (Style != Elrevia.Vcl.TComboBoxStyle.csDropDown)
                {
                    bool TransferText = false;
                    // Redraw is suspended only for list styles with a live window, and
                    // TransferText records that, so the finally block resumes only what was
                    // suspended.
                    if (Style != Elrevia.Vcl.TComboBoxStyle.csSimple && HandleAllocated())
                    {
                        TransferText = true;
                        Elrevia.Vcl.Units.Windows.SendMessage(Handle, Elrevia.Vcl.Units.Windows.WM_SETREDRAW, 0, 0);
                    }
                    int I;
                    try
                    {
                        // An empty value clears the selection explicitly instead of searching
                        // Items for an empty string.
                        if (Value == "")
                            I = -1;
                        else
                            I = Items.IndexOf(Value);
                        ItemIndex = I;
                    }
                    finally
                    {
                        // Runs even if setting ItemIndex throws, so the window is never left with
                        // redraw turned off. Invalidate then repaints the new selection.
                        if (TransferText)
                        {
                            Elrevia.Vcl.Units.Windows.SendMessage(Handle, Elrevia.Vcl.Units.Windows.WM_SETREDRAW, 1, 0);
                            Invalidate();
                        }
                    }
                    if (I >= 0)
                        return;
                }
                // Reached for csDropDown, which never searches Items, and for csSimple when no
                // item matched.
                if (Style == Elrevia.Vcl.TComboBoxStyle.csSimple || Style == Elrevia.Vcl.TComboBoxStyle.csDropDown)
                    Text = Value;
            }
        }
        
        internal void SetDataField(string Value)
        {
            FDataLink.FieldName = Value;
        }
        
        /// <summary>
        /// Assigns the source unless the link's source is fixed while the component is loading.
        /// FreeNotification makes the source report its removal, which Notification handles by
        /// clearing DataSource.
        /// </summary>
        internal void SetDataSource(Elrevia.Vcl.TDataSource Value)
        {
            if (!FDataLink.DataSourceFixed || (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                FDataLink.DataSource = Value;
            if (Value != null)
                Value.FreeNotification(this);
        }
        
        /// <summary>
        /// Only csSimple and csDropDown have an edit portion, and only a window that exists can
        /// take the message. The edit is read-only whenever the link is not editing. CreateWnd and
        /// EditingChange call this method again, so the flag survives window recreation and follows
        /// edit-state changes.
        /// </summary>
        internal void SetEditReadOnly()
        {
            switch (Style)
            {
                case Elrevia.Vcl.TComboBoxStyle.csSimple: case Elrevia.Vcl.TComboBoxStyle.csDropDown: 
                    if (HandleAllocated())
                        Elrevia.Vcl.Units.Windows.SendMessage(EditHandle, Elrevia.Vcl.Units.Windows.EM_SETREADONLY, FDataLink.Editing ? 0 : 1, 0);
                    break;
            }
        }
        
        internal void SetReadOnly(
    bool Value)
        {
            FDataLink.ReadOnly = Value;
        }
        
        /// <summary>
        /// Link callback that copies the displayed text into the field. It relies on
        /// FDataLink.Field being assigned whenever the link invokes it.
        /// </summary>
        internal void UpdateData(object Sender)
        {
            FDataLink.Field.Text = GetComboText();
        }

        /// <summary>
        /// After the base enter handling, the edit portion's read-only flag is cleared when the
        /// system locale is FarEast and the link can modify the field, instead of waiting for Edit
        /// to start.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45082)]
        public virtual void CMEnter(ref Elrevia.Vcl.TWMNoParams Message)
        {
            base.CMEnter(ref Message);
            if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && FDataLink.CanModify)
                Elrevia.Vcl.Units.Windows.SendMessage(EditHandle, Elrevia.Vcl.Units.Windows.EM_SETREADONLY, 0, 0);
        }

        /// <summary>
        /// UpdateRecord runs before the base exit handling, so the text is committed while focus is
        /// still here. If it throws, the exception (unwrapped from RuntimeWrappedException when a
        /// non-Exception object was thrown) is stored in ExceptObject. The text is then selected
        /// and focus is taken back before the rethrow, so base.CMExit never runs and the user stays
        /// in the control to correct the value.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45083)]
        public virtual void CMExit(ref Elrevia.Vcl.TWMNoParams Message)
        {
            try
            {
                FDataLink.UpdateRecord();
            }
            catch (Exception e) /* object */
            {
                object E = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                Elrevia.Delphi.Units.System.ExceptObject = E;
                this.SelectAll();
                this.SetFocus();
                throw ;
            }
            base.CMExit(ref Message);
        }

        /// <summary>
        /// csPaintCopy (possible because the constructor sets csReplicatable) asks for the field's
        /// current text to be drawn into Message.DC. That drawing is done by FPaintControl, not by
        /// this window, so this control's own contents are left unchanged. Otherwise normal
        /// painting applies.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(15)]
        public virtual void WMPaint(ref Elrevia.Vcl.TWMPaint Message)
        {
            if ((ControlState & Elrevia.Vcl.TControlState.csPaintCopy) != 0)
            {
                uint Parent;
                string S;
                if (FDataLink.Field != null)
                    S = FDataLink.Field.Text;
                else
                    S = "";
                switch (Style)
                {
                    // The text is pushed into FPaintControl and painted, then its child window is
                    // painted at the same device context, offset to where that child sits inside
                    // FPaintControl.
                    case Elrevia.Vcl.TComboBoxStyle.csDropDown: 
                        Elrevia.Vcl.Units.Messages.SendTextMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.WM_SETTEXT, 0, S);
                        Elrevia.Vcl.Units.Windows.SendMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.WM_PAINT, (int)Message.DC, 0);
                        Parent = Elrevia.Vcl.Units.Windows.GetWindow(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.GW_CHILD);
                        if (Parent != 0)
                        {
                            // Example: the child's client rect (0,0)-(100,20) maps to
                            // (3,3)-(103,23) in FPaintControl's coordinates. The window origin
                            // becomes P minus (3,3) and the clip becomes 0,0,100,20, so the child
                            // draws in the 100 by 20 area starting 3 pixels in.
                            Elrevia.Vcl.TRect R; Elrevia.Vcl.Units.Windows.GetClientRect(Parent, out R);
                        uint hwnd = Parent;
                        uint hWndTo = FPaintControl.Handle;
                            // Both corners are packed into one array so a single MapWindowPoints
                            // call converts the whole rectangle.
                            Elrevia.Vcl.TPoint[] poins = new Elrevia.Vcl.TPoint[2];
                            poins[0] = R.TopLeft;
                            poins[1] = R.BottomRight;
                        Elrevia.Vcl.Units.Windows.MapWindowPoints(hwnd,hWndTo,poins,2);
                            R.Left = poins[0].X;
                            R.Top = poins[0].Y;
                            R.Right = poins[1].X;
                            R.Bottom = poins[1].Y;
                        Elrevia.Vcl.TPoint P; Elrevia.Vcl.Units.Windows.GetWindowOrgEx(Message.DC, out P);
                            Elrevia.Vcl.Units.Windows.SetWindowOrgEx(Message.DC, P.X - R.Left, P.Y - R.Top, IntPtr.Zero);
                            Elrevia.Vcl.Units.Windows.IntersectClipRect(Message.DC, 0, 0, R.Right - R.Left, R.Bottom - R.Top);
                            Elrevia.Vcl.Units.Windows.SendMessage(Parent, Elrevia.Vcl.Units.Windows.WM_PAINT, (int)Message.DC, 0);
                        }
                        break;
                    // Every other style, csSimple included, is drawn as a combo list. It is
                    // cleared and then holds only the field text, selected at index 0, when that
                    // text exists in Items. Text that is not in Items paints as an empty
                    // selection.
                    default: 
                        Elrevia.Vcl.Units.Windows.SendMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.CB_RESETCONTENT, 0, 0);
                        if (Items.IndexOf(S) != -1)
                        {
                            Elrevia.Vcl.Units.Messages.SendTextMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.CB_ADDSTRING, 0, S);
                            Elrevia.Vcl.Units.Windows.SendMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.CB_SETCURSEL, 0, 0);
                        }
                        Elrevia.Vcl.Units.Windows.SendMessage(FPaintControl.Handle, Elrevia.Vcl.Units.Windows.WM_PAINT, (int)Message.DC, 0);
                        break;
                }
            }
            else
                base.WMPaint(ref Message);
            
        }
        
        /// <summary>
        /// The explicit IDataControl implementation below forwards to this method, so both routes
        /// return the same FDataLink.
        /// </summary>
        protected internal Elrevia.Vcl.TDataLink GetDataLink() { return FDataLink; }
        Elrevia.Vcl.TDataLink IDataControl.GetDataLink()
        {
            return this.GetDataLink();
        }
        
        /// <summary>
        /// Edit is requested before the base Change, so OnChange handlers see the dataset already
        /// in edit state. Modified afterwards marks the link as changed, which lets UpdateRecord
        /// write the value back.
        /// </summary>
        protected internal override void Change() 
        {
            FDataLink.Edit();
            base.Change();
            FDataLink.Modified();
        }
        
        /// <summary>
        /// Same order as Change: enter editing, run the base click handling, then flag the link as
        /// modified.
        /// </summary>
        protected internal override void Click() 
        {
            FDataLink.Edit();
            base.Click();
            FDataLink.Modified();
        }
        
        /// <summary>
        /// At run time, a left click on a csSimple combo's child window other than the edit (its
        /// list) is swallowed when Edit fails, so the selection cannot change when the record
        /// cannot be edited. At design time every message passes to the base.
        /// </summary>
        protected internal override void ComboWndProc(
    ref Elrevia.Vcl.TMessage Message, uint ComboWnd, IntPtr ComboProc)
        {
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0)
            {
                switch (Message.Msg)
                {
                    case Elrevia.Vcl.Units.Windows.WM_LBUTTONDOWN: 
                        if (Style == Elrevia.Vcl.TComboBoxStyle.csSimple && ComboWnd != EditHandle && !FDataLink.Edit())
                            return ;
                        break;
                }
            }
            base.ComboWndProc(ref Message, ComboWnd, ComboProc);
        }
        
        /// <summary>
        /// SetEditReadOnly does nothing without a handle, so the flag is applied again here once
        /// the new window exists.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            SetEditReadOnly();
        }
        
        protected internal override void DropDown()
        {
            base.DropDown();
        }
        
        /// <summary>
        /// After the base handling, backspace and key codes from VK_SPACE up to 255 request
        /// editing. If Edit is refused, VK_UP and VK_DOWN are zeroed so they cannot move the
        /// selection. Any other key in that range keeps its code.
        /// </summary>
        protected internal override void KeyDown(
    ref ushort Key, Elrevia.Vcl.TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            if (Key == Elrevia.Vcl.Units.Windows.VK_BACK || Key >= Elrevia.Vcl.Units.Windows.VK_SPACE && Key < 256)
            {
                if (!FDataLink.Edit())
                {
                    switch (Key)
                    {
                        case Elrevia.Vcl.Units.Windows.VK_UP: case Elrevia.Vcl.Units.Windows.VK_DOWN: 
                            Key = 0;
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// A character at or above VK_SPACE that the field rejects through IsValidChar beeps and
        /// becomes '\0'. Example: typing 'x' into a field that refuses it gives '\0', which the
        /// default branch ignores because it is below VK_SPACE, so no Edit is started. Backspace
        /// and the two other listed control characters request editing. The escape character makes
        /// the link Reset and then selects all the text.
        /// </summary>
        protected internal override void KeyPress(
    ref char Key) 
        {
            base.KeyPress(ref Key);
            if (Key >= Elrevia.Vcl.Units.Windows.VK_SPACE && FDataLink.Field != null && !FDataLink.Field.IsValidChar(Key))
            {
                Elrevia.Vcl.Units.Windows.MessageBeep(0);
                Key = '\0';
            }
            switch (Key)
            {
                case '\b': case '\x16': case '\x18': 
                    FDataLink.Edit();
                    break;

                case '\x1B':
                    FDataLink.Reset();
                    this.SelectAll();
                    break;

                default: 
                    if (Key >= Elrevia.Vcl.Units.Windows.VK_SPACE)
                        FDataLink.Edit();
                    break;
            }
        }
        
        /// <summary>
        /// At design time the control refreshes right after streaming, so it shows the field text
        /// or its Name straight away.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) != 0)
                DataChange(this);
        }
        
        /// <summary>
        /// When the assigned source is being removed, DataSource is cleared through its setter. The
        /// FDataLink null check comes first because the DataSource getter reads the link.
        /// </summary>
        protected internal override void Notification(
    System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) 
        {
            base.Notification(AComponent, Operation);
            if (Operation == Elrevia.Vcl.TOperation.opRemove && FDataLink != null && AComponent == DataSource)
                DataSource = null;
        }
        
    /// <summary>
    /// A new item list can change which item, if any, matches the field text, so the display is
    /// rebuilt with DataChange after the base setter.
    /// </summary>
    protected internal override void SetItems(Elrevia.Vcl.TStrings Value)
        {
            base.SetItems(Value);
            DataChange(this);
        }
        
    /// <summary>
    /// csSimple is rejected with a database error from the SNotReplicatable resource string while
    /// the link's data source is fixed. The error is reported before the base setter runs.
    /// </summary>
    protected internal override void SetStyle(Elrevia.Vcl.TComboBoxStyle Value)
        {
            if (Value == Elrevia.Vcl.TComboBoxStyle.csSimple && FDataLink != null && FDataLink.DataSourceFixed)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.VDBConsts), "Elrevia.Vcl.VDBConsts:SNotReplicatable"), null);
            base.SetStyle(Value);
        }
        
        /// <summary>
        /// Run-time only. Three listed messages discard FPaintControl's handle. A CBN_SELCHANGE
        /// notification is swallowed when Edit fails, and for list styles a posted CB_SHOWDROPDOWN
        /// with 0 closes the list. That posted message comes back through the CB_SHOWDROPDOWN
        /// branch below. Opening the list (WParam not 0) requests editing. Closing it while not
        /// editing calls DataChange to re-sync the display with the field.
        /// </summary>
        protected internal override void WndProc(
    ref Elrevia.Vcl.TMessage Message) 
        {
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0)
                switch (Message.Msg)
                {
                    case Elrevia.Vcl.Units.Windows.WM_CREATE: case Elrevia.Vcl.Units.Windows.WM_WINDOWPOSCHANGED: case 45070:
                        FPaintControl.DestroyHandle();
                        break;

                    case Elrevia.Vcl.Units.Windows.WM_COMMAND:
                        // Wraps the raw message so the notification code from WParam can be read
                        // as NotifyCode.
                        Elrevia.Vcl.TWMCommand Command = new Elrevia.Vcl.TWMCommand(Message);
                        if (Command.NotifyCode == Elrevia.Vcl.Units.Windows.CBN_SELCHANGE && !FDataLink.Edit())
                        {
                            if (Style != Elrevia.Vcl.TComboBoxStyle.csSimple)
                                Elrevia.Vcl.Units.Windows.PostMessage(Handle, Elrevia.Vcl.Units.Windows.CB_SHOWDROPDOWN, 0, 0);
                            // Returning here means base.WndProc never sees the selection change.
                            return;
                        }
                        break;

                    case Elrevia.Vcl.Units.Windows.CB_SHOWDROPDOWN:
                        if (Message.WParam != 0)
                            FDataLink.Edit();
                        else if (!FDataLink.Editing)
						{
							DataChange(this);
						}
                        break;
                }
            base.WndProc(ref Message);
        }


        #region Constructors and Destructors
        /// <summary>
        /// Forces the DBCtrls class constructor to run before this type is first used.
        /// </summary>
        static TDBComboBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
        }
        
        /// <summary>
        /// Marks the control csReplicatable so it accepts csPaintCopy painting. The link's Control
        /// must be this instance, and its three callbacks are bound before any data can arrive.
        /// FPaintControl is the helper window WMPaint draws through.
        /// </summary>
        public TDBComboBox(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            ControlStyle |= Elrevia.Vcl.TControlStyle.csReplicatable;
            FDataLink = new Elrevia.Vcl.TFieldDataLink();
            FDataLink.Control = this;
            FDataLink.set_OnDataChange(new Elrevia.Vcl.TNotifyEvent(DataChange));
            FDataLink.set_OnUpdateData(new Elrevia.Vcl.TNotifyEvent(UpdateData));
            FDataLink.set_OnEditingChange(new Elrevia.Vcl.TNotifyEvent(EditingChange));
            FPaintControl = new Elrevia.Vcl.TPaintControl(this, "COMBOBOX");
        }
        
        /// <summary>
        /// Disposed_ makes a second call do nothing. Each helper is passed to FreeAndNil through an
        /// object-typed temporary, because the ref parameter needs an object variable, and the
        /// result is copied back so the field ends up null. The helpers are freed before
        /// base.Destroy runs.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                object FPaintControl_ = FPaintControl;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FPaintControl_);
                FPaintControl = (Elrevia.Vcl.TPaintControl )FPaintControl_;
                object FDataLink_ = FDataLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FDataLink_);
                FDataLink = (Elrevia.Vcl.TFieldDataLink )FDataLink_;
                base.Destroy();
                Disposed_ = true;
            }
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Returns true when either the base or the link handles the action. The link is asked only
        /// when the base declines and the link is not null.
        /// </summary>
        public override bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            bool result;
            if (!base.ExecuteAction(Action) && (FDataLink == null || !FDataLink.ExecuteAction(Action)))
                result = false;
            else
                result = true;
            return result;
        }
        
        /// <summary>
        /// Same rule as ExecuteAction, applied to updating an action's state instead of running it.
        /// </summary>
        public override bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            bool result;
            if (!base.UpdateAction(Action) && (FDataLink == null || !FDataLink.UpdateAction(Action)))
                result = false;
            else
                result = true;
            return result;
        }
        
        /// <summary>
        /// Alignment is decided by the DBCtrls helper from this control and its bound Field, which
        /// may be null.
        /// </summary>
        public override bool UseRightToLeftAlignment()
        {
            bool result;
            result = Elrevia.Vcl.Units.DBCtrls.DBUseRightToLeftAlignment(this, Field);
            return result;
        }
        
        /// <summary>
        /// Not shown in the property browser. Returns the link's field, which is null when
        /// DataSource or DataField does not resolve to one.
        /// </summary>
        [BrowsableAttribute(false)]
        public Elrevia.Vcl.TField Field
        {
            get
            {
                return GetField();
            }
        }
        
        /// <summary>
        /// Re-declared only to hide it from the property browser. Both accessors forward straight
        /// to the base Text.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Text
        {
            [return: Elrevia.Vcl.TCaptionAttribute()]
            get
            {
                return base.Text;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TCaptionAttribute()]
            set
            {
                base.Text = value;
            }
        }
        
        /// <summary>
        /// Forwards to the base property. csSimple is refused only by the SetStyle override above,
        /// not here.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public Elrevia.Vcl.TComboBoxStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                base.Style = value;
            }
        }
        
        /// <summary>
        /// This get_/set_/stored_ trio, and the others like it down to Visible, re-expose an
        /// inherited property and its stored check unchanged by forwarding to the base.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Elrevia.Vcl.TAnchors get_Anchors()
        {
            return base.Anchors;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(
    Elrevia.Vcl.TAnchors Value)
        {
            base.Anchors = Value;
        }
        
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool AutoComplete
        {
            get
            {
                return base.AutoComplete;
            }
            set
            {
                base.AutoComplete = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public bool AutoDropDown
        {
            get
            {
                return base.AutoDropDown;
            }
            set
            {
                base.AutoDropDown = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)15)]
        public Elrevia.Vcl.TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.BevelEdges = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)2)]
        public Elrevia.Vcl.TBevelCut BevelInner
        {
            get
            {
                return base.BevelInner;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.BevelInner = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)1)]
        public Elrevia.Vcl.TBevelCut BevelOuter
        {
            get
            {
                return base.BevelOuter;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.BevelOuter = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public Elrevia.Vcl.TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.BevelKind = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (int)1)]
        public Elrevia.Vcl.TBevelWidth BevelWidth
        {
            get
            {
                return base.BevelWidth;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.BevelWidth = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public Elrevia.Vcl.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_BiDiMode(
    Elrevia.Vcl.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }
        
        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public Elrevia.Vcl.TEditCharCase CharCase
        {
            get
            {
                return base.CharCase;
            }
            set
            {
                base.CharCase = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public Elrevia.Vcl.TColor get_Color()
        {
            return base.Color;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Color(
    Elrevia.Vcl.TColor Value)
        {
            base.Color = Value;
        }
        
        public bool stored_Color()
        {
            return base.stored_Color();
        }
        
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.Constraints = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Ctl3D()
        {
            return base.Ctl3D;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Ctl3D(
    bool Value)
        {
            base.Ctl3D = Value;
        }
        
        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }
        
        /// <summary>
        /// Stored on the link as FieldName, so the control and the link always agree on the field's
        /// name.
        /// </summary>
        [BrowsableAttribute(true)]
        public string DataField
        {
            get
            {
                return GetDataField();
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                SetDataField(value);
            }
        }
        
        /// <summary>
        /// The setter goes through SetDataSource, which keeps the fixed-source check during loading
        /// and the FreeNotification registration.
        /// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TDataSource DataSource
        {
            get
            {
                return GetDataSource();
            }
            set
            {
                SetDataSource(value);
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 12)]
        public Elrevia.Vcl.TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set
            {
                base.DragCursor = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public Elrevia.Vcl.TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            set
            {
                base.DragKind = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public Elrevia.Vcl.TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (int)8)]
        public int DropDownCount
        {
            get
            {
                return base.DropDownCount;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.DropDownCount = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Enabled()
        {
            return base.Enabled;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(
    bool Value)
        {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public Elrevia.Vcl.TFont get_Font()
        {
            return base.Font;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(
            Elrevia.Vcl.TFont Value)
        {
            base.Font = Value;
        }
        
        public bool stored_Font()
        {
            return base.stored_Font();
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)3)]
        public Elrevia.Vcl.TImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [Elrevia.Vcl.TImeName()]
        public string ImeName
        {
            [return: Elrevia.Vcl.TImeName()]
            get
            {
                return base.ImeName;
            }
            [param: Elrevia.Vcl.TImeName()]
            set
            {
                base.ImeName = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public int ItemHeight
        {
            get
            {
                return base.ItemHeight;
            }
            set
            {
                base.ItemHeight = value;
            }
        }
        
        /// <summary>
        /// The setter goes through SetItems, so replacing the list also refreshes the displayed
        /// value from the field.
        /// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TStrings Items
        {
            get
            {
                return base.Items;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                SetItems(value);
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }
        
        /// <summary>
        /// Backed by FDataLink.ReadOnly through GetReadOnly and SetReadOnly.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public bool ReadOnly
        {
            get
            {
                return GetReadOnly();
            }
            set
            {
                SetReadOnly(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(
    bool Value)
        {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)0)]
        public bool Sorted
        {
            get
            {
                return base.Sorted;
            }
            set
            {
                base.Sorted = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public Elrevia.Vcl.TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(
    (short)- 1)]
        public bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible()
        {
            return base.Visible;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(
    bool Value)
        {
            base.Visible = Value;
        }
        
        public bool stored_Visible()
        {
            return base.stored_Visible();
        }
        
        /// <summary>
        /// Each event accessor from here to the end forwards to the base event. Synchronized makes
        /// the runtime lock this instance for the duration of each get or set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnChange()
        {
            return base.OnChange;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(
            Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnChange = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(
    Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnClick = Value;
        }
        
        /// <summary>
        /// Forwards the stored check for OnClick to the base class unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
        {
            return base.OnContextPopup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(
            Elrevia.Vcl.TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(
            Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(
            Elrevia.Vcl.TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(
            Elrevia.Vcl.TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDrawItemEvent get_OnDrawItem()
        {
            return base.OnDrawItem;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDrawItem(
            Elrevia.Vcl.TDrawItemEvent Value)
        {
            base.OnDrawItem = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnDropDown()
        {
            return base.OnDropDown;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDropDown(
            Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnDropDown = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TEndDragEvent get_OnEndDock()
        {
            return base.OnEndDock;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(
            Elrevia.Vcl.TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(
            Elrevia.Vcl.TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnEnter()
        {
            return base.OnEnter;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(
            Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnExit()
        {
            return base.OnExit;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(
            Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnExit = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyEvent get_OnKeyDown()
        {
            return base.OnKeyDown;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(
            Elrevia.Vcl.TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyPressEvent get_OnKeyPress()
        {
            return base.OnKeyPress;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(
             Elrevia.Vcl.TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyEvent get_OnKeyUp()
        {
            return base.OnKeyUp;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(
            Elrevia.Vcl.TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TMeasureItemEvent get_OnMeasureItem()
        {
            return base.OnMeasureItem;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMeasureItem(
            Elrevia.Vcl.TMeasureItemEvent Value)
        {
            base.OnMeasureItem = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TStartDockEvent get_OnStartDock()
        {
            return base.OnStartDock;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(
            Elrevia.Vcl.TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
        {
            return base.OnStartDrag;
        }
        
        /// <summary>
        /// Last accessor pair, forwarding OnStartDrag to the base under the same instance lock as
        /// the other event accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(
    Elrevia.Vcl.TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }
        
        #endregion
    }
}
