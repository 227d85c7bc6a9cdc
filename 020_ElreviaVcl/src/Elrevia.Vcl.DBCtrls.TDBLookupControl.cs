using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>The link of a lookup control to the dataset whose field it edits.</summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public class TDataSourceLink : TDataLink
	{
		internal TDBLookupControl FDBLookupControl;

		public TDataSourceLink()
		{
			VisualControl = true;
		}

		protected internal override void ActiveChanged()
		{
			if (FDBLookupControl != null)
			{
				FDBLookupControl.DataLinkActiveChanged();
			}
		}

		protected internal override void LayoutChanged()
		{
			ActiveChanged();
		}

		protected internal override void RecordChanged(TField Field)
		{
			if (FDBLookupControl != null)
			{
				FDBLookupControl.DataLinkRecordChanged(Field);
			}
		}

		/// <summary>Takes the focus when the field to focus is the control's own.</summary>
		protected internal override void FocusControl(ref TField Field)
		{
			if (Field != null && FDBLookupControl != null && Field == FDBLookupControl.Field && FDBLookupControl.CanFocus())
			{
				Field = null;
				FDBLookupControl.SetFocus();
			}
		}
	}

	/// <summary>The link of a lookup control to the dataset its list comes from.</summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public class TListSourceLink : TDataLink
	{
		internal TDBLookupControl FDBLookupControl;

		public TListSourceLink()
		{
			VisualControl = true;
		}

		protected internal override void ActiveChanged()
		{
			if (FDBLookupControl != null)
			{
				FDBLookupControl.ListLinkActiveChanged();
			}
		}

		protected internal override void DataSetChanged()
		{
			if (FDBLookupControl != null)
			{
				FDBLookupControl.ListLinkDataChanged();
			}
		}

		protected internal override void LayoutChanged()
		{
			ActiveChanged();
		}
	}

	/// <summary>
	/// The base of the lookup controls. The control edits a field (DataSource, DataField) whose
	/// value is a key of another dataset (ListSource, KeyField) and shows that record's
	/// ListField instead of the key. Selecting a record writes its key into the field. Without a
	/// data field, the control just keeps the selected key (KeyValue). A lookup field as data
	/// field brings its own list dataset, key and result field.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public class TDBLookupControl : TCustomControl
	{
		internal TDataSourceLink FDataLink;
		internal TListSourceLink FListLink;
		internal string FDataFieldName = "";
		internal string FKeyFieldName = "";
		internal string FListFieldNames = "";
		internal TField FDataField;
		internal TField FMasterField;
		internal TField FKeyField;
		internal TField FListField;
		internal int FListFieldIndex;
		internal TList FListFields;
		internal object FKeyValue;
		internal string FSearchText = "";
		internal bool FLookupMode;
		internal bool FListActive;
		internal bool FHasFocus;
		internal int FListDataChanging;
		internal TShortCut FNullValueKey;
		internal TDataSource FLookupSource;

		public TDBLookupControl(Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | TControlStyle.csOpaque;
			// Pointless to add controls to a lookup control.
			ControlStyle = ControlStyle & ~TControlStyle.csAcceptsControls;
			ParentColor = false;
			TabStop = true;
			FLookupSource = new TDataSource(this);
			FDataLink = new TDataSourceLink();
			FDataLink.FDBLookupControl = this;
			FListLink = new TListSourceLink();
			FListLink.FDBLookupControl = this;
			FListFields = new TList();
			FKeyValue = Variants.Null();
		}

		public override void Destroy()
		{
			if (!Disposed_)
			{
				FListFields.Free();
				FListFields = null;
				if (FListLink != null)
				{
					FListLink.FDBLookupControl = null;
					FListLink.Free();
					FListLink = null;
				}
				if (FDataLink != null)
				{
					FDataLink.FDBLookupControl = null;
					FDataLink.Free();
					FDataLink = null;
				}
				base.Destroy();
			}
		}

		/// <summary>Whether a record may be selected: the list is open and the field writable.</summary>
		protected internal bool CanModify()
		{
			return FListActive && !ReadOnly && (FDataLink.DataSource == null || (FMasterField != null && FMasterField.CanModify));
		}

		/// <summary>Refuses a list that is linked to the data source itself.</summary>
		internal void CheckNotCircular()
		{
			if (FDataLink.Active && FListLink.Active && FListLink.DataSet.IsLinkedTo(FDataLink.DataSource))
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SCircularDataLink"), this);
			}
		}

		/// <summary>Refuses to change list settings that a lookup field defines.</summary>
		internal void CheckNotLookup()
		{
			if (FLookupMode)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(VDBConsts), VDBConsts.SPropDefByLookup), this);
			}
			if (FDataLink.DataSourceFixed)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(VDBConsts), VDBConsts.SDataSourceFixed), this);
			}
		}

		/// <summary>
		/// The data source opened, closed or changed its fields: the data field is looked up
		/// again. A lookup field takes over the list settings (its dataset, key and result).
		/// </summary>
		internal void DataLinkActiveChanged()
		{
			FDataField = null;
			FMasterField = null;
			if (FDataLink.Active && FDataFieldName.Length > 0)
			{
				CheckNotCircular();
				FDataField = FDataLink.DataSet.FieldByName(FDataFieldName);
				FMasterField = FDataField;
			}
			bool lookup = FDataField != null && FDataField.Lookup;
			if (lookup)
			{
				FMasterField = FDataLink.DataSet.FieldByName(FDataField.KeyFields);
				FLookupSource.DataSet = FDataField.LookupDataSet;
				FKeyFieldName = FDataField.LookupKeyFields;
				FListFieldNames = FDataField.LookupResultField;
				FListLink.DataSource = FLookupSource;
			}
			else if (FLookupMode)
			{
				// Leaving lookup mode: the list settings the lookup field gave are dropped.
				FListLink.DataSource = null;
				FLookupSource.DataSet = null;
				FKeyFieldName = "";
				FListFieldNames = "";
			}
			FLookupMode = lookup;
			ListLinkActiveChanged();
			DataLinkRecordChanged(null);
		}

		/// <summary>The record (or Field of it) changed: the key is taken from the field.</summary>
		internal void DataLinkRecordChanged(TField Field)
		{
			if (Field == null || Field == FMasterField)
			{
				if (FMasterField != null)
				{
					SetKeyValue(FMasterField.Value);
				}
				else
				{
					SetKeyValue(Variants.Null());
				}
			}
		}

		/// <summary>The height of the border the window's styles give it, in pixels.</summary>
		protected internal int GetBorderSize()
		{
			TCreateParams Params = new TCreateParams();
			CreateParams(ref Params);
			int result = 0;
			if ((Params.ExStyle & Windows.WS_EX_CLIENTEDGE) != 0)
			{
				result += 4;
			}
			if ((Params.Style & Windows.WS_BORDER) != 0)
			{
				result += 2;
			}
			return result;
		}

		/// <summary>The height of a line of text in the control's font.</summary>
		protected internal int GetTextHeight()
		{
			Canvas.Font = Font;
			return Canvas.TextHeight("0");
		}

		/// <summary>The key changed; descendants show the new selection.</summary>
		protected internal virtual void KeyValueChanged()
		{
		}

		/// <summary>The list source opened, closed or changed its fields.</summary>
		internal void ListLinkActiveChanged()
		{
			UpdateListFields();
		}

		/// <summary>The list dataset moved or changed; descendants follow it.</summary>
		protected internal virtual void ListLinkDataChanged()
		{
		}

		/// <summary>
		/// Finds the key and list fields in the list dataset. The list shows ListField (all its
		/// fields, ListFieldIndex naming the one searched and shown when closed), or the key
		/// field when ListField is empty; in lookup mode the result field.
		/// </summary>
		protected internal virtual void UpdateListFields()
		{
			FListActive = false;
			FKeyField = null;
			FListField = null;
			FListFields.Clear();
			if (FListLink.Active && FKeyFieldName.Length > 0)
			{
				CheckNotCircular();
				TDataSet dataSet = FListLink.DataSet;
				FKeyField = dataSet.FieldByName(FKeyFieldName);
				dataSet.GetFieldList(FListFields, FListFieldNames);
				if (FLookupMode)
				{
					TField resultField = dataSet.FieldByName(FDataField.LookupResultField);
					if (FListFields.IndexOf(resultField) < 0)
					{
						FListFields.Insert(0, resultField);
					}
					FListField = resultField;
				}
				else
				{
					if (FListFields.Count == 0)
					{
						FListFields.Add(FKeyField);
					}
					if (FListFieldIndex >= 0 && FListFieldIndex < FListFields.Count)
					{
						FListField = (TField)FListFields.get_Items(FListFieldIndex);
					}
					else
					{
						FListField = (TField)FListFields.get_Items(0);
					}
				}
				FListActive = true;
			}
		}

		/// <summary>Moves the list dataset to the record of the key; false when there is none.</summary>
		protected internal bool LocateKey()
		{
			if (FKeyValue == null || Variants.VarIsNull(FKeyValue))
			{
				return false;
			}
			try
			{
				return FListLink.DataSet.Locate(FKeyFieldName, FKeyValue, 0);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Incremental search: a typed character is added to SearchText and the list moves to the
		/// first record whose list field starts with it; Backspace and Escape clear the search.
		/// </summary>
		protected internal void ProcessSearchKey(char Key)
		{
			if (FListField == null || FListField.FieldKind != TFieldKind.fkData)
			{
				return;
			}
			switch (FListField.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftWideString:
				case TFieldType.ftFixedChar:
					break;
				default:
					return;
			}
			if (Key == '\b' || Key == '\x1b')
			{
				FSearchText = "";
				return;
			}
			if (Key < ' ' || !CanModify())
			{
				return;
			}
			string text = FSearchText + Key;
			if (FListLink.DataSet.Locate(FListField.FieldName, text, TLocateOptions.loCaseInsensitive | TLocateOptions.loPartialKey))
			{
				SelectKeyValue(FKeyField.Value);
				FSearchText = text;
			}
		}

		/// <summary>Selects the record of Value: written into the field, or kept as the key.</summary>
		protected internal void SelectKeyValue(object Value)
		{
			if (FMasterField != null)
			{
				if (FDataLink.Edit())
				{
					FMasterField.Value = Value;
				}
			}
			else
			{
				SetKeyValue(Value);
			}
			Repaint();
			Click();
		}

		protected internal void SetKeyValue(object Value)
		{
			if (!object.Equals(FKeyValue, Value))
			{
				FKeyValue = Value;
				KeyValueChanged();
			}
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			// NullValueKey clears the selection.
			int shortCut = Key;
			if ((Shift & TShiftState.ssShift) != 0)
			{
				shortCut |= 0x2000;
			}
			if ((Shift & TShiftState.ssCtrl) != 0)
			{
				shortCut |= 0x4000;
			}
			if ((Shift & TShiftState.ssAlt) != 0)
			{
				shortCut |= 0x8000;
			}
			if (Key != 0 && (int)FNullValueKey != 0 && shortCut == (int)FNullValueKey && CanModify())
			{
				SelectKeyValue(Variants.Null());
				Key = 0;
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (FDataLink != null && AComponent == DataSource)
				{
					DataSource = null;
				}
				if (FListLink != null && AComponent == ListSource)
				{
					ListSource = null;
				}
			}
		}

		[MessageMethod(Messages.WM_SETFOCUS)]
		public void WMSetFocus(ref TWMSetFocus Message)
		{
			FHasFocus = true;
			Invalidate();
		}

		[MessageMethod(Messages.WM_KILLFOCUS)]
		public void WMKillFocus(ref TWMKillFocus Message)
		{
			FHasFocus = false;
			Invalidate();
		}

		[MessageMethod(Messages.WM_GETDLGCODE)]
		public void WMGetDlgCode(ref TMessage Message)
		{
			Message.Result = Windows.DLGC_WANTARROWS | Windows.DLGC_WANTCHARS;
		}

		public override bool ExecuteAction(TBasicAction Action)
		{
			return base.ExecuteAction(Action) || (FDataLink != null && FDataLink.ExecuteAction(Action));
		}

		public override bool UpdateAction(TBasicAction Action)
		{
			return base.UpdateAction(Action) || (FDataLink != null && FDataLink.UpdateAction(Action));
		}

		[Browsable(false)]
		public TField Field
		{
			get { return FDataField; }
		}

		public string DataField
		{
			get { return FDataFieldName; }
			set
			{
				if ((FDataFieldName ?? "") != (value ?? ""))
				{
					FDataFieldName = value ?? "";
					DataLinkActiveChanged();
				}
			}
		}

		public TDataSource DataSource
		{
			get { return FDataLink.DataSource; }
			set
			{
				if (!(FDataLink.DataSourceFixed && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0))
				{
					FDataLink.DataSource = value;
				}
				if (value != null)
				{
					value.FreeNotification(this);
				}
			}
		}

		public string KeyField
		{
			get { return FKeyFieldName; }
			set
			{
				CheckNotLookup();
				if ((FKeyFieldName ?? "") != (value ?? ""))
				{
					FKeyFieldName = value ?? "";
					ListLinkActiveChanged();
				}
			}
		}

		[Browsable(false)]
		public object KeyValue
		{
			[return: Variant]
			get { return FKeyValue; }
			[param: In, Variant]
			set { SetKeyValue(value); }
		}

		public string ListField
		{
			get { return FListFieldNames; }
			set
			{
				CheckNotLookup();
				if ((FListFieldNames ?? "") != (value ?? ""))
				{
					FListFieldNames = value ?? "";
					ListLinkActiveChanged();
				}
			}
		}

		public int ListFieldIndex
		{
			get { return FListFieldIndex; }
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				if (FListFieldIndex != value)
				{
					FListFieldIndex = value;
					ListLinkActiveChanged();
				}
			}
		}

		public TDataSource ListSource
		{
			get { return FLookupMode ? null : FListLink.DataSource; }
			set
			{
				CheckNotLookup();
				FListLink.DataSource = value;
				if (value != null)
				{
					value.FreeNotification(this);
				}
			}
		}

		public TShortCut NullValueKey
		{
			get { return FNullValueKey; }
			set { FNullValueKey = value; }
		}

		public bool ReadOnly
		{
			get { return FDataLink.ReadOnly; }
			set { FDataLink.ReadOnly = value; }
		}

		[Browsable(false)]
		protected internal TDataLink ListLink
		{
			get { return FListLink; }
		}

		[Browsable(false)]
		protected internal bool ListActive
		{
			get { return FListActive; }
		}

		[Browsable(false)]
		protected internal TList ListFields
		{
			get { return FListFields; }
		}

		[Browsable(false)]
		protected internal string SearchText
		{
			get { return FSearchText; }
			set { FSearchText = value ?? ""; }
		}

		[Browsable(false)]
		protected internal bool HasFocus
		{
			get { return FHasFocus; }
		}

		static TDBLookupControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
		}
	}
}
