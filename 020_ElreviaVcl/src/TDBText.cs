/*
 * Shows the display text of one dataset field as a read-only label. A TFieldDataLink in FDataLink
 * is created in the constructor, tied back to this control, and given DataChange as its change
 * handler. Each time the link reports a change, DataChange copies the field text into Caption.
 * DataSource and DataField read and write the link's settings. Destroy frees the link before the
 * base teardown, and Notification clears DataSource when that component goes away. Most of the
 * remaining members republish base properties and events unchanged.
 */
namespace Elrevia.Vcl
{

using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
internal struct DBTextConsts {
/// <summary>
/// Two-by-three table of flag values. Being readonly fixes only the array reference, so its
/// elements can still be written.
/// </summary>
internal static readonly uint[,] AlignStyle = new uint[2,3] /* Constant Array*/
  {{0x0000, 0x1000, 0x0000},
   {0x1000, 0x0000, 0x0000}};
/// <summary>
/// Runs the DBCtrls type initializer first, so its static setup is complete before this table is
/// used. RunClassConstructor does not rerun an initializer that has already run.
/// </summary>
static DBTextConsts()
{
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCtrls).TypeHandle);
}}


[TUnitName("Elrevia.Vcl.DBCtrls")]
public class TDBText : TCustomLabel, IDataControl
{
/// <summary>
/// Created in the constructor and freed and set to null in Destroy. Notification, ExecuteAction and
/// UpdateAction test it for null. Every other member dereferences it directly, assuming the
/// constructor has run and Destroy has not.
/// </summary>
internal TFieldDataLink FDataLink;
/// <summary>
/// Wired to the link's OnDataChange in the constructor, and also called from Loaded at design time.
/// It writes the current field text into Caption, so Caption always holds the value from the most
/// recent change.
/// </summary>
internal void DataChange(System.Object Sender)
{
  Caption = GetFieldText();
}
internal string GetDataField()
{
string result = FDataLink.FieldName;
  return result;
}
internal TDataSource GetDataSource()
{
TDataSource result = FDataLink.DataSource;
  return result;
}
internal TField GetField()
{
TField result = FDataLink.Field;
  return result;
}
/// <summary>
/// Has three outcomes. A bound field gives its DisplayText, an unbound control at design time gives
/// its Name, and otherwise the result is an empty string. For example, an unbound label named
/// DBText1 shows "DBText1" in the designer but nothing at run time.
/// </summary>
internal string GetFieldText()
{
string result = default(string);
  if (FDataLink.Field != null)
    result = FDataLink.Field.DisplayText;
  else
    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
      result = Name;
    else
      result = "";
  return result;
}
internal void SetDataField(string Value)
{
  FDataLink.FieldName = Value;
}
/// <summary>
/// The test fails only when the link's source is fixed and the control is loading, so only a
/// streamed-in value is ignored for a fixed link. FreeNotification is registered even when the
/// assignment is skipped, so Notification will hear if Value is destroyed.
/// </summary>
internal void SetDataSource(TDataSource Value)
{
  if (!FDataLink.DataSourceFixed || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
    FDataLink.DataSource = Value;
  if (Value != null) Value.FreeNotification(this);
}
/// <summary>
/// Returns the field link typed as its base TDataLink. The explicit IDataControl implementation
/// below forwards here, so both paths hand out the same object.
/// </summary>
protected internal TDataLink GetDataLink()
{
TDataLink result = FDataLink;
  return result;
}
TDataLink IDataControl.GetDataLink()
{
  return GetDataLink();
}
/// <summary>
/// When the control is painted as a copy (csPaintCopy, allowed by csReplicatable in the
/// constructor), the text is read from the field at that moment. Caption is not used there because
/// it holds only what the last DataChange wrote.
/// </summary>
protected internal override string GetLabelText()
{
string result = default(string);
  if ((ControlState & TControlState.csPaintCopy) != 0)
    result = GetFieldText();
  else
    result = Caption;
  return result;
}
/// <summary>
/// At design time, Caption is refreshed once after streaming so it shows the field text or the
/// Name. At run time, Caption is left to the link's OnDataChange.
/// </summary>
protected internal override void Loaded()
{
  base.Loaded();
  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
    DataChange(this);
}
protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
{
  base.Notification(AComponent, Operation);
  // The order of the tests matters here. FDataLink must be checked before the DataSource getter
  // runs, because that getter dereferences the link. This also covers notifications that arrive
  // after Destroy has set the link to null.
  if (Operation == TOperation.opRemove && FDataLink != null && object.Equals(AComponent, DataSource))
    DataSource = null;
}
/// <summary>
/// Acts only on a real change. Turning AutoSize on while the link's data source is fixed raises a
/// database error before base.SetAutoSize runs. Turning it off is always passed through.
/// </summary>
protected internal override void SetAutoSize(bool Value)
{
  if (AutoSize != Value)
  {
    if (Value && FDataLink.DataSourceFixed)
      Db.DatabaseError(VDBConsts.SDataSourceFixed, null);
    base.SetAutoSize(Value);
  }
}
/// <summary>
/// The steps run in a set order: mark the control replicatable, switch off AutoSize and accelerator
/// processing, then create the link and wire it. AutoSize is set before FDataLink exists. If that
/// reaches the SetAutoSize override, Value is false, so the DataSourceFixed check is
/// short-circuited and the null link is never touched.
/// </summary>
public TDBText(System.ComponentModel.Component AOwner)
  :
  base( AOwner)
{
unchecked {
  ControlStyle |= TControlStyle.csReplicatable;
  AutoSize = false;
  // With ShowAccelChar off, an ampersand in the field text is displayed as a literal character
  // rather than taken as an accelerator prefix.
  ShowAccelChar = false;
  FDataLink = new TFieldDataLink();
  FDataLink.Control = this;
  FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
}}
public override void Destroy()
{
  // The Disposed_ guard makes a second call do nothing. Disposed_ is set only after the base
  // teardown finishes.
  if (!Disposed_)
  {
    // FreeAndNil takes an object by ref, so the link passes through a temporary. The as-cast of
    // the resulting null leaves FDataLink null, which the null checks elsewhere rely on.
    System.Object tempAux_FDataLink = (System.Object)(FDataLink);
    SysUtils.FreeAndNil(ref tempAux_FDataLink);
    FDataLink = tempAux_FDataLink as TFieldDataLink;
    base.Destroy();
    Disposed_ = true;
  }
}
public override bool ExecuteAction(TBasicAction Action)
{
bool result = default(bool);
  // The base handler is tried first. The link is asked only if the base declines and the link
  // still exists.
  result = base.ExecuteAction(Action) || FDataLink != null && FDataLink.ExecuteAction(Action);
  return result;
}
public override bool UpdateAction(TBasicAction Action)
{
bool result = default(bool);
  // Same order as ExecuteAction: base first, then the link only if it exists.
  result = base.UpdateAction(Action) || FDataLink != null && FDataLink.UpdateAction(Action);
  return result;
}
public override bool UseRightToLeftAlignment()
{
bool result = default(bool);
  // The DBCtrls helper decides using the bound field, which is null when no field is resolved.
  result = DBCtrls.DBUseRightToLeftAlignment(this, Field);
  return result;
}
/// <summary>
/// Hidden from the property browser and read-only. It returns whatever field the link currently
/// resolves, or null.
/// </summary>
[System.ComponentModel.Browsable(false)]
public TField Field
{
  get
  {
    return GetField();
  }
}
/// <summary>
/// Align and the properties after it forward to base members without changes. Browsable and
/// DefaultValue only supply designer metadata.
/// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public TAlign Align
{
  get
  {
    return base.Align;
  }
  set
  {
    base.Align = value;
  }
}
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public TAlignment Alignment
{
  get
  {
    return base.Alignment;
  }
  set
  {
    base.Alignment = value;
  }
}
public TAnchors Anchors
{
  get
  {
    return base.Anchors;
  }
  set
  {
    base.Anchors = value;
  }
}
/// <summary>
/// Each stored_ method hides the base one with new and just returns its result, so the answer is
/// the same whichever static type the caller uses.
/// </summary>
public new bool stored_Anchors()
{
bool result = default(bool);
  result = base.stored_Anchors();
  return result;
}
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public bool AutoSize
{
  get
  {
    return base.AutoSize;
  }
  set
  {
    base.AutoSize = value;
  }
}
public TBiDiMode BiDiMode
{
  get
  {
    return base.BiDiMode;
  }
  set
  {
    base.BiDiMode = value;
  }
}
public new bool stored_BiDiMode()
{
bool result = default(bool);
  result = base.stored_BiDiMode();
  return result;
}
public TColor Color
{
  get
  {
    return base.Color;
  }
  set
  {
    base.Color = value;
  }
}
public new bool stored_Color()
{
bool result = default(bool);
  result = base.stored_Color();
  return result;
}
[System.ComponentModel.Browsable(true)]
public TSizeConstraints Constraints
{
  get
  {
    return base.Constraints;
  }
  set
  {
    base.Constraints = value;
  }
}
/// <summary>
/// Reads and writes the link's FieldName. The control keeps no copy of its own.
/// </summary>
[System.ComponentModel.Browsable(true)]
public string DataField
{
  get
  {
    return GetDataField();
  }
  set
  {
    SetDataField(value);
  }
}
/// <summary>
/// The setter goes through SetDataSource, so the fixed-while-loading rule and FreeNotification
/// apply. This includes the null assignment made by Notification.
/// </summary>
[System.ComponentModel.Browsable(true)]
public TDataSource DataSource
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-12))]
public TCursor DragCursor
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public TDragKind DragKind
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public TDragMode DragMode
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
public bool Enabled
{
  get
  {
    return base.Enabled;
  }
  set
  {
    base.Enabled = value;
  }
}
public new bool stored_Enabled()
{
bool result = default(bool);
  result = base.stored_Enabled();
  return result;
}
public TFont Font
{
  get
  {
    return base.Font;
  }
  set
  {
    base.Font = value;
  }
}
public new bool stored_Font()
{
bool result = default(bool);
  result = base.stored_Font();
  return result;
}
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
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
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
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
[System.ComponentModel.Browsable(true)]
public TPopupMenu PopupMenu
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
public bool Transparent
{
  get
  {
    return base.Transparent;
  }
  set
  {
    base.Transparent = value;
  }
}
public new bool stored_Transparent()
{
bool result = default(bool);
  result = base.stored_Transparent();
  return result;
}
public bool ShowHint
{
  get
  {
    return base.ShowHint;
  }
  set
  {
    base.ShowHint = value;
  }
}
public new bool stored_ShowHint()
{
bool result = default(bool);
  result = base.stored_ShowHint();
  return result;
}
public bool Visible
{
  get
  {
    return base.Visible;
  }
  set
  {
    base.Visible = value;
  }
}
public new bool stored_Visible()
{
bool result = default(bool);
  result = base.stored_Visible();
  return result;
}
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
public bool WordWrap
{
  get
  {
    return base.WordWrap;
  }
  set
  {
    base.WordWrap = value;
  }
}
/// <summary>
/// MethodImplOptions.Synchronized locks on the instance for each get and set. That serializes only
/// reads and writes of the base event slot, and the same holds for the event properties below.
/// </summary>
public TNotifyEvent OnClick
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnClick;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnClick = value;
  }
}
/// <summary>
/// Locked on the instance like the event accessors, then returns the base result unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(
  System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public new bool stored_OnClick()
{
bool result = default(bool);
  result = base.stored_OnClick();
  return result;
}
public Elrevia.Vcl.TContextPopupEvent OnContextPopup
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnContextPopup;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnContextPopup = value;
  }
}
public TNotifyEvent OnDblClick
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnDblClick;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnDblClick = value;
  }
}
public Elrevia.Vcl.TDragDropEvent OnDragDrop
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnDragDrop;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnDragDrop = value;
  }
}
public Elrevia.Vcl.TDragOverEvent OnDragOver
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnDragOver;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnDragOver = value;
  }
}
public Elrevia.Vcl.TEndDragEvent OnEndDock
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnEndDock;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnEndDock = value;
  }
}
public Elrevia.Vcl.TEndDragEvent OnEndDrag
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnEndDrag;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnEndDrag = value;
  }
}
public Elrevia.Vcl.TMouseActivateEvent OnMouseActivate
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnMouseActivate;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnMouseActivate = value;
  }
}
public Elrevia.Vcl.TMouseEvent OnMouseDown
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnMouseDown;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnMouseDown = value;
  }
}
public Elrevia.Vcl.TMouseMoveEvent OnMouseMove
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnMouseMove;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnMouseMove = value;
  }
}
public Elrevia.Vcl.TMouseEvent OnMouseUp
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnMouseUp;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnMouseUp = value;
  }
}
public Elrevia.Vcl.TStartDockEvent OnStartDock
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnStartDock;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnStartDock = value;
  }
}
public Elrevia.Vcl.TStartDragEvent OnStartDrag
{
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  get
  {
    return base.OnStartDrag;
  }
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  set
  {
    base.OnStartDrag = value;
  }
}
/// <summary>
/// Like DBTextConsts, this runs the DBCtrls type initializer before any static use of TDBText.
/// </summary>
static TDBText()
{
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCtrls).TypeHandle);
}
}
}
