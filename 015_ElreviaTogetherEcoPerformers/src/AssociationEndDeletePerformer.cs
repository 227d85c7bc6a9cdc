/*
 * Lets association ends be deleted unconditionally, reporting success from the matched code
 * element's CanDelete check, or true when no element matches.
 */
using Elrevia.Together.Model3;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.Util;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{
	public class AssociationEndDeletePerformer : SciDeletePerformer
	{
		#region Overridden Methodes

		/// <summary>
		/// Unlike the base check, which refuses when no code element is found, every entity passes
		/// here.
		/// </summary>
		protected override bool CanDelete(Entity entity)
		{
			bool canDelete = true;
			return canDelete;
		}

		protected override bool Delete(Entity entity)
		{
			bool success = true;
			EcoElement ecoElm = EcoHelperImpl.FindEcoElement(entity);
			if(ecoElm != null)
			{
				success = ecoElm.CanDelete();
			}
			return success;
		}

		#endregion
	}
}
