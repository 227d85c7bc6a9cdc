using System;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation
{
	/// <summary>A named variable the OCL service may use in expressions.</summary>
	public interface IExternalVariable
	{
		string Name { get; }
		IElement Element { get; }
		IClassifier StaticUmlType { get; }
		void Subscribe(ISubscriber subscriber);
	}

	public interface IExternalVariableList
	{
		int Count { get; }
		IExternalVariable this[int index] { get; }
		/// <summary>The variable named <paramref name="name"/>, or null.</summary>
		IExternalVariable this[string name] { get; }
		void Subscribe(ISubscriber subscriber);
	}

	public interface IModifiableVariableList : IExternalVariableList
	{
		void Add(string name, IElement element);
		void Add(string name, IClassifier umlType);
		void Add(string name, Type type);
		void AddConstant(string name, object value);
		void Remove(string name);
		void RemoveAt(int index);
	}
}
