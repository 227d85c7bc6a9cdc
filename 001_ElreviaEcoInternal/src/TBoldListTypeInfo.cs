using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// The collection type of a class or an attribute type ("Collection(Person)"); with no
	/// element type, the untyped collection every collection conforms to ("Collection").
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldListTypeInfo : TModelElementWithSystem, ICollectionType, ICollectionKinds, IEcoClassifier
	{
		private IClassifier listElementTypeInfo;

		public TBoldListTypeInfo(IClassifier ListElementTypeInfo, TBoldSystemTypeInfo SystemTypeInfo)
			: base(MakeName(ListElementTypeInfo), SystemTypeInfo)
		{
			listElementTypeInfo = ListElementTypeInfo;
		}

		private static string MakeName(IClassifier elementType)
		{
			return elementType == null ? "Collection" : "Collection(" + elementType.Name + ")";
		}

		/// <summary>The element type; null for the untyped collection.</summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public IClassifier ListElementTypeInfo
		{
			get { return listElementTypeInfo; }
		}

		public IClassifier ElementType
		{
			get { return listElementTypeInfo; }
		}

		/// <summary>The type system keeps one kind of collection: bag, set and sequence are this type.</summary>
		public ICollectionKinds CollectionKinds
		{
			get { return this; }
		}

		public ICollectionType BagType { get { return this; } }
		public ICollectionType SetType { get { return this; } }
		public ICollectionType SequenceType { get { return this; } }
		public ICollectionType OrderedSetType { get { return this; } }

		public ClassifierType ClassifierType
		{
			get { return ClassifierType.Collection; }
		}

		/// <summary>A collection of collections is untyped.</summary>
		public ICollectionType CollectionType
		{
			get { return SystemTypeInfo == null ? null : SystemTypeInfo.listTypeInfo; }
		}

		public IEcoClassifier EcoClassifier
		{
			get { return this; }
		}

		public IFeatureCollection Features
		{
			get { return new TBoldFeatureRTInfoList(); }
		}

		/// <summary>Object lists for classes, element collections for other element types.</summary>
		public Type ObjectType
		{
			get { return listElementTypeInfo is IClass ? typeof(IObjectList) : typeof(IElementCollection); }
		}

		public IClassifierCollection SubTypes
		{
			get { return new TBoldAttributeTypeInfoList(); }
		}

		public IClassifierCollection SuperTypes
		{
			get { return new TBoldAttributeTypeInfoList(); }
		}

		public IEcoTypeSystem TypeSystem
		{
			get { return SystemTypeInfo; }
		}

		public bool IsAbstract
		{
			get { return false; }
		}

		/// <summary>
		/// A collection is a collection of a type when its elements are of that type; every
		/// collection is an untyped collection.
		/// </summary>
		public bool IsA(IClassifier aType)
		{
			TBoldListTypeInfo other = Eco.Internal.Units.BoldBase.ObjectForInterface(aType) as TBoldListTypeInfo;
			if (other == null)
				return false;
			if (other.listElementTypeInfo == null)
				return true;
			if (listElementTypeInfo == null)
				return false;
			return listElementTypeInfo.EcoClassifier.IsA(other.listElementTypeInfo);
		}

		public bool ConformsTo(IClassifier aType)
		{
			TBoldListTypeInfo other = Eco.Internal.Units.BoldBase.ObjectForInterface(aType) as TBoldListTypeInfo;
			if (other == null)
				return false;
			if (other.listElementTypeInfo == null)
				return true;
			if (listElementTypeInfo == null)
				return false;
			return listElementTypeInfo.EcoClassifier.ConformsTo(other.listElementTypeInfo);
		}

		/// <summary>The collection of the elements' least common type, else the untyped collection.</summary>
		public IClassifier LeastCommonType(IClassifier Classifier)
		{
			TBoldListTypeInfo other = Eco.Internal.Units.BoldBase.ObjectForInterface(Classifier) as TBoldListTypeInfo;
			if (other == null)
				return null;
			if (listElementTypeInfo == null || other.listElementTypeInfo == null)
				return SystemTypeInfo.listTypeInfo;
			IClassifier common = listElementTypeInfo.EcoClassifier.LeastCommonType(other.listElementTypeInfo);
			if (common == null)
				return SystemTypeInfo.listTypeInfo;
			return common.CollectionType;
		}
	}
}
