using System;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.Exceptions;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Vcl
{
	/// <summary>
	/// The base of the ECO handles for the VCL: a handle holds an element (an object, a list or a
	/// value) and presents it as a dataset, one record per item of the element (a single value is a
	/// list of one). The fields are the attributes of the item class (AddDefaultProperties), the
	/// columns (Columns, an OCL expression each), the item itself (AddSelfColumn) and its external
	/// id (AddExternalId). Editing a record and posting it writes the values into the objects.
	/// It tells its subscribers when its element, its static context or its activity changes, so
	/// that handles rooted in it follow.
	/// </summary>
	[TUnitName("Eco.Vcl.ElementHandle")]
	public abstract class TElementHandle : TCustomListConnector, IVclHandle, IStaticContext, IEcoServiceProvider, IHasTypeSystem
	{
		protected internal abstract IEcoTypeSystem GetTypeSystem();
		protected internal abstract IOclTypeService GetOclTypeService();
		protected internal abstract IClassifier GetStaticUmlType();
		protected internal abstract object GetEcoService(Type serviceType);

		private readonly Publisher fElementChangedPublisher = new Publisher();
		private readonly Publisher fStaticContextChangedPublisher = new Publisher();
		private readonly Publisher fActiveChangedPublisher = new Publisher();
		private IElement fInternalElement;
		private bool fEnabled = true;
		private bool fAddDefaultProperties = true;
		private bool fAddSelfColumn;
		private bool fAddExternalId;
		private MemberVisibility fMemberVisibility = MemberVisibility.Public;
		private TOclVariables fVariables;
		private VariablesChangedAdapter fVariablesChangedAdapter;
		private TColumnCollection fColumns;
		private TItemStaticContext fItemStaticContext;
		private TDataSource fLinkSource;
		private THandleList fList;
		private bool fListOutOfDate;
		private TNotifyEvent fOnRefresh;
		private DeriveEventHandler fDeriveValue;
		private ReverseDeriveEventHandler fReverseDeriveValue;

		protected TElementHandle(Component AOwner) : base(AOwner)
		{
		}

		// ---------------------------------------------------------------- the element

		/// <summary>
		/// Whether the handle can give an element: it is enabled and so is the chain it hangs on.
		/// </summary>
		[Browsable(false)]
		public virtual bool EffectiveEnabled
		{
			get { return Enabled; }
		}

		public bool Enabled
		{
			get { return fEnabled; }
			set
			{
				if (value != fEnabled)
				{
					fEnabled = value;
					ActiveChanged();
				}
			}
		}

		/// <summary>Brings InternalElement up to date; a derived handle derives it here.</summary>
		protected internal virtual void EnsureInternalElement()
		{
		}

		[Browsable(false)]
		public IElement Element
		{
			get
			{
				if (EffectiveEnabled)
				{
					EnsureInternalElement();
					return InternalElement;
				}
				return null;
			}
		}

		/// <summary>
		/// The element as it was last set; an element that does not conform to the static type is
		/// refused.
		/// </summary>
		protected internal IElement InternalElement
		{
			get { return fInternalElement; }
			set
			{
				IClassifier staticType = GetStaticUmlType();
				if (value != null && staticType != null && value.UmlType != null && value.UmlType.EcoClassifier != null && !value.UmlType.EcoClassifier.IsA(staticType))
					throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sStaticTypeNotMatching", value.UmlType.Name, staticType.Name));
				fInternalElement = value;
			}
		}

		/// <summary>The element of the current record (null when the dataset is closed or empty).</summary>
		[Browsable(false)]
		public IElement CurrentElement
		{
			get
			{
				if (!Active || IsEmpty() || DataObject == null)
					return null;
				// The record shown as the active one (the cursor may stand elsewhere while the
				// buffer window is filled); a record being inserted has no element yet.
				TDataRowInfo row = FRecordCache[BufferToIndex(ActiveBuffer())];
				if (row.BookmarkFlag == TBookmarkFlag.bfInserted || row.RecordNumber < 0 || row.RecordNumber >= DataObject.Count)
					return null;
				return DataObject[row.RecordNumber] as IElement;
			}
		}

		public void SubscribeToElement(ISubscriber subscriber)
		{
			fElementChangedPublisher.AddSubscription(subscriber);
		}

		public void SubscribeToStaticContext(ISubscriber subscriber)
		{
			fStaticContextChangedPublisher.AddSubscription(subscriber);
		}

		public void SubscribeToActive(ISubscriber subscriber)
		{
			fActiveChangedPublisher.AddSubscription(subscriber);
		}

		/// <summary>
		/// The current element changes with the element and with every scroll; the subscriber is
		/// told of the former (the dataset's own events tell of the latter).
		/// </summary>
		public void SubscribeToCurrentElement(ISubscriber subscriber)
		{
			fElementChangedPublisher.AddSubscription(subscriber);
		}

		/// <summary>
		/// The element changed: subscribers are told, and an open dataset shows the new records
		/// (at once in browse mode, after the post or cancel of a record being edited).
		/// </summary>
		protected internal void ElementChanged()
		{
			fListOutOfDate = true;
			fElementChangedPublisher.Send(this, EventArgs.Empty);
			RefreshList();
		}

		protected internal virtual void StaticContextChanged()
		{
			fStaticContextChangedPublisher.Send(this, EventArgs.Empty);
			if (fList != null)
				fList.PropertiesOutOfDate();
			ElementChanged();
		}

		protected internal virtual void ActiveChanged()
		{
			fActiveChangedPublisher.Send(this, EventArgs.Empty);
		}

		/// <summary>Whether the handle reads the given variables (a variable of them would then loop).</summary>
		public virtual bool UsesVariables(TOclVariables Variables)
		{
			return Variables != null && fVariables == Variables;
		}

		// ---------------------------------------------------------------- variables

		private sealed class VariablesChangedAdapter : SubscriberAdapterBase
		{
			public VariablesChangedAdapter(object subscriber) : base(subscriber)
			{
			}

			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((TElementHandle) actualSubscriber).StaticContextChanged();
			}
		}

		public TOclVariables Variables
		{
			get { return fVariables; }
			set
			{
				if (value != fVariables)
				{
					if (value != null && value.LinksToHandle(this))
						throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sCircularReference"));
					fVariables = value;
					if (fVariablesChangedAdapter != null)
						fVariablesChangedAdapter.Deactivate();
					fVariablesChangedAdapter = new VariablesChangedAdapter(this);
					if (value != null)
					{
						TComponentHelper.FreeNotification(value, this);
						((TOclVariableCollection) value.ExternalVariables).Subscribe(fVariablesChangedAdapter);
					}
					StaticContextChanged();
				}
			}
		}

		protected internal virtual IExternalVariableList EffectiveVariables()
		{
			return fVariables == null ? null : fVariables.ExternalVariables;
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent != null && AComponent == fVariables)
				Variables = null;
		}

		// ---------------------------------------------------------------- presentation

		public bool AddDefaultProperties
		{
			get { return fAddDefaultProperties; }
			set { if (value != fAddDefaultProperties) { fAddDefaultProperties = value; StaticContextChanged(); } }
		}

		public bool AddSelfColumn
		{
			get { return fAddSelfColumn; }
			set { if (value != fAddSelfColumn) { fAddSelfColumn = value; StaticContextChanged(); } }
		}

		public bool AddExternalId
		{
			get { return fAddExternalId; }
			set { if (value != fAddExternalId) { fAddExternalId = value; StaticContextChanged(); } }
		}

		/// <summary>Which members of the item class AddDefaultProperties shows.</summary>
		public MemberVisibility MemberVisibility
		{
			get { return fMemberVisibility; }
			set { if (value != fMemberVisibility) { fMemberVisibility = value; StaticContextChanged(); } }
		}

		public TColumnCollection Columns
		{
			get
			{
				if (fColumns == null)
				{
					fColumns = new TColumnCollection((TItemStaticContext) ItemStaticContext);
					fColumns.set_OnChange(new EventHandler(ColumnsChanged));
				}
				return fColumns;
			}
			set { Columns.Assign(value); }
		}

		/// <summary>The type system the handle's expressions are written against.</summary>
		[Browsable(false)]
		public IEcoTypeSystem TypeSystem
		{
			get { return GetTypeSystem(); }
		}

		private bool ColumnNameExists(string Name)
		{
			for (int i = 0; i < Columns.Count; i++)
				if (string.Compare(Name, ((TColumnCollectionItem) Columns.get_Items(i)).Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return true;
			return false;
		}

		/// <summary>
		/// Adds a column for each attribute and each named, navigable association end of the item
		/// class that has no column of its name yet (association ends as nested columns); a list
		/// of values gets one column showing the value itself.
		/// </summary>
		public void CreateDefaultColumns()
		{
			IClassifier itemType = HandleUtils.ItemType(GetStaticUmlType());
			IClass itemClass = itemType as IClass;
			if (itemClass != null && itemClass.EcoClass != null)
			{
				IStructuralFeatureCollection features = itemClass.EcoClass.AllStructuralFeatures;
				for (int i = 0; i < features.Count; i++)
				{
					IStructuralFeature feature = features[i];
					IAssociationEnd associationEnd = feature as IAssociationEnd;
					if (feature is IAttribute || (associationEnd != null && associationEnd.Name.Length > 0 && associationEnd.IsNavigable))
					{
						if (!ColumnNameExists(feature.Name))
						{
							TColumnCollectionItem column = (TColumnCollectionItem) Columns.Add();
							column.Name = feature.Name;
							column.Expression = "self." + feature.Name;
							column.IsNested = associationEnd != null;
						}
					}
				}
			}
			else if (itemType is IPrimitiveType)
			{
				TColumnCollectionItem column = (TColumnCollectionItem) Columns.Add();
				column.Expression = "self";
			}
		}

		private void ColumnsChanged(object Sender, EventArgs Args)
		{
			StaticContextChanged();
		}

		public event DeriveEventHandler DeriveValue
		{
			add { fDeriveValue += value; }
			remove { fDeriveValue -= value; }
		}

		public event ReverseDeriveEventHandler ReverseDeriveValue
		{
			add { fReverseDeriveValue += value; }
			remove { fReverseDeriveValue -= value; }
		}

		internal object RaiseDeriveValue(IElement Element, string Name)
		{
			if (fDeriveValue == null)
				return null;
			DeriveEventArgs args = new DeriveEventArgs(Element, Name);
			fDeriveValue(this, args);
			return args.ResultElement != null ? args.ResultElement.AsObject : args.Value;
		}

		internal void RaiseReverseDeriveValue(IElement Element, string Name, object Value)
		{
			if (fReverseDeriveValue != null)
				fReverseDeriveValue(this, new ReverseDeriveEventArgs(Element, Name, Value));
		}

		public TNotifyEvent get_OnRefresh()
		{
			return fOnRefresh;
		}

		public void set_OnRefresh(TNotifyEvent Value)
		{
			fOnRefresh = Value;
		}

		public event TNotifyEvent OnRefresh
		{
			add { fOnRefresh += value; }
			remove { fOnRefresh -= value; }
		}

		/// <summary>Refresh re-reads the element; OnRefresh is told.</summary>
		protected internal override void InternalRefresh()
		{
			base.InternalRefresh();
			fListOutOfDate = true;
			if (fList != null)
				fList.Rebuild(Element);
			if (fOnRefresh != null)
				fOnRefresh(this);
		}

		// ---------------------------------------------------------------- the dataset

		/// <summary>The list the dataset shows: the items of the element.</summary>
		internal THandleList List
		{
			get
			{
				if (fList == null)
					fList = new THandleList(this);
				if (fListOutOfDate || !fList.Built)
				{
					fListOutOfDate = false;
					fList.Rebuild(Element);
				}
				return fList;
			}
		}

		private void RefreshList()
		{
			if (fList == null || !Active)
				return;
			if (State == TDataSetState.dsBrowse)
			{
				fListOutOfDate = false;
				fList.Rebuild(Element);
				fList.SendReset();
			}
		}

		protected internal override void OpenCursor(bool InfoQuery)
		{
			SetDataObject(List);
			base.OpenCursor(InfoQuery);
		}

		protected internal override void InternalClose()
		{
			base.InternalClose();
		}

		protected internal override void DoAfterPost()
		{
			base.DoAfterPost();
			if (fListOutOfDate)
				RefreshList();
		}

		protected internal override void DoAfterCancel()
		{
			base.DoAfterCancel();
			if (fListOutOfDate)
				RefreshList();
		}

		/// <summary>The static context of one record (the item type of the static type).</summary>
		internal IStaticContext ItemStaticContext
		{
			get
			{
				if (fItemStaticContext == null)
					fItemStaticContext = new TItemStaticContext(this);
				return fItemStaticContext;
			}
		}

		/// <summary>The data source through which handles rooted in the current record follow it.</summary>
		internal TDataSource LinkSource
		{
			get
			{
				if (fLinkSource == null)
				{
					fLinkSource = new TDataSource(null);
					fLinkSource.DataSet = this;
				}
				return fLinkSource;
			}
		}

		// ---------------------------------------------------------------- IStaticContext, services

		IEcoTypeSystem IStaticContext.TypeSystem
		{
			get { return GetTypeSystem(); }
		}

		IOclTypeService IStaticContext.OclTypeService
		{
			get { return GetOclTypeService(); }
		}

		IExternalVariableList IStaticContext.VariableList
		{
			get { return EffectiveVariables(); }
		}

		IClassifier IStaticContext.StaticUmlType
		{
			get { return GetStaticUmlType(); }
		}

		IOclPsTypeService IStaticContext.OclPsTypeService
		{
			get { return GetEcoService(typeof(IOclPsTypeService)) as IOclPsTypeService; }
		}

		IActionLanguageTypeService IStaticContext.ActionLanguageTypeService
		{
			get { return GetEcoService(typeof(IActionLanguageTypeService)) as IActionLanguageTypeService; }
		}

		object IEcoServiceProvider.GetEcoService(Type serviceType)
		{
			return GetEcoService(serviceType);
		}

		/// <summary>
		/// The static context of one item: the item type of the handle's static type, with the
		/// handle's type system and variables. The columns are written in it.
		/// </summary>
		internal sealed class TItemStaticContext : TPersistent, IStaticContext
		{
			private readonly TElementHandle fHandle;

			public TItemStaticContext(TElementHandle Handle)
			{
				fHandle = Handle;
			}

			public IEcoTypeSystem TypeSystem { get { return fHandle.GetTypeSystem(); } }
			public IClassifier StaticUmlType { get { return HandleUtils.ItemType(((IStaticContext) fHandle).StaticUmlType); } }
			public IExternalVariableList VariableList { get { return fHandle.EffectiveVariables(); } }
			public IOclTypeService OclTypeService { get { return fHandle.GetOclTypeService(); } }
			public IOclPsTypeService OclPsTypeService { get { return ((IStaticContext) fHandle).OclPsTypeService; } }
			public IActionLanguageTypeService ActionLanguageTypeService { get { return ((IStaticContext) fHandle).ActionLanguageTypeService; } }
		}
	}
}
