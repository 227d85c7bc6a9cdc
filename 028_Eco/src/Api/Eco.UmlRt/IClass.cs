namespace Eco.UmlRt
{
	/// <summary>
	/// Several members share name and type with members of IEcoClass.
	/// </summary>
	public interface IClass : IClassifier
	{
		IMethodCollection AllMethods { get; }
		IStructuralFeatureCollection AllStructuralFeatures { get; }
		IEcoClass EcoClass { get; }
		int InternalIndex { get; }
		bool IsAbstract { get; }
		bool IsAssociationClass { get; }
		OptimisticLockingMode OptimisticLockingMode { get; }
		bool Persistent { get; }
		IClass SuperClass { get; }
		bool Versioned { get; }
		string DefaultStringRepresentation { get; }
	}
}
