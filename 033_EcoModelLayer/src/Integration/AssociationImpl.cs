/*
 * Adapts an Eco.ModelLayer.Association. It forwards id and the read-only EffectiveName, and
 * converts the Class link through ModelLayerSupport.Convert.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class AssociationImpl : ModelElementImpl, Association
	{
		public AssociationImpl(Eco.ModelLayer.Association source)
			: base(source)
		{ }

		private Eco.ModelLayer.Association Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Association;
			}
		}

		#region Association Members

		#region Multilink

		public System.Collections.Generic.IList<AssociationEnd> AssociationEnd
		{
			get
			{
				// Each read builds a new Multilink over the model-layer AssociationEnd collection.
				// Its type arguments are the integration interface, the wrapper class and the
				// model-layer type, so two reads return different list objects.
				return new Multilink<AssociationEnd, AssociationEndImpl, Eco.ModelLayer.AssociationEnd>
					(Adaptee.AssociationEnd);
			}
		}

		#endregion

		public Class Class
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Class) as Class;
			}
			set
			{
				Adaptee.Class = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Class;
			}
		}

		public string EffectiveName
		{
			get
			{
				return Adaptee.EffectiveName;
			}
		}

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

		#endregion
	}
}
