/*
 * Exposes model elements to .NET data binding through handle components. ElementHandle builds a
 * HandleAdapter on first use from its columns, nestings and presentation flags, and forwards every
 * IList, ITypedList and IBindingList member to the list that adapter renders. It also tells
 * subscribers, through three publishers, when its element, its static context or its active state
 * changes. RootedHandle takes its element from another handle, its RootHandle: it subscribes to
 * the root's three publishers and recomputes its element on the next read, through a deriver.
 * AbstractCursorHandle and CursorHandle pick the element at Position in the root's collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

using Eco.Exceptions;
using Eco.Globalization;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;
using Eco.Support.Deriver;
using Eco.ObjectRepresentation;

namespace Eco.Handles
{
	/// <summary>
	/// Base for handles that carry one element and present it to data binding. Subclasses supply
	/// the type system, OCL type service, static type, service lookup and the Active rule through
	/// the abstract members.
	/// </summary>
	public abstract class ElementHandle : Component, IStaticContext, IEcoServiceProvider, ISubscribableElementProvider, IElementProvider, ITypedList, IBindingList, IList, ICollection, IEnumerable
	{
		protected abstract IEcoTypeSystem GetTypeSystem();
		protected abstract IOclTypeService GetOclTypeService();
		protected abstract IClassifier GetStaticUmlType();
		protected abstract object GetEcoService(Type serviceType);

		/// <summary>
		/// Created on first use by RenderedListDescriptor. While it is still null, configuration
		/// changes skip reconfiguring it, because the first build reads the current settings
		/// anyway.
		/// </summary>
		private HandleAdapter m_ListDescriptor;
		
		private ColumnCollection m_Columns;
		private NestingCollection m_Nestings;
		/// <summary>
		/// Backing field for InternalElement. The property setter checks values against the static
		/// type, while Dispose clears this field directly.
		/// </summary>
		private IElement m_InternalElement;
		/// <summary>
		/// The subscriber currently listening to the Variables collection. It is deactivated and
		/// replaced each time Variables changes.
		/// </summary>
		private VariablesChangedAdapter m_VariablesChangedAdapter;
		private OclVariables m_Variables;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public abstract bool Active
		{
			get;
		}
		
		/// <summary>
		/// Disabling first raises ActiveChanged, so subscribers see the handle go inactive before
		/// its element and variables are dropped.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Enabled = false;

				m_InternalElement = null;
				m_Variables = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every IList, ITypedList and IBindingList member of this class goes through here, so the
		/// first call to any of them builds the adapter.
		/// </summary>
		public IList GetList()
		{
			return RenderedListDescriptor.List;
		}

		/// <summary>
		/// Builds the adapter lazily and configures it from the current columns, nestings and
		/// flags. Later configuration changes reconfigure this same instance rather than making a
		/// new one.
		/// </summary>
		private HandleAdapter RenderedListDescriptor
		{
			get
			{
				if (m_ListDescriptor == null)
				{
					m_ListDescriptor = new HandleAdapter(this);
					m_ListDescriptor.SetupProperties(Columns, AddDefaultProperties, AddDefaultNestings, AddExternalId, Nestings, DesignMode);
				}
				return m_ListDescriptor;
			}
		}

		/// <summary>
		/// Compares case-insensitively, so a feature "Name" counts as present when a column "name"
		/// already exists.
		/// </summary>
		private bool ColumnNameExists(string name)
		{
			for (int i = 0; i < Columns.Count; i++)
				if (name.ToLower() == Columns[i].Name.ToLower())
					return true;
			return false;
		}

		/// <summary>
		/// Builds an OCL column that reads the feature from the row's element; for a feature named
		/// Total the expression is "self.Total". Association ends are marked Nested.
		/// </summary>
		private AbstractColumn MakeNewColumn(IStructuralFeature sf)
		{
			OclColumn c = new OclColumn();
			c.Expression = "self." + sf.Name;
			c.Name = sf.Name;
			c.Nested = sf is IAssociationEnd;
			return c;
		}
		
		/// <summary>
		/// Adds one column per attribute and per named, navigable association end of the item type,
		/// skipping names already taken, so a second call adds nothing new. A primitive item type
		/// gets a single unnamed "self" column. Any other classifier, or none, adds nothing.
		/// </summary>
		public void CreateDefaultColumns()
		{
			// Columns describe rows, so the classifier used here is the item type taken from the
			// handle's static type, not the static type itself.
			IClassifier ci = HandleUtils.ItemType(((IStaticContext)this).StaticUmlType);
			if (ci is IClass)
			{
				IClass iclass = ci as IClass;

				for (int i = 0;i<= iclass.EcoClass.AllStructuralFeatures.Count-1; i++)
				{
					IStructuralFeature sf = iclass.EcoClass.AllStructuralFeatures[i];
					if (sf is IAttribute)
					{
						if (!ColumnNameExists(sf.Name))
							Columns.Add(MakeNewColumn(sf));
					}
					else if (sf is IAssociationEnd)
					{
						IAssociationEnd assocEnd = (IAssociationEnd) sf;
						// Unnamed or non-navigable ends are skipped. An unnamed end would
						// otherwise produce the bare expression "self." and an empty column name.
						if ((assocEnd.Name.Length > 0) && (assocEnd.IsNavigable) && (!ColumnNameExists(assocEnd.Name)))
							Columns.Add(MakeNewColumn(sf));
					}
				}
			}
			else if (ci is IPrimitiveType)
			{
				OclColumn c = new OclColumn();
				c.Expression = "self";
				Columns.Add(c);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizableDescription("sPropertyColumns"), LocalizableCategory("sCategoryPresentation")]
		public ColumnCollection Columns
		{
			get 
			{
				// Created on first access with a static context for the item type, and hooked so
				// that any edit to the collection reconfigures the adapter.
				if (m_Columns == null)
				{
					m_Columns = new ColumnCollection(new ItemStaticContext(this));
					m_Columns.OnChange += new EventHandler(ColumnsOrNestingsChanged); 
				}
				return m_Columns;
			}
		}

		[LocalizableDescription("sPropertyNestings"), LocalizableCategory("sCategoryPresentation")]
		[Editor("CollectionEditor", "UITypeEditor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NestingCollection Nestings
		{
			get 
			{
				// Built the same way as Columns, so editing either collection goes through the
				// same reconfiguration.
				if (m_Nestings == null)
				{
					m_Nestings = new NestingCollection(this);
					m_Nestings.OnChange += new EventHandler(ColumnsOrNestingsChanged); 
				}
				return m_Nestings;
			}
		}
		
		[LocalizableDescription("sPropertyAddDefaultProperties"), LocalizableCategory("sCategoryPresentation")]
		[DefaultValue(true)]
		public bool AddDefaultProperties
		{
			get { return m_AddDefaultProperties; }
			set
			{
				// This flag and the ones after it reconfigure only when the value really changes,
				// so assigning the current value does nothing.
				if (value != m_AddDefaultProperties)
				{
					m_AddDefaultProperties = value; 
					ColumnsOrNestingsChanged(this, EventArgs.Empty);
				}
			}
		}

		[LocalizableDescription("sPropertyAddExternalId"), LocalizableCategory("sCategoryPresentation")]
		[DefaultValue(false)]
		public bool AddExternalId
		{
			get { return m_AddExternalId; }
			set
			{
				if (value != m_AddExternalId)
				{
					m_AddExternalId = value; 
					ColumnsOrNestingsChanged(this, EventArgs.Empty);
				}
			}
		}
		
		[DefaultValue(false), LocalizableCategory("sCategoryPresentation")]
		[LocalizableDescription("sPropertyAddDefaultNestings")]
		public bool AddDefaultNestings
		{
			get { return m_AddDefaultNestings; } 
			set
			{
				if (value != m_AddDefaultNestings)
				{
					m_AddDefaultNestings = value; 
					ColumnsOrNestingsChanged(this, EventArgs.Empty);
				}
			}
		}
		
		/// <summary>Adds the column "self": the row's element itself (e.g. the value member of a combo box).</summary>
		[DefaultValue(false), LocalizableCategory("sCategoryPresentation")]
		public bool AddSelfColumn
		{
			get { return m_AddSelfColumn; }
			set
			{
				if (value != m_AddSelfColumn)
				{
					m_AddSelfColumn = value;
					ColumnsOrNestingsChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>Enabled puts a row with no element first in the list (each column shows its NullElementRepresentation).</summary>
		[DefaultValue(NullRowMode.None), LocalizableCategory("sCategoryPresentation")]
		public NullRowMode NullRowMode
		{
			get { return m_NullRowMode; }
			set
			{
				if (value != m_NullRowMode)
				{
					m_NullRowMode = value;
					ColumnsOrNestingsChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Reconfigures only an adapter that already exists. Before that point, the first GetList
		/// call builds it from the current settings.
		/// </summary>
		private void ColumnsOrNestingsChanged(object sender, EventArgs e)
		{
			if (m_ListDescriptor != null)
				RenderedListDescriptor.SetupProperties(Columns, AddDefaultProperties, AddDefaultNestings, AddExternalId, Nestings, DesignMode);
		}
		
		
		[LocalizableCategory("sCategoryPresentation")]
		[LocalizableDescription("sPropertyDeriveValue")]
		public event DeriveEventHandler DeriveValue
		{
			add
			{
				// Adding a handler goes through RenderedListDescriptor, so it creates the adapter
				// if needed. Handlers are stored on the adapter's tuple descriptor, not on the
				// handle.
				RenderedListDescriptor.TupleDescriptor.DeriveValue += value;
			}
			remove
			{
				RenderedListDescriptor.TupleDescriptor.DeriveValue -= value;
			}
		}

		[LocalizableCategory("sCategoryPresentation")]
		[LocalizableDescription("sPropertyDeriveValue")]
		public event ReverseDeriveEventHandler ReverseDeriveValue
		{
			add
			{
				RenderedListDescriptor.TupleDescriptor.ReverseDeriveValue += value;
			}
			remove
			{
				RenderedListDescriptor.TupleDescriptor.ReverseDeriveValue -= value;
			}
		}

		public object RenderElement(IElement element)
		{
			// Returns the adapter's rendered row object for the given element.
			return RenderedListDescriptor.GetRenderedTupleForElement(element);
		}

		/// <summary>
		/// Looks up the named property among the rendered list's item properties and writes the
		/// value to the given row. With autoConvert the property's own type converter is applied
		/// first, for example turning the text "12" into a number for a numeric column.
		/// </summary>
		public void SetRenderedElementProperty(object item, string propertyName, object value, bool autoConvert)
		{
			PropertyDescriptor pd = ((ITypedList) this).GetItemProperties(null)[propertyName];
			if (autoConvert)
				value = pd.Converter.ConvertFrom(value);
			pd.SetValue(item, value);
		}

		#region Implementation of IStaticContext

		IEcoTypeSystem IStaticContext.TypeSystem
		{
			get
			{
				return GetTypeSystem();
			}
		}


		IOclTypeService IStaticContext.OclTypeService
		{
			get
			{
				return GetOclTypeService();
			}
		}

		/// <summary>
		/// OCL variables come from EffectiveVariables, which RootedHandle overrides to reuse its
		/// root's variables.
		/// </summary>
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
			// Both services here are found through GetEcoService. The as-cast gives null when the
			// lookup returns nothing or an object of another type.
			get { return GetEcoService(typeof(IOclPsTypeService)) as IOclPsTypeService; }
		}

		IActionLanguageTypeService IStaticContext.ActionLanguageTypeService
		{
			get { return GetEcoService(typeof(IActionLanguageTypeService)) as IActionLanguageTypeService; }
		}

		#endregion


		#region IEcoServiceProvider Members

		object IEcoServiceProvider.GetEcoService(Type serviceType)
		{
			return GetEcoService(serviceType);
		}

		#endregion

		#region ISubscribableElementProvider Members

		/// <summary>
		/// The three publishers notify subscribers of element changes, static context changes and
		/// possible changes of Active, in that order.
		/// </summary>
		private readonly Publisher m_ElementChangedPublisher = new Publisher();
		private readonly Publisher m_StaticContextChangedPublisher = new Publisher();
		private readonly Publisher m_ActiveChangedPublisher = new Publisher();

		public void SubscribeToStaticContext(ISubscriber subscriber)
		{
			m_StaticContextChangedPublisher.AddSubscription(subscriber);
		}

		/// <summary>
		/// Called by Element before it returns InternalElement. RootedHandle overrides it to bring
		/// its derived element up to date.
		/// </summary>
		protected virtual void EnsureInternalElement()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IElement Element
		{
			get
			{
				// An inactive handle reports null even if InternalElement still holds a value.
				if (Active)
				{
					EnsureInternalElement();
					return InternalElement;
				}
				else
				{
					return null;
				}
			}
		}
        

		public void SubscribeToElement(ISubscriber subscriber)
		{
			m_ElementChangedPublisher.AddSubscription(subscriber);
		}

		#endregion

		/// <summary>
		/// Acts through DisplayQueue.DisplayAll, unlike EnsureBindingList below, which brings only
		/// this handle's adapter up to date.
		/// </summary>
		public static void EnsureAllBindingLists()
		{
			DisplayQueue.DisplayAll();
		}
		public void EnsureBindingList()
		{
			RenderedListDescriptor.EnsureCurrent();
		}

		private bool m_AddDefaultProperties = true;
		private bool m_AddExternalId = false;
		private bool m_AddDefaultNestings = false;
		private bool m_AddSelfColumn = false;
		private NullRowMode m_NullRowMode = NullRowMode.None;
		
		/// <summary>
		/// Only notifies subscribers; it does not recompute the element itself.
		/// </summary>
		protected void ElementChanged()
		{
			m_ElementChangedPublisher.Send(this, EventArgs.Empty);
		}

		/// <summary>
		/// Base rule: the handle's own variable collection, or null when no Variables component is
		/// set.
		/// </summary>
		protected virtual IExternalVariableList EffectiveVariables()
		{
			if (this.Variables == null)
			{
				return null;
			}
			else
			{
				return this.Variables.OclVariableCollection;
			}
		}

		/// <summary>
		/// Routes change notifications from the variables collection to StaticContextChanged on the
		/// owning handle.
		/// </summary>
		private class VariablesChangedAdapter : SubscriberAdapterBase
		{
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((ElementHandle) actualSubscriber).StaticContextChanged();
			}

			public VariablesChangedAdapter(object subscriber) : base(subscriber)
			{}
		}

		/// <summary>
		/// Static-context subscribers are told first, then an existing adapter is rebuilt for the
		/// new context, and last the element subscribers are notified.
		/// </summary>
		protected virtual void StaticContextChanged()
		{
			m_StaticContextChangedPublisher.Send(this, EventArgs.Empty);
			if (m_ListDescriptor != null)
				RenderedListDescriptor.SetupProperties(Columns, AddDefaultProperties, AddDefaultNestings, AddExternalId, Nestings, DesignMode);
			ElementChanged();
		}

		protected void CheckType()
		{
			// A null element or a null static type passes. Otherwise the element's type must be
			// the static type or a subtype of it.
			if ((Element != null) && (GetStaticUmlType() != null) && (!Element.UmlType.EcoClassifier.IsA(GetStaticUmlType())))
				throw new EcoException(ResManager.GetString(this, "sTypeMismatchInHandle",
					Element.UmlType.Name, (GetStaticUmlType()).Name));
		}

		protected IElement InternalElement
		{
			get { return m_InternalElement; }
			set
			{
				// Applies the same type check as CheckType to the incoming value, so a mismatched
				// element is rejected before it is stored.
				if ((value != null) && (GetStaticUmlType() != null) && (!value.UmlType.EcoClassifier.IsA(GetStaticUmlType())))
					throw new EcoException(ResManager.GetString(this, "sStaticTypeNotMatching",
						value.UmlType.Name, GetStaticUmlType().Name));
				m_InternalElement = value;
			}
		}

		/// <summary>
		/// The base handle refers to no component. RootedHandle answers true for any handle in its
		/// root chain.
		/// </summary>
		protected virtual bool RefersToComponent(object component)
		{
			return false;
		}

		/// <summary>
		/// RootedHandle overrides this to mark its derivation stale and announce an element change
		/// before calling here.
		/// </summary>
		protected virtual void ActiveChanged()
		{
			m_ActiveChangedPublisher.Send(this, EventArgs.Empty);
		}


		public void SubscribeToActive(ISubscriber subscriber)
		{
			m_ActiveChangedPublisher.AddSubscription(subscriber);
		}

		private bool m_Enabled = true;
		[DefaultValue(true)]
		[LocalizableCategory("sCategoryPresentation")]
		[LocalizableDescription("sPropertyEnabled")]
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
			set
			{
				// Changing Enabled raises ActiveChanged, since Active in RootedHandle depends on
				// Enabled.
				if (Enabled != value)
				{
					m_Enabled = value;
					ActiveChanged();
				}
			}
		}

		[Browsable(true)]
		[LocalizableCategory("sCategoryOCL")]
		[DefaultValue(null)]
		[LocalizableDescription("sPropertyVariables")]
		public OclVariables Variables
		{
			get { return m_Variables; }
			set
			{
				// Rejects a Variables component that links back to this handle, then stores it,
				// announces the static context change, and moves the listener to the new
				// collection. The old listener is deactivated even when the new value is null, so
				// clearing Variables stops the forwarding.
				if (value != Variables)
				{
					if ((value != null) && value.LinksToHandle(this))
						throw new EcoException(ResManager.GetString(this, "sCircularReference"));
					m_Variables = value;
					StaticContextChanged();

					if (m_VariablesChangedAdapter != null)
						m_VariablesChangedAdapter.Deactivate();
					m_VariablesChangedAdapter = new VariablesChangedAdapter(this);
					if (value != null)
						((IExternalVariableList)value.OclVariableCollection).Subscribe(m_VariablesChangedAdapter);
				}
			}
		}

		#region Delegation of IList, ITypedList, and IBindingList
		/// <summary>
		/// Each member in this region forwards to GetList(). The typed-list and binding-list
		/// members cast that list with as.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{return GetList().GetEnumerator();}

		bool ICollection.IsSynchronized
		{get {return GetList().IsSynchronized;}}

		int ICollection.Count
		{get {return GetList().Count;}}

		void ICollection.CopyTo(Array array, int index)
		{GetList().CopyTo(array, index);}

		object ICollection.SyncRoot
		{get {return GetList().SyncRoot;}}

		bool IList.IsReadOnly
		{get {return GetList().IsReadOnly;}}

		object IList.this[int index]
		{
			get {return GetList()[index];}
			set {GetList()[index] = value;}
		}
		void IList.RemoveAt(int index)
		{GetList().RemoveAt(index);}

		void IList.Insert(int index, object value)
		{GetList().Insert(index, value);}

		void IList.Remove(object value)
		{GetList().Remove(value);}

		bool IList.Contains(object value)
		{return GetList().Contains(value);}

		void IList.Clear()
		{GetList().Clear();}

		int IList.IndexOf(object value)
		{return GetList().IndexOf(value);}

		int IList.Add(object value)
		{return GetList().Add(value);}

		bool IList.IsFixedSize
		{get {return GetList().IsFixedSize;}}

		private ITypedList GetTypedList()
		{return GetList() as ITypedList;}

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{return GetTypedList().GetItemProperties(listAccessors);}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{return GetTypedList().GetListName(listAccessors);}

		private IBindingList GetBindingList()
		{return GetList() as IBindingList;}

		bool IBindingList.AllowEdit
		{get {return GetBindingList().AllowEdit;}}

		bool IBindingList.AllowNew
		{get {return GetBindingList().AllowNew;}}

		bool IBindingList.AllowRemove
		{get {return GetBindingList().AllowRemove;}}

		bool IBindingList.IsSorted
		{get {return GetBindingList().IsSorted;}}

		ListSortDirection IBindingList.SortDirection
		{get {return GetBindingList().SortDirection;}}

		PropertyDescriptor IBindingList.SortProperty
		{get {return GetBindingList().SortProperty;}}

		bool IBindingList.SupportsChangeNotification
		{get {return GetBindingList().SupportsChangeNotification;}}

		bool IBindingList.SupportsSearching
		{get {return GetBindingList().SupportsSearching;}}

		bool IBindingList.SupportsSorting
		{get {return GetBindingList().SupportsSorting;}}

		void IBindingList.AddIndex(PropertyDescriptor prop)
		{GetBindingList().AddIndex(prop);}

		object IBindingList.AddNew()
		{return GetBindingList().AddNew();}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{GetBindingList().ApplySort(property, direction);}

		int IBindingList.Find(PropertyDescriptor prop, object key)
		{return GetBindingList().Find(prop, key);}

		void IBindingList.RemoveIndex(PropertyDescriptor prop)
		{GetBindingList().RemoveIndex(prop);}

		void IBindingList.RemoveSort()
		{GetBindingList().RemoveSort();}

		event ListChangedEventHandler IBindingList.ListChanged
		{
			add {GetBindingList().ListChanged += value;}
			remove {GetBindingList().ListChanged -= value;}
		}
		#endregion
	}

	/// <summary>
	/// A handle whose element comes from its RootHandle. It subscribes to the root's element,
	/// static context and active publishers. A deriver recomputes the element lazily when Element
	/// is read after something upstream changed.
	/// </summary>
	[Designer(
		 "Elrevia.Eco.Handles.Design.RootedHandleDesigner, Elrevia.Eco.Handles.Design",
		 typeof (IDesigner) )]
	public abstract class RootedHandle : ElementHandle
	{
		/// <summary>
		/// Created in the constructor and used by MarkSubscriptionOutOfDate and
		/// EnsureInternalElement.
		/// </summary>
		private AbstractDeriver deriver;
		private Handles.ElementHandle rootHandle;

		/// <summary>
		/// These three adapters are replaced, and the previous ones deactivated, whenever
		/// RootHandle changes, so notifications from an old root stop reaching this handle.
		/// </summary>
		private RootElementChangedAdapter rootChangedAdapter;
		private RootStaticContextChangedAdapter rootStaticContextChangedAdapter;
		private ActiveChangedAdapter m_ActiveChangedAdapter;

		private VariableAdder variableAdder;
		
		/// <summary>
		/// Cache for EffectiveVariables, cleared on each static context change and on each change
		/// of AddRootVariables.
		/// </summary>
		private IExternalVariableList effectiveVariables;

		#region Implementation of abstract bases
		/// <summary>
		/// Subclasses compute InternalElement from the root here. With non-null subscribers the
		/// derivation is also subscribed; the deriver passes nulls when no subscription is wanted.
		/// </summary>
		protected abstract void DeriveAndSubscribe(ISubscriber valueChangeSubscriber, ISubscriber resubscribeSubscriber);
		

		protected sealed override IOclTypeService GetOclTypeService()
		{
			return EffectiveRootStaticContext.OclTypeService;
		}

		/// <summary>
		/// Services come from the root handle while this handle is active. An inactive handle
		/// returns null for every service, including the OCL service used by cursor derivation.
		/// </summary>
		protected sealed override object GetEcoService(Type serviceType)
		{
			if (Active)
			{
				IEcoServiceProvider ecoServices = this.RootHandle;
				return ecoServices.GetEcoService(serviceType);
			}
			return null;
		}

		/// <summary>
		/// The root's element changed, so the derived element is stale and is recomputed on the
		/// next read.
		/// </summary>
		internal void EffectiveRootValueChanged()
		{
			MarkSubscriptionOutOfDate();
		}

		protected override void StaticContextChanged()
		{
			// The cached variables are cleared before the base class notifies subscribers and
			// rebuilds the adapter, so those steps see the current variable list.
			effectiveVariables = null;
			base.StaticContextChanged();
		}

		/// <summary>
		/// A static context change at the root changes this handle's context as well, and makes the
		/// derived element stale. The cache is cleared again afterwards, because a call to
		/// EffectiveVariables during those steps could have filled it again.
		/// </summary>
		internal void RootStaticContextChanged()
		{
			StaticContextChanged();
			EffectiveRootValueChanged();
			effectiveVariables = null;
		}

		/// <summary>
		/// The root's element, which is also null whenever the root itself is inactive.
		/// </summary>
		protected IElement EffectiveRootValue()
		{
			if (RootHandle != null)
				return RootHandle.Element;
			else
				return null;
		}

		#endregion

		/// <summary>
		/// Marks the derivation stale, tells element subscribers, then lets the base notify active
		/// subscribers.
		/// </summary>
		protected override void ActiveChanged()
		{
			MarkSubscriptionOutOfDate();
			ElementChanged();
			base.ActiveChanged();
		}

  		protected void MarkSubscriptionOutOfDate()
		{
			deriver.MarkSubscriptionOutOfDate();
		}

  		protected override void EnsureInternalElement()
		{
			deriver.EnsureCurrent();
		}

		#region RootHandleDeriver class
		/// <summary>
		/// Connects the generic deriver to this handle. Out-of-date notices become ElementChanged,
		/// and derivation calls DeriveAndSubscribe with the deriver's own subscribers when
		/// subscribing, or with nulls when not.
		/// </summary>
		private sealed class RootedHandleDeriver : AbstractDeriver
		{
			private RootedHandle rootedHandle;
			protected override void DoNotifyOutOfDate()
			{
				rootedHandle.ElementChanged();
			}

			protected override void DoDeriveAndSubscribe(bool subscribe)
			{
				if (subscribe)
				{
					rootedHandle.DeriveAndSubscribe(ReevaluateSubscriber,ResubscribeSubscriber);
				}
				else
				{
					rootedHandle.DeriveAndSubscribe(null, null);
				}
			}

			public RootedHandleDeriver(RootedHandle OwningRootedHandle)
			{
				rootedHandle = OwningRootedHandle;
			}
		}
		#endregion

		#region VariableAdder class
		/// <summary>
		/// A static context seen through the root. Each member returns the root's value, or null
		/// when there is no root, except VariableList, which comes from the owner's
		/// EffectiveVariables.
		/// </summary>
		private sealed class VariableAdder : IStaticContext
		{
			private RootedHandle owner;

			private IStaticContext RootContext
			{
				get { return owner.RootHandle; }
			}

			public VariableAdder(RootedHandle owner)
			{
				this.owner = owner;
			}

			IEcoTypeSystem IStaticContext.TypeSystem
			{
				get
				{
					if (RootContext != null)
						return RootContext.TypeSystem;
					return null;
				}
			}

			IOclTypeService IStaticContext.OclTypeService
			{
				get
				{
					if (RootContext != null)
						return RootContext.OclTypeService;
					return null;
				}
			}

			IExternalVariableList IStaticContext.VariableList
			{
				get { return owner.EffectiveVariables(); }
			}

			IClassifier IStaticContext.StaticUmlType
			{
				get
				{
					if (RootContext != null)
						return RootContext.StaticUmlType;
					return null;
				}
			}

			IOclPsTypeService IStaticContext.OclPsTypeService
			{
				get
				{
					if (RootContext != null)
						return RootContext.OclPsTypeService;
					return null;
				}
			}

			IActionLanguageTypeService IStaticContext.ActionLanguageTypeService
			{
				get
				{
					if (RootContext != null)
						return RootContext.ActionLanguageTypeService;
					return null;
				}
			}
		}
		#endregion

		/// <summary>
		/// Type system and OCL type service for this handle are read through this adapter, so they
		/// follow whichever root is set at the time of the call.
		/// </summary>
		protected IStaticContext EffectiveRootStaticContext
		{
			get
			{
				return variableAdder;
			}
		}

		private bool addRootVariables = false;

		/// <summary>
		/// deriver and variableAdder are created here, so the overrides that use them work from
		/// construction on.
		/// </summary>
		protected RootedHandle()
		{
			deriver = new RootedHandleDeriver(this);
			variableAdder = new VariableAdder(this);
		}


		protected sealed override IEcoTypeSystem GetTypeSystem()
		{
			return EffectiveRootStaticContext.TypeSystem;
		}

		/// <summary>
		/// Walks up the chain of roots. Example: if C is rooted on B and B on A, then
		/// C.IsRootLinkedTo(A) is true. The walk stops at a root that is not a RootedHandle. With
		/// no root set, passing null also returns true.
		/// </summary>
		public bool IsRootLinkedTo(ElementHandle handle)
		{
			if (handle == RootHandle)
				return true;
			else
				return (RootHandle is RootedHandle) && (RootHandle as RootedHandle).IsRootLinkedTo(handle);
		}
		
		protected override bool RefersToComponent(object component)
		{
			// Returns true when the base class already reports the component, or when the
			// component is a handle anywhere in this handle's root chain.
			bool result = base.RefersToComponent (component);
			if (!result && component is ElementHandle)
				result = IsRootLinkedTo(component as ElementHandle);
			return result;
		}

		private sealed class ActiveChangedAdapter : SubscriberAdapterBase
		{
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				(actualSubscriber as RootedHandle).ActiveChanged();
			}

			public ActiveChangedAdapter(object subscriber) : base(subscriber)
			{}
		}

		private sealed class RootElementChangedAdapter : SubscriberAdapterBase
		{
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				(actualSubscriber as RootedHandle).EffectiveRootValueChanged();
			}
			
			public RootElementChangedAdapter(object subscriber) : base(subscriber){}
		}

		private sealed class RootStaticContextChangedAdapter : SubscriberAdapterBase
		{
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				(actualSubscriber as RootedHandle).RootStaticContextChanged();
			}
			
			public RootStaticContextChangedAdapter(object subscriber) : base(subscriber){}
		}

		[LocalizableDescription("sPropertyRootHandle"), LocalizableCategory("sCategoryConnections")]
		[Editor("Elrevia.Eco.Handles.Design.RootHandleEditor, Elrevia.Eco.Handles.Design",
			typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(RootHandleConverter))]
		[Browsable(true), DefaultValue(null)]
		public ElementHandle RootHandle
		{
			get {return rootHandle;}
			set
			{
				// Rejects this handle itself, or any handle already rooted on this one. Then it
				// swaps the three adapters and subscribes the fresh ones to the new root.
				// ActiveChanged is raised only when going from no root to a root or from a root to
				// none. Every change ends with RootStaticContextChanged, which also marks the
				// element stale.
				if (RootHandle != value)
				{
					if (value == this
						|| (value is RootedHandle)
							&& (value as RootedHandle).IsRootLinkedTo(this))
						throw new EcoException(ResManager.GetString(this, "sCircularReference"));

					Handles.ElementHandle wasRootHandle = rootHandle;

					if (rootChangedAdapter != null)
						rootChangedAdapter.Deactivate();
					if (rootStaticContextChangedAdapter != null)
						rootStaticContextChangedAdapter.Deactivate();
					if (m_ActiveChangedAdapter != null)
						m_ActiveChangedAdapter.Deactivate();

					rootChangedAdapter = new RootElementChangedAdapter(this);
					rootStaticContextChangedAdapter = new RootStaticContextChangedAdapter(this);
					m_ActiveChangedAdapter = new ActiveChangedAdapter(this);
				
					rootHandle = value;
					if (RootHandle != null)
					{
						RootHandle.SubscribeToElement(rootChangedAdapter);
						RootHandle.SubscribeToStaticContext(rootStaticContextChangedAdapter);
						RootHandle.SubscribeToActive(m_ActiveChangedAdapter);
					}
					if ((wasRootHandle == null) || (value == null))
						ActiveChanged();
					RootStaticContextChanged();
				}
			}
		}

		/// <summary>
		/// The result is cached in effectiveVariables until a static context change clears it.
		/// With AddRootVariables set and Variables null, the root's list is used. In every other
		/// case our own Variables collection is used, or null if there is none.
		/// </summary>
		protected override IExternalVariableList EffectiveVariables()
		{
			if (effectiveVariables == null)
			{
				IStaticContext rootSC = RootHandle;
				// The root is read through its IStaticContext implementation, so for a rooted root
				// its own EffectiveVariables decides, which can in turn reach further up the
				// chain.
				if (addRootVariables && (RootHandle != null) && (rootSC.VariableList != null))
				{
					if (Variables == null)
					{
						effectiveVariables = rootSC.VariableList;
					}
					else
					{
						effectiveVariables = Variables.OclVariableCollection;
					}
				}
				else if (Variables == null)
				{
					effectiveVariables = null;
				}
				else
				{
					effectiveVariables = Variables.OclVariableCollection;
				}
			}

			return effectiveVariables;
		}

		[LocalizableDescription("sPropertyAddRootVariables"), LocalizableCategory("sCategoryOCL")]
		[DefaultValue(false), Browsable(true)]
		public bool AddRootVariables
		{
			get {return addRootVariables;}
			set
			{
				// Changing the flag goes through StaticContextChanged, which clears the variables
				// cache, so the next EffectiveVariables call recomputes it.
				if (AddRootVariables != value)
				{
					addRootVariables = value;
					StaticContextChanged();
				}
			}
		}

	
		public override bool Active
		{
			get
			{
				// Requires this handle to be enabled and its root to be present and active. For
				// rooted roots the same test repeats up the chain, so disabling any handle above
				// deactivates all handles below it.
				return Enabled && (RootHandle != null) && RootHandle.Active;
			}
		}
	}

	[ToolboxBitmap(typeof (CursorHandle), "Elrevia.Eco.Handles.CursorHandle.bmp")]
	[ToolboxItem(true)]
	public sealed class CursorHandle : AbstractCursorHandle
	{
		/// <summary>
		/// -1 is the initial value and selects no element.
		/// </summary>
		private int m_Position = -1;

		public CursorHandle() : base()
		{}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override int Position
		{
			get { return m_Position; }
			set
			{
				// Only a real change marks the derivation stale. The element is recomputed on the
				// next read of Element.
				if (value != m_Position)
				{
					m_Position = value;
					MarkSubscriptionOutOfDate();
				}
			}
		}
	}


	/// <summary>
	/// Selects one element of the root element's collection, by Position.
	/// </summary>
	public abstract class AbstractCursorHandle : RootedHandle
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public abstract int Position
		{ get; set; }

		protected override IClassifier GetStaticUmlType()
		{
			// Without a root there is no static type. Otherwise the item type of the root's static
			// type is used, read through the variable adder.
			if (RootHandle == null)
			{
				return null;
			}

			return HandleUtils.ItemType(EffectiveRootStaticContext.StaticUmlType);
		}

		protected override void DeriveAndSubscribe(ISubscriber valueChangeSubscriber, ISubscriber resubscribeSubscriber)
		{
			// While inactive, the element is always null. While active, the root value is handed
			// to the OCL service with the deriver's subscribers, and then the element at Position
			// is taken. Example: with a root collection of three items, Position 2 gives the third
			// item, and Position 3 gives null.
			if (Active)
			{
				IElement rootValue = EffectiveRootValue();

				try
				{
					IOclService pcs = (IOclService)GetEcoService(typeof (IOclService));
					// If the root provides no OCL service, this step is skipped and the element is
					// still selected by Position.
					if (pcs != null)
					{
						pcs.EvaluateAndSubscribe(rootValue,
							EffectiveVariables(), "", // EffectiveRootVariablePrefix
							valueChangeSubscriber, resubscribeSubscriber);
					}

					if ((rootValue != null) && (Position != -1))
					{
						// Reading RootHandle.Element runs the root's own EnsureInternalElement, so
						// the root's element is brought up to date before it is indexed.
						IElementCollection ic = RootHandle.Element.GetAsCollection();

						// A Position equal to or beyond Count yields null rather than an index
						// error.
						if (ic.Count > Position)
							this.InternalElement = RootHandle.Element.GetAsCollection()[Position];
						else
							this.InternalElement = null;
					}
					else
						InternalElement = null;
				}
				catch (Exception e)
				{
					throw e;
				}
			}
			else
				InternalElement = null;
		}
	}

}
