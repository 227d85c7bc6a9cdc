using System;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Exceptions;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Vcl
{
	/// <summary>
	/// The rows of a handle as the dataset core reads them: one item per element of the handle's
	/// element (the element itself when it is no collection), and one property per field (the
	/// attributes of the item class, the columns, self and the external id). A property writes
	/// into the element it was read from.
	/// </summary>
	[TUnitName("Eco.Vcl.ElementHandle")]
	internal sealed class THandleList : IList, ITypedList, IBindingList
	{
		private readonly TElementHandle fHandle;
		private readonly ArrayList fItems = new ArrayList();
		private IElementCollection fCollection;
		private PropertyDescriptorCollection fProperties;
		private bool fBuilt;

		public THandleList(TElementHandle Handle)
		{
			fHandle = Handle;
		}

		internal bool Built
		{
			get { return fBuilt; }
		}

		internal TElementHandle Handle
		{
			get { return fHandle; }
		}

		/// <summary>Reads the items of the element again.</summary>
		internal void Rebuild(IElement Element)
		{
			// Built means Rebuild has run, even with a null element and no rows.
			fBuilt = true;
			fItems.Clear();
			// A collection gives one row per element, another element gives one row, and null
			// gives none. fCollection stays null for the last two, which makes the list read-only.
			fCollection = Element as IElementCollection;
			if (fCollection != null)
			{
				// The rows are a copy taken now. Later changes to the collection are seen only
				// after the next Rebuild.
				for (int i = 0; i < fCollection.Count; i++)
					fItems.Add(fCollection[i]);
			}
			else if (Element != null)
				fItems.Add(Element);
		}

		internal void PropertiesOutOfDate()
		{
			// GetItemProperties builds new descriptors next time, which also drops the column
			// types they cached.
			fProperties = null;
		}

		internal void SendReset()
		{
			if (fListChanged != null)
				fListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		private static Type TypeOf(IClassifier Classifier)
		{
			// A missing type becomes object, so every property always has a type.
			if (Classifier == null || Classifier.ObjectType == null)
				return typeof(object);
			return Classifier.ObjectType;
		}

		private IClassifier ItemType
		{
			get { return HandleUtils.ItemType(((IStaticContext) fHandle).StaticUmlType); }
		}

		private PropertyDescriptorCollection BuildProperties()
		{
			ArrayList props = new ArrayList();
			IClassifier itemType = ItemType;
			IClass itemClass = itemType as IClass;
			// Only a class item type gets its attributes as fields. A non-class item type gets a
			// self field instead, but only when there are no columns.
			if (fHandle.AddDefaultProperties && itemClass != null && itemClass.EcoClass != null)
			{
				IStructuralFeatureCollection features = itemClass.EcoClass.AllStructuralFeatures;
				for (int i = 0; i < features.Count; i++)
				{
					IStructuralFeature feature = features[i];
					// Only values a field can hold: the attributes of the class.
					if (feature is IAttribute && IsVisible(feature))
						props.Add(new TMemberPropertyDescriptor(feature));
				}
			}
			else if (fHandle.AddDefaultProperties && itemType != null && !(itemType is IClass) && fHandle.Columns.Count == 0)
				props.Add(new TSelfPropertyDescriptor(itemType));
			for (int i = 0; i < fHandle.Columns.Count; i++)
			{
				TColumnCollectionItem column = (TColumnCollectionItem) fHandle.Columns.get_Items(i);
				// Nested columns are not fields of this list.
				if (!column.IsNested)
					props.Add(new TColumnPropertyDescriptor(this, column, itemType));
			}
			if (fHandle.AddSelfColumn)
				props.Add(new TSelfPropertyDescriptor(itemType));
			if (fHandle.AddExternalId)
				props.Add(new TExternalIdPropertyDescriptor(this));
			// Field order is attributes, columns, self, then external id.
			return new PropertyDescriptorCollection((PropertyDescriptor[]) props.ToArray(typeof(PropertyDescriptor)));
		}

		private bool IsVisible(IStructuralFeature Feature)
		{
			switch (fHandle.MemberVisibility)
			{
				case MemberVisibility.Public:
					return Feature.Visibility == VisibilityKind.Public;
				case MemberVisibility.Subclasses:
					return Feature.Visibility == VisibilityKind.Public || Feature.Visibility == VisibilityKind.Protected;
				default:
					return true;
			}
		}

		// ---------------------------------------------------------------- properties

		private abstract class TRowPropertyDescriptor : PropertyDescriptor
		{
			protected TRowPropertyDescriptor(string Name) : base(Name, null)
			{
			}

			public override Type ComponentType { get { return typeof(IElement); } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }

			/// <summary>A value from a field in the form the element holds.</summary>
			protected object ConvertForWrite(object Value)
			{
				// A dataset's DBNull is written as null.
				if (Value == null || Value is DBNull)
					return null;
				Type target = PropertyType;
				// Try a TypeConverter first, then IConvertible. Anything else is passed on
				// unchanged.
				if (target == typeof(object) || target.IsInstanceOfType(Value))
					return Value;
				TypeConverter converter = TypeDescriptor.GetConverter(target);
				if (converter != null && converter.CanConvertFrom(Value.GetType()))
					return converter.ConvertFrom(Value);
				if (Value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
					return Convert.ChangeType(Value, target);
				return Value;
			}
		}

		/// <summary>An attribute of the item class: the value of the object's property.</summary>
		private sealed class TMemberPropertyDescriptor : TRowPropertyDescriptor
		{
			private readonly IStructuralFeature fFeature;

			public TMemberPropertyDescriptor(IStructuralFeature Feature) : base(Feature.Name)
			{
				fFeature = Feature;
			}

			public override Type PropertyType { get { return TypeOf(fFeature.Type_); } }

			public override bool IsReadOnly
			{
				get
				{
					// As the framework's own property adapter: frozen members, and derived ones
					// that can't be reverse derived, can't be written (attributes are AddOnly).
					IEcoStructuralFeature ecoFeature = fFeature.EcoStructuralFeature;
					return fFeature.Changeability == ChangeableKind.Frozen || (ecoFeature != null && ecoFeature.IsDerived && !ecoFeature.IsReverseDerived);
				}
			}

			private IProperty PropertyOf(object component)
			{
				IFeatured featured = component as IFeatured;
				if (featured == null || featured.Properties == null)
					return null;
				return featured.Properties[fFeature];
			}

			public override object GetValue(object component)
			{
				IProperty property = PropertyOf(component);
				return property == null ? null : property.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				IProperty property = PropertyOf(component);
				if (property == null)
					throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sColumnIsReadOnly", Name));
				property.AsObject = ConvertForWrite(value);
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>A column: the value of its OCL expression on the row's element.</summary>
		private sealed class TColumnPropertyDescriptor : TRowPropertyDescriptor
		{
			private readonly THandleList fList;
			private readonly TColumnCollectionItem fColumn;
			private readonly IClassifier fItemType;
			private Type fPropertyType;

			public TColumnPropertyDescriptor(THandleList List, TColumnCollectionItem Column, IClassifier ItemType) : base(Column.Name)
			{
				fList = List;
				fColumn = Column;
				fItemType = ItemType;
			}

			private IOclService OclService
			{
				get { return fList.Handle.GetEcoService(typeof(IOclService)) as IOclService; }
			}

			public override Type PropertyType
			{
				get
				{
					// Worked out once per descriptor. PropertiesOutOfDate replaces the descriptor,
					// which gives a fresh type.
					if (fPropertyType == null)
					{
						IOclTypeService types = fList.Handle.GetOclTypeService();
						// An event-derived column's value comes from the handler, so its type is
						// unknown here.
						if (fColumn.IsEventDerived || types == null)
							fPropertyType = typeof(object);
						else
							fPropertyType = TypeOf(types.ExpressionType(fColumn.Expression, fItemType, false, fList.Handle.EffectiveVariables()));
					}
					return fPropertyType;
				}
			}

			public override bool IsReadOnly
			{
				get { return fColumn.IsReadOnly; }
			}

			private IElement Evaluate(object component)
			{
				IOclService ocl = OclService;
				IElement element = component as IElement;
				if (ocl == null || element == null)
					return null;
				return ocl.Evaluate(element, fItemType, fList.Handle.EffectiveVariables(), fColumn.Expression);
			}

			public override object GetValue(object component)
			{
				if (fColumn.IsEventDerived)
					return fList.Handle.RaiseDeriveValue(component as IElement, Name);
				IElement result = Evaluate(component);
				return result == null ? null : result.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				if (fColumn.IsEventDerived)
					fList.Handle.RaiseReverseDeriveValue(component as IElement, Name, value);
				else
				{
					IElement result = Evaluate(component);
					// A column can be written only when its expression yields a mutable element,
					// such as a member of the row.
					if (result == null || !result.Mutable)
						throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sColumnIsReadOnly", Name));
					result.AsObject = ConvertForWrite(value);
				}
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>The item itself (a value of a list of values, or the object).</summary>
		private sealed class TSelfPropertyDescriptor : TRowPropertyDescriptor
		{
			private readonly IClassifier fItemType;

			public TSelfPropertyDescriptor(IClassifier ItemType) : base("self")
			{
				fItemType = ItemType;
			}

			public override Type PropertyType
			{
				get { return fItemType is IClass ? typeof(object) : TypeOf(fItemType); }
			}

			/// <summary>
			/// Only the items of a list of primitive values can be replaced through self.
			/// </summary>
			public override bool IsReadOnly { get { return !(fItemType is IPrimitiveType); } }

			public override object GetValue(object component)
			{
				IElement element = component as IElement;
				return element == null ? null : element.AsObject;
			}

			public override void SetValue(object component, object value)
			{
				IElement element = component as IElement;
				if (element == null || !element.Mutable)
					throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sColumnIsReadOnly", Name));
				element.AsObject = ConvertForWrite(value);
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <summary>The external id of the object (from the IExternalIdService).</summary>
		private sealed class TExternalIdPropertyDescriptor : TRowPropertyDescriptor
		{
			private readonly THandleList fList;

			public TExternalIdPropertyDescriptor(THandleList List) : base("ExternalId")
			{
				fList = List;
			}

			public override Type PropertyType { get { return typeof(string); } }
			public override bool IsReadOnly { get { return true; } }

			public override object GetValue(object component)
			{
				IExternalIdService ids = fList.Handle.GetEcoService(typeof(IExternalIdService)) as IExternalIdService;
				IObject obj = component as IObject;
				if (ids == null || obj == null)
					return null;
				return ids.IdForObject(obj);
			}

			public override void SetValue(object component, object value)
			{
				throw new NotSupportedException();
			}
		}

		// ---------------------------------------------------------------- ITypedList

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			if (fProperties == null)
				fProperties = BuildProperties();
			return fProperties;
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return fHandle.Name;
		}

		// ---------------------------------------------------------------- IList

		public object this[int index]
		{
			get { return fItems[index]; }
			set { throw new NotSupportedException(); }
		}

		public int Count { get { return fItems.Count; } }
		/// <summary>
		/// A single element, or a collection that cannot change, gives a read-only list.
		/// </summary>
		public bool IsReadOnly { get { return fCollection == null || !fCollection.Mutable; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }
		public IEnumerator GetEnumerator() { return fItems.GetEnumerator(); }
		public void CopyTo(Array array, int index) { fItems.CopyTo(array, index); }
		public bool Contains(object value) { return fItems.Contains(value); }
		public int IndexOf(object value) { return fItems.IndexOf(value); }

		/// <summary>Adds the element (an object) to the handle's list, when the list can take it.</summary>
		public int Add(object value)
		{
			// Inserts at the end, so the new index is the old Count; e.g. with 3 rows it returns
			// 3.
			Insert(fItems.Count, value);
			return fItems.Count - 1;
		}

		public void Insert(int index, object value)
		{
			IElement element = value as IElement;
			// The handle's collection is changed first. If it throws, the rows are left as they
			// were.
			if (fCollection == null || !fCollection.Mutable || element == null)
				throw new NotSupportedException();
			fCollection.Insert(index, element);
			fItems.Insert(index, element);
		}

		/// <summary>Takes the element out of the handle's list (the object itself stays).</summary>
		public void RemoveAt(int index)
		{
			if (fCollection == null || !fCollection.SupportsRemoveAt)
				throw new NotSupportedException();
			// Removed from the collection by element, not index, then from the rows.
			fCollection.Remove((IElement) fItems[index]);
			fItems.RemoveAt(index);
		}

		public void Remove(object value)
		{
			int index = IndexOf(value);
			if (index >= 0)
				RemoveAt(index);
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		// ---------------------------------------------------------------- IBindingList

		private ListChangedEventHandler fListChanged;

		public event ListChangedEventHandler ListChanged
		{
			add { fListChanged += value; }
			remove { fListChanged -= value; }
		}

		/// <summary>
		/// Always true at list level; each field's IsReadOnly decides per value.
		/// </summary>
		public bool AllowEdit { get { return true; } }
		public bool AllowNew { get { return fCollection != null && fCollection.SupportsAddNew; } }
		public bool AllowRemove { get { return fCollection != null && fCollection.SupportsRemoveAt; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return false; } }
		public bool SupportsSorting { get { return false; } }
		public bool IsSorted { get { return false; } }
		public PropertyDescriptor SortProperty { get { return null; } }
		public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }

		/// <summary>A new object of the list's item class, added at the end.</summary>
		public object AddNew()
		{
			if (!AllowNew)
				throw new NotSupportedException();
			IElement element = fCollection.AddNew();
			// The rows get the new element at the end, wherever the collection placed it.
			fItems.Add(element);
			return element;
		}

		/// <summary>
		/// No-ops, since searching is not supported.
		/// </summary>
		public void AddIndex(PropertyDescriptor property) { }
		public void RemoveIndex(PropertyDescriptor property) { }
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		public void RemoveSort() { throw new NotSupportedException(); }
		public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
	}
}
