using System.ComponentModel;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;

namespace Eco.Vcl
{
	/// <summary>
	/// A root handle whose element is set by code (Value, SetElement): an object, a list or any
	/// other element of the connected EcoSpace. Handles rooted on it follow it.
	/// </summary>
	[TUnitName("Eco.Vcl.ReferenceHandle")]
	public class TCustomReferenceHandle : TRootHandle
	{
		private IElement fValue;

		public TCustomReferenceHandle(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>The element; it must conform to the static type when both are known.</summary>
		[Browsable(false)]
		public IElement Value
		{
			get { return fValue; }
			set { SetElement(value); }
		}

		public void SetElement(IElement Element)
		{
			if (Element == fValue)
				return;
			InternalElement = Element;
			fValue = Element;
			ElementChanged();
		}

		protected internal override void EnsureInternalElement()
		{
			if (InternalElement != fValue)
				InternalElement = fValue;
		}
	}
}
