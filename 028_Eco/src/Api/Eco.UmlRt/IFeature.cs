namespace Eco.UmlRt
{
	public interface IFeature : IModelElement
	{
		FeatureType FeatureType { get; }
		IClassifier Owner { get; }
		ScopeKind OwnerScope { get; }
		VisibilityKind Visibility { get; }
	}

	/// <summary>
	/// Attributes and association ends are the two structural kinds. The debugger makes only
	/// attribute columns editable.
	/// </summary>
	public interface IStructuralFeature : IFeature
	{
		/// <summary>
		/// The debugger treats a null Type_ as a reason to store the cell value unconverted.
		/// </summary>
		IClassifier Type_ { get; }
		IMultiplicity Multiplicity { get; }
		ChangeableKind Changeability { get; }
		SaveAction SaveAction { get; }
		bool Persistent { get; }
		bool IsStoredInObject { get; }
		bool IsDelayedFetch { get; }
		int IndexInAllStructuralFeatures { get; }
		IEcoStructuralFeature EcoStructuralFeature { get; }
	}

	public interface IAttribute : IStructuralFeature
	{
		bool AllowNull { get; }
		string DefaultDbValue { get; }
		bool IsStateAttribute { get; }
		IExpression InitialValue { get; }
		IEcoAttribute EcoAttribute { get; }
	}

	public interface IAssociationEnd : IStructuralFeature
	{
		AggregationKind Aggregation { get; }
		IClass AssociationClass { get; }
		IAssociationEnd AssociationClassEndPointingAway { get; }
		IAssociationEnd AssociationClassEndPointingHere { get; }
		AssociationEndKind AssociationEndKind { get; }
		IClass Class_ { get; }
		DeleteAction DeleteAction { get; }
		IEcoAssociationEnd EcoAssociationEnd { get; }
		bool IsNavigable { get; }
		IAssociationEnd MainAssociationEnd { get; }
		IAssociationEnd OppositeEnd { get; }
		OrderingKind Ordering { get; }
		IStructuralFeatureCollection Qualifiers { get; }
	}

	public interface IMethod : IFeature
	{
		bool IsQuery { get; }
		IParameterCollection Parameters { get; }
		IClassifier ReturnType { get; }
	}

	public interface IParameter : IModelElement
	{
		/// <summary>
		/// Here the member is named Type, not Type_ as on IStructuralFeature.
		/// </summary>
		IClassifier Type { get; }
	}
}
