/*
 * Gathers the child entities of an Eco class. GetAllChildEntities and GetChildEntities each append
 * the node descriptors and then the link descriptors, differing only in the onlyNew flag they pass
 * (false or true). ClassChildNodesPerformer supplies the nodes as descriptors of the class's
 * attributes, association ends and operations.
 */
using System;
using System.Collections;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.Model.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.EcoPerformers
{

	/// <summary>
	/// Performs CCNE(child-of-child, no-eod) semantics. 
	/// </summary>	
	public abstract class EcoChildNodesPerformer : BasicChildEntitiesPerformer
	{
		protected EcoChildNodesPerformer()
		{}
	
		// ===== overriden methods =========================================================
		protected override ICollection GetAllChildEntities(Entity parent) 
		{
		    ArrayList undetectedList = new ArrayList();
			ICollection list = GetChildNodes(parent, false);
			// A null result from either source is skipped rather than added.
			if (list != null)
			    undetectedList.AddRange(list);
			list = GetChildLinks(parent, false);
			if (list != null)
			    undetectedList.AddRange(list);  
			return undetectedList;
		}
		protected override ICollection GetChildEntities(Entity parent) 
		{
		    ArrayList newList = new ArrayList();
			ICollection list = GetChildNodes(parent, true);
			if (list != null)
			    newList.AddRange(list);
			list = GetChildLinks(parent, true);
			if (list != null)
			    newList.AddRange(list);  
			return newList;
		}
		
		protected override void bindModelElement(Entity entity)
		{
			// Looks up the Eco element for the entity and binds it to the entity's unique-name ID,
			// doing nothing when none is found.
			EcoElement ecoEntity = EcoHelperImpl.FindEcoElement(entity);
			if(ecoEntity != null)
				EcoHelperImpl.BindEcoObject(ecoEntity, entity.getUniqueName().getID());
		}
		
		
	}
	public class ClassChildNodesPerformer : EcoChildNodesPerformer
	{
	    /// <summary>
	    /// Ignores onlyNew, so both entry points receive the same nodes. A missing or deleted class
	    /// yields an empty set. An exception during enumeration is swallowed and the descriptors
	    /// gathered so far are returned.
	    /// </summary>
	    protected override ICollection GetChildNodes(Entity parent, bool onlyNew) 
		{
			Elrevia.Together.InternalAPI.Util.Hashset undList = new Elrevia.Together.InternalAPI.Util.Hashset();
			
			try
			{
				EcoClass eClass = EcoHelperImpl.FindEcoElement(parent) as EcoClass;
				if (eClass == null || eClass.Deleted)
					return undList;
					
				//add EcoClass attributes und
				foreach(EcoAttribute eAttrib in eClass.Attributes)
				{
					undList.Add(EcoUtil.CreateUNDescriptor(eAttrib));
				}
				//add EcoClass association ends und
				foreach(EcoAssociationEnd eAsso in eClass.AssociationEnds)
				{
					undList.Add(EcoUtil.CreateUNDescriptor(eAsso));
				}
				//add EcoClass operations und
				foreach(EcoOperation eOp in eClass.Operations)
				{
					undList.Add(EcoUtil.CreateUNDescriptor(eOp));
				}
			}
			catch (System.Exception)
			{
			}
			
			return undList;
		}
	}
}
