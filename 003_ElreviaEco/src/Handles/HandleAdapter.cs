using System;
using System.Collections;
using System.ComponentModel;
using Eco.Exceptions;
using Eco.Globalization;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>
	/// Renders what an element handle holds for data binding: a list (ITypedList, IBindingList) of
	/// rows, one per item of the handle's element, whose properties are the handle's columns, the
	/// members of the item type (AddDefaultProperties), its external id (AddExternalId) and child
	/// lists for nested columns (laid out by the handle's nestings).
	/// </summary>
	internal sealed class HandleAdapter
	{
		private readonly ElementHandle m_Handle;
		private readonly TupleDescriptorImpl m_TupleDescriptor;
		private readonly RenderedList m_List;
		private readonly ElementChangedAdapter m_ElementChangedAdapter;

		public HandleAdapter(ElementHandle handle)
		{
			m_Handle = handle;
			m_TupleDescriptor = new TupleDescriptorImpl(this, null);
			// Must come after the descriptor is assigned: the RenderedList constructor compares
			// its descriptor with adapter.TupleDescriptor to decide whether it is the root list.
			m_List = new RenderedList(this, m_TupleDescriptor, null);
			m_ElementChangedAdapter = new ElementChangedAdapter(this);
			// Any change of the handle's element marks the rendered list out of date through
			// ElementChangedAdapter.
			handle.SubscribeToElement(m_ElementChangedAdapter);
		}

		internal ElementHandle Handle
		{
			get { return m_Handle; }
		}

		public IList List
		{
			get { return m_List; }
		}

		public TupleDescriptorImpl TupleDescriptor
		{
			get { return m_TupleDescriptor; }
		}

		internal object GetService(Type serviceType)
		{
			return ((IEcoServiceProvider)m_Handle).GetEcoService(serviceType);
		}

		internal IStaticContext StaticContext
		{
			get { return m_Handle; }
		}

		/// <summary>Takes a new layout. The bound controls are told that the properties changed.</summary>
		public void SetupProperties(ColumnCollection columns, bool addDefaultProperties, bool addDefaultNestings, bool addExternalId, NestingCollection nestings, bool designMode)
		{
			m_TupleDescriptor.Setup(columns, addDefaultProperties, addDefaultNestings, addExternalId, nestings, designMode);
			// The list is marked out of date and raises PropertyDescriptorChanged, then Reset, so
			// bound controls fetch the new properties.
			m_List.PropertiesChanged();
		}

		/// <summary>Brings the rendered list up to date with the handle's element now.</summary>
		public void EnsureCurrent()
		{
			m_List.EnsureCurrent();
		}

		/// <summary>The row that stands for the element in the rendered list (a new row when it is not in it).</summary>
		public object GetRenderedTupleForElement(IElement element)
		{
			if (element == null)
				return null;
			// Renders first so FindTuple sees the current rows. A row made here for an element
			// that is not in the list is not added to it.
			m_List.EnsureCurrent();
			RenderedTuple tuple = m_List.FindTuple(element);
			if (tuple == null)
				tuple = new RenderedTuple(m_List, element);
			return tuple;
		}

		private void HandleElementChanged()
		{
			m_List.MarkOutOfDate();
		}

		private sealed class ElementChangedAdapter : SubscriberAdapterBase
		{
			public ElementChangedAdapter(object subscriber) : base(subscriber)
			{
			}

			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((HandleAdapter)actualSubscriber).HandleElementChanged();
			}
		}

		#region Element comparison
		/// <summary>Elements are the same row when IsEqual says so (two elements may stand for one object).</summary>
		private sealed class ElementComparer : IEqualityComparer
		{
			public static readonly ElementComparer Instance = new ElementComparer();

			bool IEqualityComparer.Equals(object x, object y)
			{
				// Identical references (both null included) are equal. A non-element equals only
				// itself, and its hash is 0, which keeps the hash consistent with Equals.
				if (x == y)
					return true;
				IElement ex = x as IElement;
				IElement ey = y as IElement;
				if (ex == null || ey == null)
					return false;
				return ex.IsEqual(ey);
			}

			int IEqualityComparer.GetHashCode(object obj)
			{
				IElement element = obj as IElement;
				if (element == null)
					return 0;
				return element.GetIsEqualHashCode();
			}
		}
		#endregion

		#region TupleDescriptorImpl
		/// <summary>
		/// The properties of the rows of one rendered list. The root descriptor belongs to the handle
		/// and holds the DeriveValue and ReverseDeriveValue events; the descriptors of child lists
		/// (nestings) raise them through the root.
		/// </summary>
		internal sealed class TupleDescriptorImpl
		{
			private readonly HandleAdapter m_Adapter;
			private readonly TupleDescriptorImpl m_Root;
			private ColumnCollection m_Columns;
			private bool m_AddDefaultProperties = true;
			private bool m_AddDefaultNestings;
			private bool m_AddExternalId;
			private NestingCollection m_Nestings;
			private bool m_DesignMode;
			private IClassifier m_NestedItemType;
			private PropertyDescriptorCollection m_Properties;
			private IClassifier m_PropertiesBuiltFor;
			private bool m_PropertiesFromRuntimeType;
			private readonly Hashtable m_ChildDescriptors = new Hashtable();
			private DeriveEventHandler m_DeriveValue;
			private ReverseDeriveEventHandler m_ReverseDeriveValue;

			public TupleDescriptorImpl(HandleAdapter adapter, TupleDescriptorImpl root)
			{
				m_Adapter = adapter;
				m_Root = root;
			}

			public event DeriveEventHandler DeriveValue
			{
				// Handlers are stored on the root, so a handler added through any child descriptor
				// is raised for every list of the handle.
				add { RootDescriptor.m_DeriveValue += value; }
				remove { RootDescriptor.m_DeriveValue -= value; }
			}

			public event ReverseDeriveEventHandler ReverseDeriveValue
			{
				add { RootDescriptor.m_ReverseDeriveValue += value; }
				remove { RootDescriptor.m_ReverseDeriveValue -= value; }
			}

			private TupleDescriptorImpl RootDescriptor
			{
				get { return m_Root == null ? this : m_Root; }
			}

			internal HandleAdapter Adapter
			{
				get { return m_Adapter; }
			}

			internal bool DesignMode
			{
				get { return RootDescriptor.m_DesignMode; }
			}

			internal NestingCollection Nestings
			{
				get { return RootDescriptor.m_Nestings; }
			}

			public void Setup(ColumnCollection columns, bool addDefaultProperties, bool addDefaultNestings, bool addExternalId, NestingCollection nestings, bool designMode)
			{
				m_Columns = columns;
				m_AddDefaultProperties = addDefaultProperties;
				m_AddDefaultNestings = addDefaultNestings;
				m_AddExternalId = addExternalId;
				m_Nestings = nestings;
				m_DesignMode = designMode;
				Invalidate();
			}

			/// <summary>Lays out a child list: the nesting's columns and defaults, for items of the type given.</summary>
			private void SetupNested(Nesting nesting, IClassifier itemType, bool addDefaultNestings)
			{
				m_NestedItemType = itemType;
				if (nesting != null)
				{
					m_Columns = nesting.Columns;
					m_AddDefaultProperties = nesting.AddDefaultProperties;
					m_AddDefaultNestings = nesting.AddDefaultNestings;
					m_AddExternalId = nesting.AddExternalId;
				}
				else
				{
					m_Columns = null;
					m_AddDefaultProperties = true;
					m_AddDefaultNestings = addDefaultNestings;
					m_AddExternalId = false;
				}
				Invalidate();
			}

			internal void Invalidate()
			{
				m_Properties = null;
				m_ChildDescriptors.Clear();
			}

			/// <summary>
			/// The item type the properties are built for: the static item type of the handle (or of
			/// the nested column); when that is unknown, the type of the first rendered item.
			/// </summary>
			private IClassifier ItemType(RenderedList list)
			{
				IClassifier result;
				if (m_Root == null)
					result = HandleUtils.ItemType(m_Adapter.StaticContext.StaticUmlType);
				else
					result = m_NestedItemType;
				// Reset on each call. It becomes true only when the type came from the rendered
				// element rather than from a static type.
				m_PropertiesFromRuntimeType = false;
				if (result == null && list != null)
				{
					IElement element = list.SourceElement;
					if (element != null)
					{
						result = HandleUtils.ItemType(element.UmlType);
						// Falls back to the first item's type when the element's item type is
						// unknown or is still a collection type. With an empty collection the
						// result stays null, so no member properties are built.
						if (result == null || result is ICollectionType)
						{
							IElementCollection collection = element as IElementCollection;
							if (collection != null && collection.Count > 0 && collection[0] != null)
								result = collection[0].UmlType;
						}
						m_PropertiesFromRuntimeType = result != null;
					}
				}
				return result;
			}

			/// <summary>A descriptor built from the items' run-time type must be rebuilt when the items change.</summary>
			internal void ElementChanged(RenderedList list)
			{
				// Only a descriptor built from a run-time type can go stale. It is rebuilt only
				// when the first item's type actually differs.
				if (m_Properties != null && m_PropertiesFromRuntimeType)
				{
					IClassifier type = ItemType(list);
					if (type != m_PropertiesBuiltFor)
						Invalidate();
				}
			}

			public PropertyDescriptorCollection GetProperties(RenderedList list)
			{
				if (m_Properties == null)
					m_Properties = BuildProperties(list);
				return m_Properties;
			}

			private PropertyDescriptorCollection BuildProperties(RenderedList list)
			{
				IClassifier itemType = ItemType(list);
				m_PropertiesBuiltFor = itemType;
				ArrayList properties = new ArrayList();
				// Names are matched ignoring case, and the first one wins: "Name" and "name"
				// cannot both be added. A column with no name uses its expression as its name;
				// with neither, it is skipped.
				Hashtable names = new Hashtable(StringComparer.OrdinalIgnoreCase);
				if (m_Columns != null)
				{
					for (int i = 0; i < m_Columns.Count; i++)
					{
						AbstractColumn column = m_Columns[i];
						string name = column.Name;
						if (name == null || name.Length == 0)
							name = column.EffectiveExpression;
						if (name == null || name.Length == 0 || names.ContainsKey(name))
							continue;
						names[name] = name;
						if (column.Nested)
							properties.Add(new NestedColumnPropertyDescriptor(this, column, name, itemType));
						else
							properties.Add(new ColumnPropertyDescriptor(this, column, name, itemType));
					}
				}
				if (m_AddDefaultProperties)
				{
					IClass itemClass = itemType as IClass;
					if (itemClass != null)
					{
						IStructuralFeatureCollection features = itemClass.EcoClass.AllStructuralFeatures;
						for (int i = 0; i < features.Count; i++)
						{
							IStructuralFeature feature = features[i];
							// Members whose names are already taken by columns are skipped.
							// Non-navigable ends never show.
							if (feature.Name == null || feature.Name.Length == 0 || names.ContainsKey(feature.Name))
								continue;
							IAssociationEnd associationEnd = feature as IAssociationEnd;
							if (associationEnd != null && !associationEnd.IsNavigable)
								continue;
							names[feature.Name] = feature.Name;
							// A multi-valued end becomes a child list only with
							// AddDefaultNestings; otherwise it is a plain IList member.
							if (associationEnd != null && m_AddDefaultNestings && !associationEnd.Multiplicity.IsSingle)
								properties.Add(new NestedMemberPropertyDescriptor(this, feature));
							else
								properties.Add(new MemberPropertyDescriptor(this, feature));
						}
					}
					else if (itemType != null && (m_Columns == null || m_Columns.Count == 0))
					{
						// A list of plain values shows the value itself.
						properties.Add(new SelfPropertyDescriptor(this, itemType));
					}
				}
				if (m_Root == null && m_Adapter.Handle.AddSelfColumn && !names.ContainsKey("self"))
					properties.Add(new SelfPropertyDescriptor(this, itemType));
				if (m_AddExternalId && !names.ContainsKey(ExternalIdPropertyDescriptor.ExternalIdName))
					properties.Add(new ExternalIdPropertyDescriptor(this));
				return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
			}

			/// <summary>The descriptor of the child lists of a nested property (one per property, kept).</summary>
			internal TupleDescriptorImpl ChildDescriptor(string propertyName, string nestingName, IClassifier itemType)
			{
				// Kept per property name until Invalidate. Once cached, the nestingName and
				// itemType of later calls are ignored.
				TupleDescriptorImpl child = (TupleDescriptorImpl)m_ChildDescriptors[propertyName];
				if (child == null)
				{
					// The child's root is the handle's root, not this descriptor, so nestings at
					// every depth share one set of events, nestings and design mode.
					child = new TupleDescriptorImpl(m_Adapter, RootDescriptor);
					NestingCollection nestings = Nestings;
					Nesting nesting = nestings == null ? null : nestings[nestingName];
					// A child without a named nesting inherits this descriptor's
					// AddDefaultNestings.
					child.SetupNested(nesting, itemType, m_AddDefaultNestings);
					m_ChildDescriptors[propertyName] = child;
				}
				return child;
			}

			internal object RaiseDeriveValue(IElement rootElement, string name)
			{
				DeriveEventHandler handler = RootDescriptor.m_DeriveValue;
				// Without a handler an event-derived column reads as null.
				if (handler == null)
					return null;
				DeriveEventArgs args = new DeriveEventArgs(rootElement, name);
				handler(m_Adapter.Handle, args);
				return args.Value;
			}

			internal void RaiseReverseDeriveValue(IElement rootElement, string name, object value)
			{
				ReverseDeriveEventHandler handler = RootDescriptor.m_ReverseDeriveValue;
				// Without a handler an event-derived column cannot be written, and writing throws.
				if (handler == null)
					throw new EcoException(ResManager.GetString(m_Adapter.Handle, "sColumnIsReadOnly", name));
				handler(m_Adapter.Handle, new ReverseDeriveEventArgs(rootElement, name, value));
			}

			internal IOclService OclService
			{
				get { return m_Adapter.GetService(typeof(IOclService)) as IOclService; }
			}

			internal IExternalVariableList Variables
			{
				get { return m_Adapter.StaticContext.VariableList; }
			}

			/// <summary>The type of an expression written for items of the type; null when it cannot be typed.</summary>
			internal IClassifier ExpressionType(string expression, IClassifier itemType)
			{
				IOclTypeService typeService = m_Adapter.StaticContext.OclTypeService;
				if (typeService == null || itemType == null)
					return null;
				try
				{
					return typeService.ExpressionType(expression, itemType, false, Variables);
				}
				catch (Exception)
				{
					return null;
				}
			}

			internal bool ExpressionIsReadOnly(string expression, IClassifier itemType)
			{
				IOclTypeService typeService = m_Adapter.StaticContext.OclTypeService;
				if (typeService == null || itemType == null)
					return false;
				try
				{
					return typeService.ExpressionIsReadOnly(expression, itemType, false, Variables);
				}
				catch (Exception)
				{
					return false;
				}
			}
		}
		#endregion

		#region Property descriptors
		/// <summary>The common part of the row properties: the owner descriptor and the row's element.</summary>
		internal abstract class RowPropertyDescriptor : PropertyDescriptor
		{
			private readonly TupleDescriptorImpl m_Descriptor;

			protected RowPropertyDescriptor(TupleDescriptorImpl descriptor, string name) : base(name, null)
			{
				m_Descriptor = descriptor;
			}

			protected TupleDescriptorImpl Descriptor
			{
				get { return m_Descriptor; }
			}

			public override Type ComponentType
			{
				get { return typeof(RenderedTuple); }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}

			protected static RenderedTuple Tuple(object component)
			{
				return component as RenderedTuple;
			}

			protected static Type TypeOf(IClassifier classifier)
			{
				if (classifier == null || classifier.ObjectType == null)
					return typeof(object);
				return classifier.ObjectType;
			}

			/// <summary>Converts a value from a bound control to what the element holds.</summary>
			protected object ConvertForWrite(object value)
			{
				// DBNull from a bound control is written as null.
				if (value == null || value is DBNull)
					return null;
				Type target = PropertyType;
				// With type object, or a value already of the target type, the value is written
				// unchanged. Otherwise a TypeConverter is tried, then Convert.ChangeType, which
				// throws when the conversion fails.
				if (target == typeof(object) || target.IsInstanceOfType(value))
					return value;
				TypeConverter converter = TypeDescriptor.GetConverter(target);
				if (converter != null && converter.CanConvertFrom(value.GetType()))
					return converter.ConvertFrom(value);
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
					return Convert.ChangeType(value, target);
				return value;
			}
		}

		/// <summary>A column: the value of its expression on the row's element (or from DeriveValue).</summary>
		private sealed class ColumnPropertyDescriptor : RowPropertyDescriptor
		{
			private readonly AbstractColumn m_Column;
			private readonly IClassifier m_ItemType;
			private Type m_PropertyType;
			/// <summary>
			/// -1 means not computed yet; 0 or 1 is the cached answer.
			/// </summary>
			private int m_ReadOnly = -1;

			public ColumnPropertyDescriptor(TupleDescriptorImpl descriptor, AbstractColumn column, string name, IClassifier itemType) : base(descriptor, name)
			{
				m_Column = column;
				m_ItemType = itemType;
			}

			public override Type PropertyType
			{
				get
				{
					// Cached on first read; typing the expression is not repeated.
					if (m_PropertyType == null)
					{
						if (m_Column.EventDerived)
							m_PropertyType = typeof(object);
						else
							m_PropertyType = TypeOf(Descriptor.ExpressionType(m_Column.EffectiveExpression, m_ItemType));
					}
					return m_PropertyType;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					// A read-only column wins over everything. An event-derived column is
					// otherwise writable, even when no ReverseDeriveValue handler is set.
					if (m_Column.ReadOnly)
						return true;
					if (m_Column.EventDerived)
						return false;
					if (m_ReadOnly < 0)
						m_ReadOnly = Descriptor.ExpressionIsReadOnly(m_Column.EffectiveExpression, m_ItemType) ? 1 : 0;
					return m_ReadOnly == 1;
				}
			}

			private IElement Evaluate(RenderedTuple tuple)
			{
				IOclService ocl = Descriptor.OclService;
				if (ocl == null)
					return null;
				// Subscribes with the row's subscriber, so a change of anything the expression
				// reads calls the row's ValueChanged.
				return ocl.EvaluateAndSubscribe(tuple.Element, m_ItemType, Descriptor.Variables, m_Column.EffectiveExpression, tuple.Subscriber, tuple.Subscriber);
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				// The null row shows the column's NullElementRepresentation, except in design
				// mode.
				if (tuple != null && tuple.Element == null && !Descriptor.DesignMode && m_Column.NullElementRepresentation.Length > 0)
					return m_Column.NullElementRepresentation;
				if (tuple == null || tuple.Element == null || Descriptor.DesignMode)
					return null;
				if (m_Column.EventDerived)
					return Descriptor.RaiseDeriveValue(tuple.Element, Name);
				IElement result = Evaluate(tuple);
				if (result == null)
					return null;
				return result.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || tuple.Element == null)
					return;
				if (m_Column.EventDerived)
				{
					Descriptor.RaiseReverseDeriveValue(tuple.Element, Name, value);
				}
				else
				{
					IElement result = Evaluate(tuple);
					// The write goes to the element the expression yields, so that element must
					// exist and be mutable.
					if (result == null || !result.Mutable)
						throw new EcoException(ResManager.GetString(Descriptor.Adapter.Handle, "sColumnIsReadOnly", Name));
					result.AsObject = ConvertForWrite(value);
				}
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>A nested column: a child list of the items its expression gives.</summary>
		private sealed class NestedColumnPropertyDescriptor : RowPropertyDescriptor
		{
			private readonly AbstractColumn m_Column;
			private readonly IClassifier m_ItemType;

			public NestedColumnPropertyDescriptor(TupleDescriptorImpl descriptor, AbstractColumn column, string name, IClassifier itemType) : base(descriptor, name)
			{
				m_Column = column;
				m_ItemType = itemType;
			}

			internal TupleDescriptorImpl ChildDescriptor
			{
				get
				{
					// The child item type is the static item type of the expression. When that is
					// null, the child descriptor falls back to the first rendered item's type.
					IClassifier childItemType = HandleUtils.ItemType(Descriptor.ExpressionType(m_Column.EffectiveExpression, m_ItemType));
					return Descriptor.ChildDescriptor(Name, m_Column.NestingName, childItemType);
				}
			}

			public override Type PropertyType
			{
				get { return typeof(IBindingList); }
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || tuple.Element == null || Descriptor.DesignMode)
					return null;
				// Child lists are kept per row and name until a value change of the row drops
				// them.
				RenderedList child = tuple.GetChildList(Name);
				if (child == null)
				{
					IOclService ocl = Descriptor.OclService;
					IElement result = null;
					if (ocl != null)
						result = ocl.EvaluateAndSubscribe(tuple.Element, m_ItemType, Descriptor.Variables, m_Column.EffectiveExpression, tuple.Subscriber, tuple.Subscriber);
					// A null result gives an empty child list.
					child = new RenderedList(Descriptor.Adapter, ChildDescriptor, result);
					tuple.SetChildList(Name, child);
				}
				return child;
			}

			public override void SetValue(object component, object value)
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>A member of the item class (AddDefaultProperties): the value of the object's property.</summary>
		private sealed class MemberPropertyDescriptor : RowPropertyDescriptor
		{
			private readonly IStructuralFeature m_Feature;

			public MemberPropertyDescriptor(TupleDescriptorImpl descriptor, IStructuralFeature feature) : base(descriptor, feature.Name)
			{
				m_Feature = feature;
			}

			internal IStructuralFeature Feature
			{
				get { return m_Feature; }
			}

			public override Type PropertyType
			{
				get
				{
					IAssociationEnd associationEnd = m_Feature as IAssociationEnd;
					// Multi-valued ends are typed IList and read-only here; their items change
					// through the list itself.
					if (associationEnd != null && !associationEnd.Multiplicity.IsSingle)
						return typeof(IList);
					return TypeOf(m_Feature.Type_);
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					if (m_Feature.Changeability == ChangeableKind.Frozen)
						return true;
					IAssociationEnd associationEnd = m_Feature as IAssociationEnd;
					return associationEnd != null && !associationEnd.Multiplicity.IsSingle;
				}
			}

			internal static IProperty PropertyOf(RenderedTuple tuple, IStructuralFeature feature)
			{
				IFeatured featured = tuple.Element as IFeatured;
				if (featured == null || featured.Properties == null)
					return null;
				return featured.Properties[feature];
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || Descriptor.DesignMode)
					return null;
				IProperty property = PropertyOf(tuple, m_Feature);
				if (property == null)
					return null;
				// Subscribing makes a later change of this property refresh the row.
				property.SubscribeToValue(tuple.Subscriber);
				return property.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null)
					return;
				IProperty property = PropertyOf(tuple, m_Feature);
				if (property == null)
					throw new EcoException(ResManager.GetString(Descriptor.Adapter.Handle, "sColumnIsReadOnly", Name));
				property.AsObject = ConvertForWrite(value);
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>A multi-valued association end of the item class as a child list (AddDefaultNestings).</summary>
		private sealed class NestedMemberPropertyDescriptor : RowPropertyDescriptor
		{
			private readonly IStructuralFeature m_Feature;

			public NestedMemberPropertyDescriptor(TupleDescriptorImpl descriptor, IStructuralFeature feature) : base(descriptor, feature.Name)
			{
				m_Feature = feature;
			}

			internal TupleDescriptorImpl ChildDescriptor
			{
				get { return Descriptor.ChildDescriptor(Name, null, HandleUtils.ItemType(m_Feature.Type_)); }
			}

			public override Type PropertyType
			{
				get { return typeof(IBindingList); }
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || Descriptor.DesignMode)
					return null;
				RenderedList child = tuple.GetChildList(Name);
				if (child == null)
				{
					IProperty property = MemberPropertyDescriptor.PropertyOf(tuple, m_Feature);
					// The property element itself is the child list's source, so later changes of
					// the association show in the child list.
					child = new RenderedList(Descriptor.Adapter, ChildDescriptor, property);
					tuple.SetChildList(Name, child);
				}
				return child;
			}

			public override void SetValue(object component, object value)
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>The item itself, for lists of plain values.</summary>
		private sealed class SelfPropertyDescriptor : RowPropertyDescriptor
		{
			private readonly IClassifier m_ItemType;

			public SelfPropertyDescriptor(TupleDescriptorImpl descriptor, IClassifier itemType) : base(descriptor, "self")
			{
				m_ItemType = itemType;
			}

			public override Type PropertyType
			{
				get { return TypeOf(m_ItemType); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || tuple.Element == null || Descriptor.DesignMode)
					return null;
				return tuple.Element.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || tuple.Element == null)
					return;
				if (!tuple.Element.Mutable)
					throw new EcoException(ResManager.GetString(Descriptor.Adapter.Handle, "sColumnIsReadOnly", Name));
				tuple.Element.AsObject = ConvertForWrite(value);
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>The external id of the row's object (AddExternalId).</summary>
		private sealed class ExternalIdPropertyDescriptor : RowPropertyDescriptor
		{
			public const string ExternalIdName = "ExternalId";

			public ExternalIdPropertyDescriptor(TupleDescriptorImpl descriptor) : base(descriptor, ExternalIdName)
			{
			}

			public override Type PropertyType
			{
				get { return typeof(string); }
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override object GetValue(object component)
			{
				RenderedTuple tuple = Tuple(component);
				if (tuple == null || Descriptor.DesignMode)
					return null;
				// Only objects have an external id; the null row and plain values show null.
				IObject obj = tuple.Element as IObject;
				if (obj == null)
					return null;
				IExternalIdService idService = Descriptor.Adapter.GetService(typeof(IExternalIdService)) as IExternalIdService;
				if (idService == null)
					return null;
				return idService.IdForObject(obj);
			}

			public override void SetValue(object component, object value)
			{
				throw new NotSupportedException();
			}
		}
		#endregion

		#region RenderedTuple
		/// <summary>
		/// One row: an item of the rendered element. Reading a value subscribes the row to it, so a
		/// change of any value shown brings the list up to date.
		/// </summary>
		internal sealed class RenderedTuple : IElementProvider, ICustomTypeDescriptor
		{
			private readonly RenderedList m_Owner;
			private readonly IElement m_Element;
			private TupleSubscriber m_Subscriber;
			private Hashtable m_ChildLists;

			public RenderedTuple(RenderedList owner, IElement element)
			{
				m_Owner = owner;
				m_Element = element;
			}

			public IElement Element
			{
				get { return m_Element; }
			}

			internal ISubscriber Subscriber
			{
				get
				{
					if (m_Subscriber == null)
						m_Subscriber = new TupleSubscriber(this);
					return m_Subscriber;
				}
			}

			internal RenderedList GetChildList(string name)
			{
				if (m_ChildLists == null)
					return null;
				return (RenderedList)m_ChildLists[name];
			}

			internal void SetChildList(string name, RenderedList list)
			{
				if (m_ChildLists == null)
					m_ChildLists = new Hashtable();
				m_ChildLists[name] = list;
			}

			/// <summary>A value shown in the row changed: the old subscriptions and child lists go, and the list is redisplayed.</summary>
			private void ValueChanged()
			{
				// The old subscriptions stop, and a new subscriber is made on the next read. Child
				// lists are dropped so that they are evaluated again.
				if (m_Subscriber != null)
					m_Subscriber.Deactivate();
				m_Subscriber = null;
				m_ChildLists = null;
				m_Owner.MarkOutOfDate();
			}

			#region ICustomTypeDescriptor
			/// <summary>A row describes itself with the properties of its list, for binders that ask the row (not the list).</summary>
			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
			{
				// The attribute filter is ignored, and the properties are those of the owning
				// list.
				return m_Owner.GetItemProperties(null);
			}

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
			{
				return m_Owner.GetItemProperties(null);
			}

			AttributeCollection ICustomTypeDescriptor.GetAttributes()
			{
				return TypeDescriptor.GetAttributes(this, true);
			}

			string ICustomTypeDescriptor.GetClassName()
			{
				return TypeDescriptor.GetClassName(this, true);
			}

			string ICustomTypeDescriptor.GetComponentName()
			{
				return TypeDescriptor.GetComponentName(this, true);
			}

			TypeConverter ICustomTypeDescriptor.GetConverter()
			{
				return TypeDescriptor.GetConverter(this, true);
			}

			EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
			{
				return null;
			}

			PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
			{
				return null;
			}

			object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
			{
				return null;
			}

			EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
			{
				return EventDescriptorCollection.Empty;
			}

			EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
			{
				return EventDescriptorCollection.Empty;
			}

			object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
			{
				return this;
			}
			#endregion

			public override string ToString()
			{
				if (m_Element == null)
					return "";
				IObject obj = m_Element as IObject;
				if (obj != null)
					return obj.DefaultStringRepresentation;
				object value = m_Element.AsObject;
				return value == null ? "" : value.ToString();
			}

			private sealed class TupleSubscriber : SubscriberAdapterBase
			{
				public TupleSubscriber(object subscriber) : base(subscriber)
				{
				}

				protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
				{
					((RenderedTuple)actualSubscriber).ValueChanged();
				}
			}
		}
		#endregion

		#region RenderedList
		/// <summary>
		/// The rows of an element: the handle's element for the handle's own list, the value of a
		/// nested property for a child list. It is rendered when first read and again, through the
		/// display queue, after the element changed; rows are kept for elements that stay.
		/// </summary>
		internal sealed class RenderedList : IList, ITypedList, IBindingList, IElementProvider
		{
			private readonly HandleAdapter m_Adapter;
			private readonly TupleDescriptorImpl m_Descriptor;
			private readonly IElement m_FixedElement;
			private readonly bool m_IsRoot;
			private ArrayList m_Tuples = new ArrayList();
			/// <summary>
			/// Keyed with IsEqual, so distinct elements for one object share a row.
			/// </summary>
			private Hashtable m_TupleCache = new Hashtable(ElementComparer.Instance);
			private bool m_OutOfDate = true;
			private bool m_Rendering;
			private ListSubscriber m_Subscriber;
			private ListChangedEventHandler m_ListChanged;

			public RenderedList(HandleAdapter adapter, TupleDescriptorImpl descriptor, IElement fixedElement)
			{
				m_Adapter = adapter;
				m_Descriptor = descriptor;
				m_FixedElement = fixedElement;
				m_IsRoot = descriptor == adapter.TupleDescriptor;
			}

			/// <summary>The element rendered: the handle's element, or the child list's value.</summary>
			internal IElement SourceElement
			{
				get
				{
					if (m_IsRoot)
						return m_Adapter.Handle.Element;
					return m_FixedElement;
				}
			}

			IElement IElementProvider.Element
			{
				get { return SourceElement; }
			}

			private IElementCollection SourceCollection
			{
				get
				{
					IElement element = SourceElement;
					if (element == null)
						return null;
					IElementCollection collection = element as IElementCollection;
					if (collection != null)
						return collection;
					// A single element is rendered through its collection form.
					return element.GetAsCollection();
				}
			}

			internal RenderedTuple FindTuple(IElement element)
			{
				return (RenderedTuple)m_TupleCache[element];
			}

			/// <summary>The element changed: the list is rendered again when next read, and redisplayed by the queue.</summary>
			public void MarkOutOfDate()
			{
				m_OutOfDate = true;
				// The queue later calls Display, which re-renders and raises Reset.
				DisplayQueue.Add(this);
			}

			public void EnsureCurrent()
			{
				// Rendering subscribes and reads values. A call made while rendering returns the
				// rows as they are instead of rendering again.
				if (!m_OutOfDate || m_Rendering)
					return;
				Render();
			}

			private void Render()
			{
				m_Rendering = true;
				try
				{
					// Cleared before subscribing, so a change that arrives during rendering marks
					// the list out of date again.
					m_OutOfDate = false;
					if (m_Subscriber != null)
						m_Subscriber.Deactivate();
					m_Subscriber = new ListSubscriber(this);
					ArrayList tuples = new ArrayList();
					Hashtable cache = new Hashtable(ElementComparer.Instance);
					IElement element = SourceElement;
					if (m_IsRoot && m_Adapter.Handle.NullRowMode == NullRowMode.Enabled)
						tuples.Add(new RenderedTuple(this, null));
					if (element != null)
					{
						element.SubscribeToValue(m_Subscriber);
						IElementCollection collection = SourceCollection;
						if (collection != null)
						{
							for (int i = 0; i < collection.Count; i++)
							{
								IElement item = collection[i];
								// Null items get no row, so row and collection indexes can differ:
								// [a, null, b] gives rows a(0), b(1), or null(0), a(1), b(2) with
								// the null row.
								if (item == null)
									continue;
								RenderedTuple tuple = (RenderedTuple)m_TupleCache[item];
								// A row is reused only for an element's first occurrence. For [a,
								// a], the second a gets a new row, and the cache maps a to the
								// first.
								if (tuple == null || cache.ContainsKey(item))
									tuple = new RenderedTuple(this, item);
								tuples.Add(tuple);
								if (!cache.ContainsKey(item))
									cache[item] = tuple;
							}
						}
					}
					m_Tuples = tuples;
					m_TupleCache = cache;
					// Called after the new rows are in place, so a run-time item type is taken
					// from the current element.
					m_Descriptor.ElementChanged(this);
				}
				finally
				{
					m_Rendering = false;
				}
			}

			/// <summary>Re-renders and tells the bound controls that the whole list may have changed.</summary>
			public void Display()
			{
				EnsureCurrent();
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}

			public void PropertiesChanged()
			{
				m_OutOfDate = true;
				OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}

			private void OnListChanged(ListChangedEventArgs e)
			{
				if (m_ListChanged != null)
					m_ListChanged(this, e);
			}

			private ArrayList Tuples
			{
				get
				{
					EnsureCurrent();
					return m_Tuples;
				}
			}

			private static IElement ElementOf(object value)
			{
				IElementProvider provider = value as IElementProvider;
				if (provider != null)
					return provider.Element;
				return value as IElement;
			}

			private IElementCollection WritableCollection()
			{
				IElementCollection collection = SourceCollection;
				if (collection == null)
					throw new InvalidOperationException(ResManager.GetString(m_Adapter.Handle, "sHandleHasNoList"));
				return collection;
			}

			/// <summary>Renders at once after a change made through the list, so the caller sees it.</summary>
			private void RenderNow()
			{
				// Forces a render now, even if a queued render has not run yet.
				m_OutOfDate = true;
				EnsureCurrent();
			}

			#region IList
			public int Count
			{
				get { return Tuples.Count; }
			}

			public object this[int index]
			{
				get { return Tuples[index]; }
				set { throw new NotSupportedException(); }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}

			public bool IsFixedSize
			{
				get { return false; }
			}

			public bool IsSynchronized
			{
				get { return false; }
			}

			public object SyncRoot
			{
				get { return this; }
			}

			public IEnumerator GetEnumerator()
			{
				return Tuples.GetEnumerator();
			}

			public void CopyTo(Array array, int index)
			{
				Tuples.CopyTo(array, index);
			}

			public bool Contains(object value)
			{
				return IndexOf(value) >= 0;
			}

			public int IndexOf(object value)
			{
				ArrayList tuples = Tuples;
				// A row is found by itself first, then by its element through the cache (first
				// occurrence only).
				int index = tuples.IndexOf(value);
				if (index >= 0)
					return index;
				IElement element = ElementOf(value);
				if (element == null)
					return -1;
				RenderedTuple tuple = FindTuple(element);
				return tuple == null ? -1 : tuples.IndexOf(tuple);
			}

			public int Add(object value)
			{
				IElement element = ElementOf(value);
				if (element == null)
					throw new ArgumentException("value");
				WritableCollection().Add(element);
				RenderNow();
				// With duplicates, this is the index of the element's first row.
				int index = IndexOf(element);
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
				return index;
			}

			public void Insert(int index, object value)
			{
				IElement element = ElementOf(value);
				if (element == null)
					throw new ArgumentException("value");
				WritableCollection().Insert(index, element);
				RenderNow();
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}

			public void Remove(object value)
			{
				int index = IndexOf(value);
				if (index < 0)
					return;
				RemoveAt(index);
			}

			public void RemoveAt(int index)
			{
				IElementCollection collection = WritableCollection();
				if (!collection.SupportsRemoveAt)
					throw new NotSupportedException();
				collection.RemoveAt(index);
				RenderNow();
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
			}

			public void Clear()
			{
				WritableCollection().Clear();
				RenderNow();
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}
			#endregion

			#region ITypedList
			public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
			{
				TupleDescriptorImpl descriptor = m_Descriptor;
				if (listAccessors != null)
				{
					// Each accessor must be a nested property; any other accessor yields an empty
					// collection.
					foreach (PropertyDescriptor accessor in listAccessors)
					{
						NestedColumnPropertyDescriptor nestedColumn = accessor as NestedColumnPropertyDescriptor;
						NestedMemberPropertyDescriptor nestedMember = accessor as NestedMemberPropertyDescriptor;
						if (nestedColumn != null)
							descriptor = nestedColumn.ChildDescriptor;
						else if (nestedMember != null)
							descriptor = nestedMember.ChildDescriptor;
						else
							return new PropertyDescriptorCollection(null);
					}
				}
				// Only this list's own descriptor gets the list, so only it can use the run-time
				// item type. Child descriptors use their static type.
				if (descriptor == m_Descriptor)
				{
					EnsureCurrent();
					return descriptor.GetProperties(this);
				}
				return descriptor.GetProperties(null);
			}

			public string GetListName(PropertyDescriptor[] listAccessors)
			{
				// The name is the last accessor's name, else the site name, else the static type
				// name, else an empty string.
				if (listAccessors != null && listAccessors.Length > 0)
					return listAccessors[listAccessors.Length - 1].Name;
				ElementHandle handle = m_Adapter.Handle;
				if (handle.Site != null && handle.Site.Name != null)
					return handle.Site.Name;
				IClassifier type = ((IStaticContext)handle).StaticUmlType;
				return type == null ? "" : type.Name;
			}
			#endregion

			#region IBindingList
			public bool AllowEdit
			{
				get { return true; }
			}

			public bool AllowNew
			{
				get
				{
					IElementCollection collection = SourceCollection;
					return collection != null && collection.SupportsAddNew;
				}
			}

			public bool AllowRemove
			{
				get
				{
					IElementCollection collection = SourceCollection;
					return collection != null && collection.SupportsRemoveAt;
				}
			}

			public object AddNew()
			{
				IElementCollection collection = WritableCollection();
				if (!collection.SupportsAddNew)
					throw new NotSupportedException();
				IElement element = collection.AddNew();
				RenderNow();
				// When no row is found for the new element, a Reset is raised and null is
				// returned.
				RenderedTuple tuple = element == null ? null : FindTuple(element);
				if (tuple != null)
					OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_Tuples.IndexOf(tuple)));
				else
					OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
				return tuple;
			}

			public bool IsSorted
			{
				get { return false; }
			}

			public ListSortDirection SortDirection
			{
				get { return ListSortDirection.Ascending; }
			}

			public PropertyDescriptor SortProperty
			{
				get { return null; }
			}

			public bool SupportsChangeNotification
			{
				get { return true; }
			}

			public bool SupportsSearching
			{
				get { return true; }
			}

			public bool SupportsSorting
			{
				get { return false; }
			}

			public void AddIndex(PropertyDescriptor property)
			{
			}

			public void RemoveIndex(PropertyDescriptor property)
			{
			}

			public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
			{
				throw new NotSupportedException();
			}

			public void RemoveSort()
			{
				throw new NotSupportedException();
			}

			/// <summary>The first row whose property has the value (compared with Equals).</summary>
			public int Find(PropertyDescriptor property, object key)
			{
				ArrayList tuples = Tuples;
				for (int i = 0; i < tuples.Count; i++)
				{
					// GetValue subscribes each row it reads, so searching subscribes rows to the
					// compared values.
					if (object.Equals(property.GetValue(tuples[i]), key))
						return i;
				}
				return -1;
			}

			public event ListChangedEventHandler ListChanged
			{
				add { m_ListChanged += value; }
				remove { m_ListChanged -= value; }
			}
			#endregion

			private sealed class ListSubscriber : SubscriberAdapterBase
			{
				public ListSubscriber(object subscriber) : base(subscriber)
				{
				}

				protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
				{
					((RenderedList)actualSubscriber).MarkOutOfDate();
				}
			}
		}
		#endregion
	}
}
