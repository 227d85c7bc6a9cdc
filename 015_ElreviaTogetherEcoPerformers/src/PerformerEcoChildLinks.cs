/*
 * Collects the link descriptors of a class for the child-entity machinery. GetChildLinks returns
 * an empty set unless the parent's metaclass is "EcoClass" and its Eco class exists and is not
 * deleted. It then runs the implementation, generalization, design-dependency and association
 * finders in that order. Each finder adds unique-name descriptors to one shared set and, where it
 * records them, source-target pairs to one shared LinksFan.
 */
using System;
using System.Collections;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.Model.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Children;
using Elrevia.SCI;

namespace Elrevia.Together.EcoPerformers
{
	public abstract class SciChildLinksPerformer : SciChildEntitiesPerformer
	{
		protected SciChildLinksPerformer()
		{}
		
		
	}
	
	public class ClassChildLinksPerformer : SciChildLinksPerformer
	{

		public ClassChildLinksPerformer()
		{}
		// ===== overriden methods =========================================================
		protected override void bindModelElement(Entity entity)
		{
			// Binds the entity's Eco element to its unique-name ID; entities with no Eco element
			// are left unbound.
			EcoElement ecoEntity = EcoHelperImpl.FindEcoElement(entity);
			if(ecoEntity != null)
				EcoHelperImpl.BindEcoObject(ecoEntity, entity.getUniqueName().getID());
		}
		// ===== overriden from BasicChildEntitiesPerformer ================================
		protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
		{
			Elrevia.Together.InternalAPI.Util.Hashset undList = new Elrevia.Together.InternalAPI.Util.Hashset();
			
			if (!parent.getUniqueName().getMetaclass().Equals("EcoClass"))
				return undList;
			
			EcoClass ecoClass = EcoHelperImpl.FindEcoElement(parent) as EcoClass;
			if (ecoClass == null || ecoClass.Deleted)
				return undList;
			
			LinksFan links = new LinksFan();
			
			FindImplementationLinks(parent, ecoClass, undList, links, onlyNew);
			
			FindGeneralizationLinks(parent, ecoClass, undList, links, onlyNew);
			
			DetectDesignDependencies(parent, undList, links, onlyNew);
			
			FindAssociationLinks(parent, ecoClass, undList, links, onlyNew);
			
			return undList;
		}
		
		// ===== virtuals =========================================================
		protected virtual void FindImplementationLinks(Entity entity, EcoClass ecoClass, 
			Elrevia.Together.InternalAPI.Util.Hashset undSet, LinksFan links, bool onlyNew)
		{
		}

		protected virtual void FindGeneralizationLinks(Entity entity, EcoClass ecoClass, 
			Elrevia.Together.InternalAPI.Util.Hashset undSet, LinksFan links, bool onlyNew)
		{
			EcoClass superClass = ecoClass.SuperClass;
			if (superClass != null) 
			{
				//generalization
				UniqueNameDescriptor undGeneralization = EcoUtil.CreateUNDescriptor(ecoClass.Generalization);
				Element elSuperClass = EcoUtil.FindModelElement(superClass);
				
				if (elSuperClass != null)
				{
					// The generalization is recorded only when the superclass has a model element,
					// as a pair from this class's UIN to the superclass's UIN.
					links.addLink(entity.getUniqueName().getUin(), elSuperClass.getUniqueName().getUin());
					undSet.Add(undGeneralization);
				}
			}
		}
		
		protected virtual void FindAssociationLinks(Entity entity, EcoClass ecoClass, 
			Elrevia.Together.InternalAPI.Util.Hashset undSet, LinksFan links, bool onlyNew)
		{
		    EcoAssociation asso;
		    UniqueNameDescriptor undAssociation;
			foreach (EcoAssociationEnd eAEnd in ecoClass.AssociationEnds) 
			{
				asso = eAEnd.Association;
				if (asso == null || asso.Deleted)
					continue;
					
				// An association is reported only from the class that owns its end 0, so it is
				// collected once rather than from both ends. It is added only when end 1 exists,
				// and unlike a generalization it adds nothing to links.
				if (asso.GetAssociationEnd(0) != eAEnd)
					continue;
				
				undAssociation = EcoUtil.CreateUNDescriptor(asso);
				if (asso.GetAssociationEnd(1) != null) 
				{
					undSet.Add(undAssociation);
				}
			}
		}
			
		// ===== helpers =========================================================
		protected bool IsFilteredOut(SciClass sciClass)
		{
			// True only for the exact qualified name "System.Object".
			return "System.Object".Equals(sciClass.QualifiedName);
		}

	}
}
