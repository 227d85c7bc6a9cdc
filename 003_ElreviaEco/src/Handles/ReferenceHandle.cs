using System;
using System.ComponentModel;
using System.Drawing;
using Eco.ObjectRepresentation;

namespace Eco.Handles
{
	/// <summary>
	/// A root handle whose element is set by code (SetElement): an object, a list or any other
	/// element of the connected EcoSpace. Handles rooted on it follow it.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(ReferenceHandle), "Elrevia.Eco.Handles.ReferenceHandle.bmp")]
	public sealed class ReferenceHandle : RootHandle
	{
		private IElement m_Element;

		public ReferenceHandle() : base()
		{
		}

		/// <summary>Sets the element; it must conform to the static type when both are known.</summary>
		public void SetElement(IElement element)
		{
			if (element == m_Element)
				return;
			m_Element = element;
			InternalElement = element;
			ElementChanged();
		}

		protected override void EnsureInternalElement()
		{
			if (InternalElement != m_Element)
				InternalElement = m_Element;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Element = null;
			base.Dispose(disposing);
		}
	}
}
