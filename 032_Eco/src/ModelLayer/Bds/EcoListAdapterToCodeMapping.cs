/*
 * Builds list adapter names from a class's runtime name, so "Person" gives "PersonListAdapter".
 * Perform removes a found adapter type from the owning class's members and does nothing when none
 * was found.
 */
using System.CodeDom;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	public class EcoListAdapterToCodeMapping : EcoCodeMapping
	{
		private Class ecoClass;
		private EcoClassToCodeMapping classMapping;
		private CodeTypeDeclaration listAdapter;

		public static string ListAdapterName(string baseName)
		{
			return string.Format("{0}ListAdapter", baseName);
		}

		public static string ListAdapterName(Class ecoClass)
		{
			return ListAdapterName(ecoClass.RuntimeName);
		}

		public EcoListAdapterToCodeMapping(Class ecoClass, EcoClassToCodeMapping classMapping, CodeTypeDeclaration listAdapter, bool repair)
		{
			this.ecoClass = ecoClass;
			this.classMapping = classMapping;
			this.listAdapter = listAdapter;
		}

		public override void Perform()
		{
			if (this.listAdapter != null)
				this.classMapping.codeClass.Members.Remove(this.listAdapter);
		}
	}
}
