using System.Security.Permissions;

using Eco.ObjectRepresentation;

namespace Eco.WinForm
{
	/// <summary>
	/// Wrapper for an <see cref="IElement"/>.
	/// </summary>
	/// <remarks>
	/// This class is most likely to be used in the context of drag and drop.
	/// That way a reference to an <see cref="IElement"/> can be sent
	/// as data inside the DragEventArgs class. 
	/// <br/>Hint: Use the <see cref="EcoWinFormHelper"/> class.
	/// </remarks>
	public sealed class DraggedElement
	{ 
		/// <summary>
		/// Wrapping the element in its own type lets drag data be found by the DraggedElement type
		/// alone, which ContainsDroppable relies on.
		/// </summary>
		private readonly IElement m_Element;

		public DraggedElement(IElement element)
		{
			m_Element = element;
		}

		public IElement Element
		{
			get
			{
				return m_Element;
			}
		}
	}
}
