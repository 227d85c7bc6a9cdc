using System.Collections;
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Brings the [StateMachine] attributes of a class's code in line with the class's state
	/// machines: one attribute for each, matched by name (the attribute's first argument); the
	/// attributes of state machines the class no longer has are removed.
	/// </summary>
	public class EcoClassStateMachinesToCodeMapping : EcoCodeMapping
	{
		private readonly EcoClassToCodeMapping classMapping;
		private readonly bool repair;

		public EcoClassStateMachinesToCodeMapping(EcoClassToCodeMapping classMapping, bool repair)
		{
			this.classMapping = classMapping;
			this.repair = repair;
		}

		public override void Perform()
		{
			if (classMapping.codeClass == null)
				return;
			Hashtable attributesByName = new Hashtable();
			foreach (CodeAttributeDeclaration cad in classMapping.codeClass.CustomAttributes)
				if (cad.Name == "StateMachine" && cad.Arguments.Count > 0)
				{
					string name = CodeGenerator.MakeStringFromExpression(cad.Arguments[0].Value);
					if (!attributesByName.Contains(name))
						attributesByName[name] = cad;
				}
			ArrayList mappings = new ArrayList();
			foreach (StateMachine sm in classMapping.ecoClass.StateMachine)
			{
				string name = sm.Name == null ? "" : sm.Name;
				CodeAttributeDeclaration cad = attributesByName[name] as CodeAttributeDeclaration;
				attributesByName.Remove(name);
				mappings.Add(new EcoStateMachineToCodeMapping(classMapping, sm, cad, classMapping.codeGenerator, repair));
			}
			foreach (CodeAttributeDeclaration cad in attributesByName.Values)
				mappings.Add(new EcoStateMachineToCodeMapping(classMapping, null, cad, classMapping.codeGenerator, false));
			foreach (EcoCodeMapping m in mappings)
				m.Perform();
		}
	}
}
