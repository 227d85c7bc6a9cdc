using System;

namespace Eco.UmlRt
{
	public interface IClassifier : IModelElement
	{
		ClassifierType ClassifierType { get; }
		ICollectionType CollectionType { get; }
		IEcoClassifier EcoClassifier { get; }
		IFeatureCollection Features { get; }
		/// <summary>
		/// The debugger converts edited cell text to ObjectType with Convert.ChangeType.
		/// </summary>
		Type ObjectType { get; }
		IClassifierCollection SubTypes { get; }
		IClassifierCollection SuperTypes { get; }
		IEcoTypeSystem TypeSystem { get; }
	}

	public interface IDataType : IClassifier
	{
	}

	/// <summary>
	/// Simple, primitive and enumeration types are all data types; among them, only enumerations
	/// add a member here.
	/// </summary>
	public interface ISimpleType : IDataType
	{
		IEcoSimpleType EcoSimpleType { get; }
	}

	public interface IPrimitiveType : ISimpleType
	{
	}

	public interface IEnumerationType : ISimpleType
	{
		IEnumerationLiteralCollection Literals { get; }
	}

	public interface ICollectionType : IDataType
	{
		IClassifier ElementType { get; }
		ICollectionKinds CollectionKinds { get; }
	}

	/// <summary>The collection types (bag, set, sequence, ordered set) of one element type.</summary>
	public interface ICollectionKinds
	{
		ICollectionType BagType { get; }
		ICollectionType SetType { get; }
		ICollectionType SequenceType { get; }
		ICollectionType OrderedSetType { get; }
	}
}
