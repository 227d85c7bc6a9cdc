/*
 * Base delete behaviour for code-backed elements: an entity is deletable only if its code element
 * exists and agrees, and deletion forwards to that element, turning any exception into false. A
 * helper resolves a link's code participant by role name.
 */
using System;

using Elrevia.Together.EcoSourceModel;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.EcoPerformers.Basics
{
	public class SciDeletePerformer : BasicDeletePerformer
	{
		public SciDeletePerformer()
		{
		}

		#region Implementation of BasicDeletePerformer

		protected override bool CanDelete(Entity entity)
		{
			bool canDelete = false;
			EcoElement ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(entity);
			if(ecoElm != null)
			{
				canDelete = ecoElm.CanDelete();
			}
			return canDelete;
		}

		/// <summary>
		/// An entity without a code element counts as successfully deleted.
		/// </summary>
		protected override bool Delete(Entity entity)
		{
			bool success = true;
			EcoElement ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(entity);
			if(ecoElm != null)
			{
				try
				{
					ecoElm.Delete();
				}
				catch
				{
					success = false;
				}
			}
			return success;
		}

		#endregion

		/// <summary>
		/// Client maps to the link's source and Supplier to its destination, compared
		/// case-sensitively; other roles or a non-entity give null, and a non-Link entity makes the
		/// cast throw.
		/// </summary>
		protected EcoElement FindLinkParticipant(Element objElement, String sRole)
		{
			EcoElement ecoElm = null;
			Entity entity = objElement as Entity;
			if(entity != null)
			{
				if(sRole == String.Intern("Client"))
				{
					ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(((Link) entity).Source);
				}
				else if(sRole == String.Intern("Supplier"))
				{
					ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(((Link) entity).Destination);
				}
			}
			return ecoElm;
		}

	}
}
