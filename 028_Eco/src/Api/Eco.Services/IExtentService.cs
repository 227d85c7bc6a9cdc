using System;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Services
{
	/// <summary>All objects of a class.</summary>
	public interface IExtentService
	{
		IObjectList AllInstances(IClass umlClass);
		/// <summary>
		/// The class may be named by its model class, its .NET type or its name.
		/// </summary>
		IObjectList AllInstances(Type type);
		IObjectList AllInstances(string className);
		IObjectList AllLoadedInstances(IClass umlClass);
	}
}
