using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Services
{
	public interface IObjectFactoryService
	{
		IObjectInstance CreateNewObject(IClass umlClass);
	}

	/// <summary>
	/// Constants, variables and object lists, typed by model classifier, type name or .NET type.
	/// </summary>
	public interface IVariableFactoryService
	{
		IElement CreateConstant(object value);
		IElement CreateConstant(IClassifier umlType, object value);
		IElement CreateVariable(IClassifier umlType);
		IElement CreateVariable(string typeName);
		IElement CreateVariable(System.Type type);
		IObjectList CreateUntypedObjectList(bool allowDuplicates);
		IObjectList CreateTypedObjectList(System.Type type, bool allowDuplicates);
		IModifiableVariableList CreateVariableList();
	}
}
