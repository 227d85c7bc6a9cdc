using Eco.ObjectRepresentation;

namespace Eco.Handles
{
	/// <summary>A component holding OCL variables, as the list the OCL service reads.</summary>
	public interface IOclVariables
	{
		IExternalVariableList ExternalVariables { get; }
	}
}
