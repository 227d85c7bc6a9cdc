using System;

namespace Eco.UmlRt
{
	// The run-time side of the model elements: what the object space and the persistence layer
	// need beyond the plain UML view.

	public interface IEcoClassifier
	{
		bool IsA(IClassifier type);
		bool ConformsTo(IClassifier type);
		IClassifier LeastCommonType(IClassifier classifier);
		bool IsAbstract { get; }
		IEcoTypeSystem TypeSystem { get; }
	}

	public interface IEcoClass : IEcoClassifier
	{
		IStructuralFeatureCollection AllStructuralFeatures { get; }
		IClass SuperClass { get; }
		int InternalIndex { get; }
		bool Persistent { get; }
		bool Versioned { get; }
		string DefaultStringRepresentation { get; }
	}

	public interface IEcoSimpleType
	{
		object DefaultContent { get; }
	}

	/// <summary>
	/// Persistent, IsStoredInObject, IsDelayedFetch, IndexInAllStructuralFeatures and SaveAction
	/// repeat members of IStructuralFeature. IStructuralFeature.EcoStructuralFeature leads to this
	/// run-time side.
	/// </summary>
	public interface IEcoStructuralFeature
	{
		int IndexInAllStructuralFeatures { get; }
		bool IsStoredInObject { get; }
		bool Persistent { get; }
		bool IsDelayedFetch { get; }
		bool IsDerived { get; }
		bool IsReverseDerived { get; }
		bool CanHaveOldValue { get; }
		bool EncouragesOptimisticLockingOnDeletedOnly { get; }
		int LoopbackIndex { get; }
		SaveAction SaveAction { get; }
		Type StreamType { get; }
		string DerivationOcl { get; }
	}

	public interface IEcoAttribute : IEcoStructuralFeature
	{
		bool AllowNull { get; }
		object InitialValueAsObject { get; }
	}

	/// <summary>
	/// The association class members mirror those on IAssociationEnd.
	/// </summary>
	public interface IEcoAssociationEnd : IEcoStructuralFeature
	{
		IAssociationEnd MainAssociationEnd { get; }
		IAssociationEnd AssociationClassEndPointingHere { get; }
		IAssociationEnd AssociationClassEndPointingAway { get; }
		IAssociationEnd EndPointingToAssociationClass { get; }
		IClass AssociationClass { get; }
		IClass Class_ { get; }
	}
}
