/*
 * Keeps the class's StateMachine custom attribute, which holds the machine's name and a transport
 * string, in step with the model's state machine. The constructor marks create when no attribute
 * exists and delete when the model has no machine. It marks modify when the attribute lacks
 * exactly two arguments or its second differs from the freshly computed transport string. Perform
 * then rebuilds or removes the attribute.
 */
#region

using System.CodeDom;

#endregion

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Implementation of an eco statemachine to code mapping.
	/// </summary>
	public class EcoStateMachineToCodeMapping : EcoCodeMapping 
	{

		private EcoClassToCodeMapping classMapping;
		private StateMachine ecoStateMachine;
		private CodeAttributeDeclaration stateMachineAttribute;
		private CodeGenerator codeGenerator;
		private bool isCreate;
		private bool isDelete;
		private bool isModify;
		private bool repair;
		/// <summary>
		/// Stays null when there is no model state machine.
		/// </summary>
		private string transportString;

		public EcoStateMachineToCodeMapping(EcoClassToCodeMapping owner, StateMachine ecoStateMachine, CodeAttributeDeclaration codeAttribute, CodeGenerator codeGenerator, 
			bool repair) 
		{
			this.ecoStateMachine = ecoStateMachine;
			this.stateMachineAttribute = codeAttribute;
			this.classMapping = owner;
			this.codeGenerator = codeGenerator;
			this.repair = repair;

			isCreate = codeAttribute == null;
			isDelete = ecoStateMachine == null;
			if (ecoStateMachine != null)
				transportString = StateMachineToTransport.CreateTransportString(ecoStateMachine);
			// Only an existing attribute with a model machine behind it is compared.
			if (!(isCreate || isDelete))
			{
				if (stateMachineAttribute.Arguments.Count == 2)
				{
					string s = CodeGenerator.MakeStringFromExpression(stateMachineAttribute.Arguments[1].Value);
					isModify = s != transportString;
				}
				else
					isModify = true;
			}
		}


		public override void Perform()
		{
			// The attribute is always rebuilt from scratch and swapped for the old one, which is
			// null on create.
			if ((isCreate || isModify || repair) && !isDelete)
			{
				CodeAttributeDeclaration oldAttribute = stateMachineAttribute;
				stateMachineAttribute = new CodeAttributeDeclaration("StateMachine");

				stateMachineAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(ecoStateMachine.Name)));
				stateMachineAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(transportString)));
				CodeGenerator.AddReplaceCustomAttribute(classMapping.codeClass.CustomAttributes, oldAttribute, stateMachineAttribute);
			}
			if (isDelete)
				classMapping.codeClass.CustomAttributes.Remove(stateMachineAttribute);
		}

	}
}
