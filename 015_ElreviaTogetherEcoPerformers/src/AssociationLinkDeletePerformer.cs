/*
 * Deletes an association link together with the model elements of its client and supplier ends,
 * and reports failure when the association refuses deletion or any step throws.
 */
using Elrevia.Together.Model3;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.Util;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{
	public class AssociationLinkDeletePerformer : SciDeletePerformer
	{
		#region Overridden Methodes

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
				// Entities that are not associations, or that have no code element, are left
				// untouched and reported as deleted.
				if (ecoElm is EcoAssociation)
				{
					success = ecoElm.CanDelete();
					if (success)
					{
						try
						{
							ecoElm.Delete();
							EcoAssociation ecoAssoc = (EcoAssociation) ecoElm;
							// The ends are read from the association after its Delete call, and an
							// end without a model element is skipped.
							Element ele = EcoHelperImpl.FindModelElement(ecoAssoc.ClientEnd);
							ele?.delete();

							ele = EcoHelperImpl.FindModelElement(ecoAssoc.SupplierEnd);
							ele?.delete();
						}
						catch
						{
							success = false;
						}
					}
				}
			}
			return success;
		}

		#endregion
	}
}
