using System.Collections;

namespace Eco.UmlRt
{
	// The read-only collections of the run-time model: a count, an indexer and a look-up by name.

	public interface IClassCollection : IEnumerable
	{
		int Count { get; }
		IClass this[int index] { get; }
		IClass GetItemByName(string name);
	}

	public interface IClassifierCollection : IEnumerable
	{
		int Count { get; }
		IClassifier this[int index] { get; }
		IClassifier GetItemByName(string name);
	}

	public interface IFeatureCollection : IEnumerable
	{
		int Count { get; }
		IFeature this[int index] { get; }
		IFeature GetItemByName(string name);
	}

	public interface IStructuralFeatureCollection : IEnumerable
	{
		int Count { get; }
		IStructuralFeature this[int index] { get; }
		IStructuralFeature GetItemByName(string name);
	}

	public interface IMethodCollection : IEnumerable
	{
		int Count { get; }
		IMethod this[int index] { get; }
		IMethod GetItemByName(string name);
	}

	/// <summary>
	/// Parameters and enumeration literals have no look-up by name, only by position.
	/// </summary>
	public interface IParameterCollection : IEnumerable
	{
		int Count { get; }
		IParameter this[int index] { get; }
	}

	public interface IEnumerationLiteral : IModelElement
	{
		IEcoEnumerationLiteral EcoEnumerationLiteral { get; }
	}

	/// <summary>
	/// The literal's integer value, reached from the model literal through EcoEnumerationLiteral.
	/// </summary>
	public interface IEcoEnumerationLiteral
	{
		int IntegerValue { get; }
	}

	public interface IEnumerationLiteralCollection : IEnumerable
	{
		int Count { get; }
		IEnumerationLiteral this[int index] { get; }
	}
}
