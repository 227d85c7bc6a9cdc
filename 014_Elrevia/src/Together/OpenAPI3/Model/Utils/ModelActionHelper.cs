using System;
using System.Collections;

using Elrevia.Studio.ToolsAPI;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager;


namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	/// <summary>
	/// Static helpers that resolve model elements by ID or instance and create, check or delete
	/// entities and links through the modeling Open API.
	/// </summary>
	public class ModelActionHelper
	{
		/// <summary>
		/// Keyed by metaclass name and used only as sets through ContainsKey. A diagram is a
		/// reference collection, and these tables decide whether a child is created in the diagram
		/// itself or in the diagram's parent.
		/// </summary>
		private static Hashtable m_exclusiveContextSpecialParents;
		private static Hashtable m_exclusiveContextSpecialLinks;

		static ModelActionHelper()
		{
			m_exclusiveContextSpecialParents = new Hashtable();
			m_exclusiveContextSpecialLinks   = new Hashtable();

			//ExclusiveContextParents
			m_exclusiveContextSpecialParents.Add("Package Diagram", "Package Diagram");
			m_exclusiveContextSpecialParents.Add("Class Diagram", "Class Diagram");

			//ExclusiveLinks
			m_exclusiveContextSpecialLinks.Add("Note Link", "Note Link");
			m_exclusiveContextSpecialLinks.Add("Note", "Note");
			m_exclusiveContextSpecialLinks.Add("Object", "Object");
		}

		/// <summary>
		/// Verifica folosind <code>Entity.canCreateChildEntity()</code> sau <code>Container.canCreateChildReferenceCollection()</code> dacă este posibilă crearea unui element 
		/// de către <code>ParentContext</code>.
		/// </summary>
		/// <param name="parent">înglobează contextul metaclasei ce se va crea.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se verifică dacă se poate crea.</param>
		/// <returns>Result type <code>bool</code> <code>true</code> if creation can be made, <code>false</code> otherwise.</returns>
		public static bool CanCreate(Element parent, string sMetaclass)
		{
			return CanCreate(parent, sMetaclass, null);
		}

		/// <summary>
		/// Verifica folosind <code>Entity.canCreateChildEntity()</code> sau <code>Container.canCreateChildReferenceCollection()</code> dacă este posibilă crearea unui element 
		/// de către <code>ParentContext</code>.
		/// </summary>
		/// <param name="parent">înglobează contextul metaclasei ce se va crea.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se verifică dacă se poate crea.</param>
		/// <param name="template">Codifică contextul metaclasei create.</param>
		/// <returns>Result type <code>bool</code> <code>true</code> if creation can be made, <code>false</code> otherwise.</returns>
		public static bool CanCreate(Element parent, string sMetaclass, Entity template)
		{
			bool bResult = false;

			// A null parent, or a parent that resolves to no entity, always gives false rather
			// than an exception.
			if(parent == null) return false;

			Entity entityParent = DetermineRealParentForCreate(parent, sMetaclass);
			if(entityParent == null) return false;

			// Child entity creation is tried first. The reference-collection check runs only when
			// that fails, with the template cast to ReferenceCollection, so a non-collection
			// template becomes null.
			bResult = entityParent.canCreateChildEntity(sMetaclass, template);
			if(!bResult)
			{
				ReferenceCollection referenceCollection = template as ReferenceCollection;
				bResult = entityParent.canCreateChildReferenceCollection(sMetaclass, referenceCollection);
			}

			return bResult;
		}
		
		/// <summary>
		/// Verifica folosind <code>Entity.canCreateChildEntity()</code> sau <code>Container.canCreateChildReferenceCollection()</code> dacă este posibilă crearea unui element 
		/// de către <code>ParentContext</code>.
		/// </summary>
		/// <param name="nParentId">Codifică ID-ul elementului ce valoreaza conexte creatii.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se verifică dacă se poate crea.</param>
		/// <returns>Result type <code>bool</code> <code>true</code> if creation can be made, <code>false</code> otherwise.</returns>
		public static bool CanCreate(int nParentId, string sMetaclass)
		{
			return CanCreate(nParentId, sMetaclass, null);
		}

		/// <summary>
		/// Verifica folosind <code>Entity.canCreateChildEntity()</code> sau <code>Container.canCreateChildReferenceCollection()</code> dacă este posibilă crearea unui element 
		/// de către <code>ParentContext</code>.
		/// </summary>
		/// <param name="nParentId">Codifică ID-ul elementului ce valoreaza conexte creatii.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se verifică dacă se poate crea.</param>
		/// <param name="template">Codifică contextul metaclasei create.</param>
		/// <returns>Result type <code>bool</code> <code>true</code> if creation can be made, <code>false</code> otherwise.</returns>
		public static bool CanCreate(int nParentId, string sMetaclass, Entity template)
		{
			bool bResult = false;

			Element elementParent = ModelActionHelper.FindElement(nParentId);
			if(elementParent != null) bResult = ModelActionHelper.CanCreate(elementParent, sMetaclass, template);
			
			return bResult;
		}
	
		/// <summary>
		/// Creează elementul cu metaclasa anume. Dacă metoda eșuează întoarce <code>null</code>.
		/// </summary>
		/// <param name="parent">înglobează contextul metaclasei ce se va crea.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se creează.</param>
		/// <returns>Result type <code>Entity</code>.</returns>
		public static Entity Create(Element parent, string sMetaclass)
		{
			return Create(parent, sMetaclass, null);
		}

		/// <summary>
		/// Creează elementul cu metaclasa anume. Dacă metoda eșuează întoarce <code>null</code>.
		/// </summary>
		/// <param name="parent">înglobează contextul metaclasei ce se va crea.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se creează.</param>
		/// <param name="template">Codifică contextul metaclasei create.</param>
		/// <returns>Result type <code>Entity</code>.</returns>
		public static Entity Create(Element parent, string sMetaclass, Entity template)
		{
			if(parent == null) return null;

			Entity entityParent = DetermineRealParentForCreate(parent, sMetaclass);
			if(entityParent == null) return null;

			return entityParent.createChildEntity(sMetaclass, template);
		}

		/// <summary>
		/// Creează elementul cu metaclasa anume. Dacă metoda eșuează întoarce <code>null</code>.
		/// </summary>
		/// <param name="nParentId">Codifică ID-ul elementului ce valoreaza conexte creatii.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se creează.</param>
		/// <returns>Result type <code>Entity</code>.</returns>
		public static Entity Create(int nParentId, string sMetaclass)
		{
			Entity child = null;

			Element elementParent = ModelActionHelper.FindElement(nParentId);
			if(elementParent != null) child = Create(elementParent, sMetaclass);
			
			return child;
		}

		/// <summary>
		/// Crează element cu metaclasa anume. Dacă metoda eșuează întoarce <code>null</code>.
		/// </summary>
		/// <param name="nParentId">Codifică ID-ul elementului ce valoreaza conexte creatii.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se creează.</param>
		/// <param name="nDiagramId">Codifică ID-ul diagramei ce valoreaza diagram context.</param>
		/// <returns>Result type <code>Entity</code>.</returns>
		public static Entity Create(int nParentId, string sMetaclass, int nDiagramId)
		{
			return Create(nParentId, sMetaclass, nDiagramId, null);
		}

		/// <summary>
		/// Crează element cu metaclasa anume. Dacă metoda eșuează întoarce <code>null</code>.
		/// </summary>
		/// <param name="nParentId">Codifică ID-ul elementului ce valoreaza conexte creatii.</param>
		/// <param name="sMetaclass">Codifică metaclasa elementului ce se creează.</param>
		/// <param name="nDiagramId">Codifică ID-ul diagramei ce valoreaza diagram context.</param>
		/// <param name="template">Codifică contextul metaclasei create.</param>
		/// <returns>Result type <code>Entity</code>.</returns>
		public static Entity Create(int nParentId, string sMetaclass, int nDiagramId, Entity template)
		{
			Element elementParent = FindElement(nParentId);
			if(elementParent == null) return null;

			Entity entityParent = DetermineRealParentForCreate(elementParent, sMetaclass);
			if(entityParent == null) return null;
			
			// The template is reused when one is given, so its ContextID is overwritten with this
			// diagram ID.
			Entity entity = CreateEntityTemplateForDiagramContext(nDiagramId, template);

			return entityParent.createChildEntity(sMetaclass, entity);
		}

		/// <summary>
		/// Verifică dacă entitatea identificată prin id-uri poate să fie ștearsă.
		/// Altfel întoarce <code>false</code>.
		/// </summary>
		/// <param name="nElementId">Identifică elementul ce se verifică.</param>
		/// <returns>Result type <code>bool</code> <code>true</code> if deleting can be made, <code>false</code> otherwise.</returns>
		public static bool CanDelete(int nElementId)
		{
			bool bResult = false;

			Element elementToDelete = FindElement(nElementId);
			if(elementToDelete != null)
			{
				// References are resolved to their entity first, so checking or deleting a diagram
				// shape acts on the model element behind it.
				Element elementRealToDelete = FindRealElement(elementToDelete);
				if(elementRealToDelete != null) 
				{
					bResult = elementRealToDelete.canDelete();
				}
			}

			return bResult;
		}

		/// <summary>
		/// Șterge entitatea identificată prin id-uri.
		/// </summary>
		/// <param name="nElementId">Identifică elementul ce se șterge.</param>
		/// <returns>Result type <code>bool</code><code>true</code> dacă ștergerea s-a făcut cu succes si <code>false</code> în rest.</returns>
		public static bool Delete(int nElementId)
		{
			bool bResult = false;

			Element elementToDelete = FindElement(nElementId);
			if(elementToDelete != null)
			{
				Element elementRealToDelete = FindRealElement(elementToDelete);
				if(elementRealToDelete != null)
				{
					// The result is true as soon as delete() returns. Failures inside delete() are
					// not reported through the return value.
					elementRealToDelete.delete();
					bResult = true;
				}
			}
	
			return bResult;
		}


		public static bool CanCreateLink(int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId)
		{
			return CanCreateLink(nParentId, sMetaclass, nClientId, nSupplierId, nDiagramId, null);
		}

		public static bool CanCreateLink(int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId, Entity template)
		{
			bool bResult = false;

			// Links are created under the real entity. Unlike element creation, the
			// diagram-redirect rules are not applied here.
			Entity entityParent = ModelActionHelper.FindRealElement(nParentId) as Entity;
			if(entityParent != null)
			{
				Entity entityTemplate = CreateEntityTemplateForLink(nParentId, nClientId, nSupplierId, nDiagramId, template);

				if(entityTemplate != null)
				{
					bResult = entityParent.canCreateChildEntity(sMetaclass, entityTemplate);
				}
			}

			return bResult;
		}

		public static Entity CreateLink(int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId)
		{ 
			return CreateLink(nParentId, sMetaclass, nClientId, nSupplierId, nDiagramId, null);
		}

		public static Entity CreateLink(int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId, Entity template)
		{
			Entity link = null;

			Entity entityParent = ModelActionHelper.FindRealElement(nParentId) as Entity;
			if(entityParent != null)
			{
				// A note link whose supplier is a Note is created as a child of the note, so it is
				// owned by the note rather than by the original parent.
				if("Note Link" == sMetaclass)
				{
					Element linkSupplier = ModelActionHelper.FindRealElement(nSupplierId);
					// An unknown supplier ID leaves the original parent in place.
					if(linkSupplier != null && "Note".Equals(linkSupplier.getUniqueName().getMetaclass()))
					{
						nParentId = nSupplierId;
						entityParent = linkSupplier as Entity;
					}
				}

				// The template is built after any switch to the note as parent.
				Entity entityTemplate = CreateEntityTemplateForLink(nParentId, nClientId, nSupplierId, nDiagramId, template);

				if(entityTemplate != null)
				{
					link = entityParent.createChildEntity(sMetaclass, entityTemplate);
				}
			}

			return link;
		}

		private static Element FindElement(int id)
		{
			Element retElement = ModelAccess.getInstance().findElement(id);
			return retElement;
		}

		public static Entity DetermineRealParentForCreate(Element objParent, string sChildMetaclass)
		{
			Entity retParent = null;

			if(objParent != null)
			{
				if(objParent is ReferenceCollection) 
				{
					string sReferenceCollectionMetaClass = objParent.getUniqueName().getMetaclass();
	
					// If the collection is one of the listed diagrams, only the exclusive
					// metaclasses (Note, Note Link, Object) stay in the diagram. Any other child,
					// such as an EcoClass, goes to the diagram's owner instead.
					if(m_exclusiveContextSpecialParents.ContainsKey(sReferenceCollectionMetaClass))
					{
						if(m_exclusiveContextSpecialLinks.ContainsKey(sChildMetaclass))
						{
							retParent = objParent as Entity;
						}
						else
						{
							retParent = objParent.getParent();
						}
					}
					else
					{
						retParent = objParent as Entity;
					}
				}

				// This check is chained with else, so an element that is both a
				// ReferenceCollection and an Entity keeps the diagram redirection above.
				else if(objParent is Entity) 
				{
					retParent = objParent as Entity;
				}

				// A reference on a diagram stands for an entity, so the child is created under the
				// referenced entity and not under the reference.
				if(objParent is Reference) 
				{
					Reference refParent = objParent as Reference;

					if(refParent != null) retParent = refParent.getEntity();
				}
			}

			return retParent;
		}

		private static Element FindRealElement(Element objElement)
		{
			return DetermineRealElement(objElement);
		}

		public static Element DetermineRealElement(Element objElement)
		{
			// Returns null for null input or for a reference with no entity. Any other element is
			// returned unchanged.
			Element retElement = null;

			if(objElement != null)
			{
				if(objElement is Reference) 
				{
					Reference refElement = objElement as Reference;

					if(refElement != null) retElement = refElement.getEntity();
				}
				else retElement = objElement;
			}

			return retElement;
		}

		private static Element FindRealElement(int id)
		{
			return ModelActionHelper.DetermineRealElement(ModelActionHelper.FindElement(id));
		}

		/// <summary>
		/// Returns null unless both client and supplier resolve.
		/// </summary>
		public static Entity CreateTemplateForLink(int nParentId, int nClientId, int nSupplierId, int nDiagramId)
		{
			Entity entity = null;
			
			Element realClient = FindRealElement(nClientId);
			if(realClient != null)
			{
				Element realSupplier = FindRealElement(nSupplierId);
				if(realSupplier != null)
				{
					entity = ModelAccess.getInstance().createEntityTemplate();
					if(entity != null)
					{
						String sClient   = realClient.getUniqueName().getID().ToString();
						String sSupplier = realSupplier.getUniqueName().getID().ToString();

						entity.setPropertyValue("Client"  , sClient);
						entity.setPropertyValue("Supplier", sSupplier);

						// ContextID is set only for positive diagram IDs. Zero or a negative ID
						// leaves the link without a diagram context.
						if(nDiagramId > 0) entity.setPropertyValue("ContextID", nDiagramId.ToString());
					}
				}
			}

			return entity;
		}

		/// <summary>
		/// This works like CreateTemplateForLink, but it reuses the caller's template and still
		/// returns it when client or supplier is missing. The result is then non-null but carries
		/// no Client or Supplier.
		/// </summary>
		private static Entity CreateEntityTemplateForLink(int nParentId, int nClientId, int nSupplierId, int nDiagramId, Entity template)
		{
			Entity entity = null;
			if(template == null) 
			{
				entity = ModelAccess.getInstance().createEntityTemplate();
			}
			else
			{
				entity = template;
			}

			if(entity != null)
			{
				Element realClient = FindRealElement(nClientId);
				if(realClient != null)
				{
					Element realSupplier = FindRealElement(nSupplierId);
					if(realSupplier != null)
					{
						// Ends are stored as the string form of each unique-name ID. For example,
						// client ID 42 is stored as "42".
						String sClient   = realClient.getUniqueName().getID().ToString();
						String sSupplier = realSupplier.getUniqueName().getID().ToString();

						entity.setPropertyValue("Client"  , sClient);
						entity.setPropertyValue("Supplier", sSupplier);

						if(nDiagramId > 0) entity.setPropertyValue("ContextID", nDiagramId.ToString());
					}
				}
			}

			return entity;
		}

		private static Entity CreateEntityTemplateForDiagramContext(int nDiagramId)
		{
			Entity entity = null;

			entity = ModelAccess.getInstance().createEntityTemplate();
			if(entity != null)
			{
				entity.setPropertyValue("ContextID", nDiagramId.ToString());
			}

			return entity;
		}

		private static Entity CreateEntityTemplateForDiagramContext(int nDiagramId, Entity template)
		{
			Entity entity = null;
			if(template == null) 
			{
				entity = ModelAccess.getInstance().createEntityTemplate();
			}
			else
			{
				entity = template;
			}

			if(entity != null)
			{
				// Unlike the link template, ContextID is written even for zero or negative IDs.
				entity.setPropertyValue("ContextID", nDiagramId.ToString());
			}

			return entity;
		}
	}
}
