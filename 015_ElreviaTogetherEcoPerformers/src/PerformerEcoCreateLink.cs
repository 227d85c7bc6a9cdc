/*
 * Base link-creation performers for Eco models; bindModelElement attaches the entity's Eco
 * element, when one exists, to the entity's unique-name ID.
 */
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.Model.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.EcoPerformers
{
	public abstract class EcoCreateLinkPerformer : BasicCreateLinkPerformer
	{
		protected override void bindModelElement(Entity entity)
		{
			EcoElement ecoEntity = EcoHelperImpl.FindEcoElement(entity);
			if(ecoEntity != null)
				EcoHelperImpl.BindEcoObject(ecoEntity, entity.getUniqueName().getID());
		}
	}
		
	public abstract class ClassCreateLinkPerformer : EcoCreateLinkPerformer
	{
	    protected ClassCreateLinkPerformer()
		{}
	}
}
