/*
 * Builds list interface names from a runtime name, so "Person" gives "IPersonList". Perform
 * removes a found interface from the namespace that holds the class mapping and does nothing when
 * none was found.
 */
using System.Collections;
using System.CodeDom;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	public class EcoListInterfaceToCodeMapping : EcoCodeMapping
	{
		private enum SuperInterfaceMode { IList, ICollection }
		private Class ecoClass;
		private EcoClassToCodeMapping classMapping;
		private CodeTypeDeclaration listInterface;

		public static string ListInterfaceName(string baseName)
		{
			return string.Format("I{0}List", baseName);
		}

		public static string ListInterfaceName(Class ecoClass)
		{
			return ListInterfaceName(ecoClass.RuntimeName);
		}

		public EcoListInterfaceToCodeMapping(Class ecoClass, EcoClassToCodeMapping classMapping, CodeTypeDeclaration listInterface, bool repair)
		{
			this.ecoClass = ecoClass;
			this.classMapping = classMapping;
			this.listInterface = listInterface;
		}

		public override void Perform()
		{
			// The interface sits at namespace level, so it is removed from the namespace's types
			// rather than from the class's members.
			if (this.listInterface != null)
				this.classMapping.containingNamespace.Types.Remove(this.listInterface);
		}
	}
}
