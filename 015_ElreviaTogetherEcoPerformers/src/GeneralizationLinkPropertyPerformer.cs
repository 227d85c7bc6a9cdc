/*
 * Supplies read-only display values for generalization links in the Eco diagram. GetValue picks
 * one of two paths by the metaclass of the link's parent element. Under an Actor or Use Case it
 * reads names from the model's own elements; otherwise it looks up the Eco code elements at the
 * link's two ends. CanSetValue and SetValue refuse every change.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.CloneBoard;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Actions.External;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.ProjectMgmt.Api;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.TaskMgmt;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Information;
using Elrevia.Together.OpenAPI3.IDECore.Code;
using Elrevia.Together.OpenAPI3.IDECore.Layout;
using Elrevia.Together.OpenAPI3.IDECore.Errors;
using Elrevia.Together.OpenAPI3.IDECore.External;
using Elrevia.Together.OpenAPI3.IDECore.Operation;
using Elrevia.Together.EcoDiagram;
using Elrevia.Together.DesignModel.DSView;

using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;


namespace Elrevia.Together.EcoPerformers
{
	public class GeneralizationLinkPropertyPerformer : SciPropertyPerformer 
	{
		public GeneralizationLinkPropertyPerformer()
		{
		}

		/// <summary>
		/// Returns an empty string when the element is not an Entity, or when on the code path the
		/// property is not "$name", "Client" or "Supplier".
		/// </summary>
		protected override string GetValue(Element objElement, string sPropertyName)
		{
			String m_sPropValue = "";

			Entity entity = objElement as Entity;
			if(entity == null)
			{
				return m_sPropValue;
			}			

              
           		// The element must have a parent, whose metaclass decides the path. Under an Actor
           		// or Use Case, every property name, known or not, goes to the helper.
           		Element parent = objElement.getParent();
			string parentMetaClass = parent.getUniqueName().getMetaclass();
           		  if(parentMetaClass.Equals("Actor") || parentMetaClass.Equals("Use Case")) {
				m_sPropValue = GetActorUseCaseGeneralizationValue(objElement, sPropertyName);
			} 
			else if ("$name".Equals(sPropertyName))
			{
				// On the code path the entity is cast to Link, so these three properties need a
				// link element. "$name" shows the destination's qualified name while "Supplier"
				// shows its short name. A code element that cannot be found leaves the value
				// empty.
				EcoElement destination = EcoUtil.FindCodeElement(((Link)entity).Destination);
				if(destination != null)
					m_sPropValue = destination.QualifiedName;				
			}
			else if("Client".Equals(sPropertyName))
			{
				EcoElement source = EcoUtil.FindCodeElement(((Link)entity).Source);
				if(source != null)
					m_sPropValue = source.Name;				
			}
			else if("Supplier".Equals(sPropertyName))
			{
				EcoElement destination = EcoUtil.FindCodeElement(((Link)entity).Destination);
				if(destination != null)
					m_sPropValue = destination.Name;
			}
			return m_sPropValue;
		}
		
		/// <summary>
		/// Reads the link's own name and the names of its participants. Names other than the three
		/// known ones fall through to the base implementation rather than to an empty string.
		/// </summary>
		private string GetActorUseCaseGeneralizationValue(Element objElement, string sPropertyName) {
	        string m_sPropValue = "";
            switch (sPropertyName)
            {
                case "$name":
                    m_sPropValue = objElement.getUniqueName().getName();
                    break;
                case "Client":
                    Element client = GetLinkParticipant(objElement, "Client");
                    if (client == null)
                        break;
                    m_sPropValue = client.getUniqueName().getName();
                    break;
                case "Supplier":
                    Element supplier = GetLinkParticipant(objElement, "Supplier");
                    if (supplier == null)
                        break;
                    m_sPropValue = supplier.getUniqueName().getName();
                    break;
                default:
                    m_sPropValue = base.GetValue(objElement, sPropertyName);
                    break;
            }
            return m_sPropValue;			
		}
	
		protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue)
		{			
			bool m_bCanSetValue = false;	
		
			return m_bCanSetValue;
		}						

		override protected Property SetValue(
			Element	objElement, 
			string	sPropName, 
			string	sPropValue)
		{
			return null;
		}			

	}
}
