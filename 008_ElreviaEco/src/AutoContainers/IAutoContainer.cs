using Eco.ObjectRepresentation;

namespace Eco.AutoContainers
{
	/// <summary>A container (a form) generated for an element: it shows the element's members.</summary>
	public interface IAutoContainer
	{
		IElement Element { get; }
		/// <summary>Shows the container: as a dialog when the arguments say Modal.</summary>
		void Show(AutoContainerArgs args);
	}
}
