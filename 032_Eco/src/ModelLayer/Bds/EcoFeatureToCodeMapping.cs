/*
 * Defines the abstract feature mapping and a comparer that orders feature mappings by a string key
 * made from their kind and model id.
 */
using System;
using System.Collections;
using System.CodeDom;

using Eco.ModelLayer;
using Eco.Handles;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	public abstract class EcoFeatureToCodeMapping : EcoCodeMapping
	{
		public abstract bool NeedsReindex { get; }
		public abstract bool IsSettable { get; }
	}

	#region FeatureComparer class

	internal class FeatureComparer : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
			return string.Compare(this.GetIdFromobj(x), this.GetIdFromobj(y));
		}
	
		private string GetIdFromobj(object o)
		{
			// Keys start with a kind letter, so attributes (a) sort before association ends and
			// link roles (b), which sort before inner links (c); a link role's key is its end's
			// key plus "_2", which places it right after that end.
			if (o is EcoAttributeToCodeMapping)
				return "a" + ((EcoAttributeToCodeMapping)o).ecoAttribute.id;
			else if (o is EcoAssociationEndToCodeMapping)
				return "b" + ((EcoAssociationEndToCodeMapping) o).ecoAssociationEnd.id;
			else if (o is EcoLinkRoleToCodeMapping)
				return "b" + ((EcoLinkRoleToCodeMapping)o).ecoAssociationEnd.id + "_2";
			else if (o is EcoInnerLinkToCodeMapping)
			{
				AssociationEnd ae = ((EcoInnerLinkToCodeMapping)o).ecoAssociationEnd;
				return "c" + (1 - ae.Association.AssociationEnd.IndexOf(ae)).ToString();
			}
			else
				return string.Empty;
		}
	} //End FeatureComparer

	#endregion
}
