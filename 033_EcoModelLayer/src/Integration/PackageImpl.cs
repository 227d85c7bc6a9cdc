/*
 * Adapts an Eco.ModelLayer.Package, forwarding id and PluralSuffix and exposing the package's
 * OwnedElement collection.
 */
using System.Collections.Generic;

namespace Eco.ModelLayer.Integration
{
	public class PackageImpl : ModelElementImpl, Package
	{
		public PackageImpl(Eco.ModelLayer.Package source)
			: base(source)
		{ }

		private Eco.ModelLayer.Package Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.Package;
			}
		}

		#region Package Members

		public string id
		{
			get
			{
				return Adaptee.id;
			}
			set
			{
				Adaptee.id = value;
			}
		}

		#region Multilink

		public System.Collections.Generic.IList<ModelElement> OwnedElement
		{
			get
			{
				// The wrapper type argument is the general ModelElementImpl, so items are typed as
				// ModelElement, and each read builds a new Multilink.
				return new Multilink<ModelElement, ModelElementImpl, Eco.ModelLayer.ModelElement>
					(Adaptee.OwnedElement);
			}
		}

		#endregion

		public string PluralSuffix
		{
			get
			{
				return Adaptee.PluralSuffix;
			}
			set
			{
				Adaptee.PluralSuffix = value;
			}
		}

		#endregion
	}
}
