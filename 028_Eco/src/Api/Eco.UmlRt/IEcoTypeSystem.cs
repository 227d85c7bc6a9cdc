using System;

namespace Eco.UmlRt
{
	public interface IEcoTypeSystem : IModelElement
	{
		IClassCollection AllClasses { get; }
		IClassifierCollection AllDatatypes { get; }
		/// <summary>
		/// The debugger casts this result with as IClass, so a name that is not a class gives null
		/// there.
		/// </summary>
		IClassifier GetClassifierByName(string name);
		IClassifier GetClassifierByType(Type type);
		IClass GetClassByType(Type type);
		bool IsRunnable { get; }
		bool IsBrowsable { get; }
		string NonRunnableReason { get; }
		IEcoPredefinedTypes PredefinedTypes { get; }
	}

	public interface IEcoPredefinedTypes
	{
		IClass RootClassType { get; }
		IClassifier NullType { get; }
	}
}
