/*
 * Connects an association link in the model to its code association. Source and destination are
 * the unique names of the classes at the client and supplier ends. Reconnection is checked by
 * CanSetParticipants and then applied by SetParticipants, which re-points one end to the new
 * class.
 */
using Elrevia.Together.Util;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.Model3;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.EcoPerformers.Basics;

using Elrevia.Together.OpenAPI3.Connect.Idl.Uin;

namespace Elrevia.Together.EcoPerformers
{
	public class AssociationLinkPerformer : BasicLinkPerformer
	{

		#region Overridden Operations
		
		/// <summary>
		/// Returns null when the link has no code association or its client end has no class.
		/// </summary>
		protected override string GetSource(Element link)
		{
			string id = null;
			EcoAssociation ecoAssoc = EcoUtil.FindCodeElement(link) as EcoAssociation;
			if(ecoAssoc != null)
			{
				EcoClass ecoClass = ecoAssoc.ClientEnd.Class;
				if(ecoClass != null)
				{
					id = Elrevia.Together.EcoPerformers.Basics.EcoUtil.CreateUNDescriptor(ecoClass).getUin();
				}
			}
			return id;
		}

		protected override string GetDestination(Element link)
		{
			string id = null;
			EcoAssociation ecoAssoc = EcoUtil.FindCodeElement(link) as EcoAssociation;
			if(ecoAssoc != null)
			{
				EcoClass ecoClass = ecoAssoc.SupplierEnd.Class;
				if(ecoClass != null)
				{
					id = Elrevia.Together.EcoPerformers.Basics.EcoUtil.CreateUNDescriptor(ecoClass).getUin();
				}
			}
			return id;
		}

		/// <summary>
		/// Rejects the association's link class, accepts the class already at the end, and
		/// otherwise rejects a class whose ContainsName reports the end's name.
		/// </summary>
		bool IsValidValueForAssociationEnd(EcoAssociation ecoAssoc, EcoClass ecoClass, EcoAssociationEnd ecoAsEnd)
		{
			if(ecoClass == ecoAssoc.LinkClass)
			{
				return false;
			}
			if(ecoClass == ecoAsEnd.Class)
			{
				return true;
			}
			if(ecoClass.ContainsName(ecoAsEnd.Name))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// The casts throw if an entity maps to another code type. Only moves that keep the client
		/// end's class as one of the participants are allowed, and the other new class is checked
		/// against the client end.
		/// </summary>
		protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			EcoClass ecoNewSource = (EcoClass) EcoHelperImpl.FindEcoElement(newSource);
			EcoClass ecoNewDest = (EcoClass) EcoHelperImpl.FindEcoElement(newDest);
			EcoAssociation ecoLink = (EcoAssociation) EcoHelperImpl.FindEcoElement(link);
			if(ecoLink.ClientEnd.Class == ecoNewSource)
			{
				return IsValidValueForAssociationEnd(ecoLink, ecoNewDest, ecoLink.ClientEnd);
			}
			if(ecoLink.ClientEnd.Class == ecoNewDest)
			{
				return IsValidValueForAssociationEnd(ecoLink, ecoNewSource, ecoLink.ClientEnd);
			}
			return false;
		}

		protected override bool SetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			if(!CanSetParticipants(link, newSource, newDest))
			{
				return false;
			}
			EcoClass ecoNewSource = (EcoClass) EcoHelperImpl.FindEcoElement(newSource);
			EcoClass ecoNewDest = (EcoClass) EcoHelperImpl.FindEcoElement(newDest);
			EcoAssociation ecoLink = (EcoAssociation) EcoHelperImpl.FindEcoElement(link);
			EcoClass oldClientClass = ecoLink.ClientEnd.Class;
			EcoClass oldSupplClass = ecoLink.SupplierEnd.Class;
			// With client A and supplier B, new source A and destination C deletes the supplier
			// end's model element and points that end at C; new source C and destination A points
			// it at C without deleting anything.
			if(ecoLink.ClientEnd.Class == ecoNewSource)
			{
				Element ece = EcoHelperImpl.FindModelElement(ecoLink.SupplierEnd);
				ece?.delete();

				ecoLink.SupplierEnd.Class = ecoNewDest;
			}
			else if (ecoLink.ClientEnd.Class == ecoNewDest)
			{
				ecoLink.SupplierEnd.Class = ecoNewSource;
			}
			else if (ecoLink.SupplierEnd.Class == ecoNewSource)
			{
				ecoLink.ClientEnd.Class = ecoNewDest;
			}
			else if (ecoLink.SupplierEnd.Class == ecoNewDest)
			{
				ecoLink.ClientEnd.Class = ecoNewSource;
			}
			return true;
		}
		#endregion
	}
}
