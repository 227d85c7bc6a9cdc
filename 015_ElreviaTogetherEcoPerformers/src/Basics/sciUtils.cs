/*
 * Static helpers used by the ECO performers. The creation helpers ask the parent package or class
 * to build the new member. The doc-comment helpers reach the element's SCI counterpart and pass it
 * to the matching helpers in the ModelPerformers SciUtils. The internal checks walk Together model
 * entities: ContainsLinkTo scans one entity's direct child links, IsCyclicGeneralization runs a
 * depth-first walk from the destination over one link metaclass at a time, and CanCoexist compares
 * two entities by visibility, name and namespace. No state is kept between calls; the cycle walk's
 * visited set lives for a single call.
 */
using System;
using System.Collections.Specialized;

using Elrevia.SCI;

using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelDiagramPerformers;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Reverse;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.DocComments;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.EcoSourceModel;

using OP = Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration;
using ECO = Elrevia.Together.EcoPerformers.EcoHelperImpl;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Model3.EcoHelper;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.EcoPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.IO;
using Elrevia.Together.OpenAPI3.Model.IO.Stream;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Geometry;
using Elrevia.Together.OpenAPI3.Diagram.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Base;
using Elrevia.Together.OpenAPI3.Diagram.Styles;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.EcoPerformers.Basics
{
	/// <summary>
	/// Utility class
	/// </summary>
	public class SciUtils 
	{

		#region Auxillary methods

		public static string GetEcoElementAccess(EcoElement EcoElement)
		{
			string sResult = "";
			sResult = "public";
			return sResult;
		}

		public static void SetEcoElementAccess(EcoElement EcoElement, string sAccess)
		{
		}

		public static EcoClass AddNewType(EcoPackage parent)
		{
			return parent.AddNewClass();
		}
	
		/// <summary>
		/// Both branches return an EcoOperation; the flag only decides whether the parent builds a
		/// constructor or an ordinary operation.
		/// </summary>
		public static EcoOperation AddNewMethod(EcoClass parent, bool isConstructor)
		{                            
			if(isConstructor)                          
				return parent.AddNewConstructor();
			else
				return parent.AddNewOperation();                  
		}

		public static EcoAttribute AddNewAttribute(EcoClass parent)
		{	
			return parent.AddNewAttribute();
		}
             
		public static EcoPackage GetProjectRootPackage(string sPrjName)
		{
			EcoPackage sciResult = null;
			return sciResult;
		}

		/// <summary>
		/// Writes go through the library's Lowercase variant, while GetDocCommentProperty below
		/// reads with the IgnoreCase variant, so changing one side alone may change which key the
		/// other finds.
		/// </summary>
		public static bool SetDocCommentProperty(Elrevia.Together.EcoSourceModel.EcoElement element, string key, string value)
		{
			return Elrevia.Together.ModelPerformers.Basics.SciUtils.SetDocCommentPropertyLowercase(element.GetSciElement(), key, value);
		}
					
		public static bool SetDocCommentProperty(EcoElement element, string key, string subKey, string value)
		{
			return true;
		}
				
		public static bool AddDocCommentProperty(SciElement element, string key, string value)
		{
			// Adds the property to the SCI element's documentation comment; false when it has one.
			return Elrevia.Together.ModelPerformers.Basics.SciUtils.AddDocCommentProperty(element, key, value);
		}

		public static string GetDocCommentProperty(EcoElement element, string key)
		{
			return Elrevia.Together.ModelPerformers.Basics.SciUtils.GetDocCommentPropertyIgnoreCase(element.GetSciElement(), key);
		}
		
		public static string GetDocCommentProperty(EcoElement element, string key, string subKey)
		{
			return "";
		}

		public static StringEnumerator GetDocCommentLinkedUIN()
		{
			StringCollection pStrColl = new StringCollection();
			return pStrColl.GetEnumerator();
		}

		#endregion Auxillary methods
		
		/// <summary>
		/// Only direct, non-deleted children whose metaclass is a generalization or an
		/// implementation are checked, and the destination must be the same object as target. Other
		/// links, such as an association to target, give false. The loop stops at the first match.
		/// </summary>
		internal static bool ContainsLinkTo(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity, Elrevia.Together.OpenAPI3.Model.Elements.Element target)
		{
			bool found = false;
			OP children = entity.childEntities();
			while (children.hasMoreElements())
			{
				Elrevia.Together.OpenAPI3.Model.Elements.Entity child = children.next();
				if (!child.isDeleted())
				{
					String metaclass = child.getUniqueName().getMetaclass();
					if (Elrevia.Together.OpenAPI3.Model.Elements.Metaclass.IsGeneralization(metaclass) || Elrevia.Together.OpenAPI3.Model.Elements.Metaclass.IsImplementation(metaclass))
					{
						Elrevia.Together.OpenAPI3.Model.Elements.Element destination = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)child).Destination;
						if (destination == target)
						{
							found = true;
							break;
						}
					}
				}
			}
			return found;

		}

		/// <summary>
		/// Returns true when no cycle is found and false when either argument is null; false
		/// otherwise means following links from destination reached source or an entity still on
		/// the path.
		/// </summary>
		internal static bool IsCyclicGeneralization(Elrevia.Together.OpenAPI3.Model.Elements.Entity source, Elrevia.Together.OpenAPI3.Model.Elements.Entity destination)
		{
			if (source == null || destination == null)
				return false;
			else
			{
				bool acyclic = true;
				// The set is seeded with the source id so that reaching the source again from the
				// destination counts as a cycle. Example: for a new link A to B, if B already
				// generalizes A, the walk from B reaches A's id and returns false.
				Hashset visited = new Hashset();
				visited.Add(source.getUniqueName().getID());
				acyclic = HasNoCycle(destination, visited, "Generalization Link");
				if (acyclic)
				{
					// The second pass runs only when the first found no cycle. It starts again
					// with just the source id, because each pass follows a single link metaclass
					// from the destination.
					visited.Clear();
					visited.Add(source.getUniqueName().getID());
					acyclic = HasNoCycle(destination, visited, "EcoGeneralization Link");
				}
				return acyclic;
			}
		}

		private static bool HasNoCycle(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity, Hashset visited, String linkMetaclass)
		{
			bool acyclic = true;
			int id = entity.getUniqueName().getID();
			// Visited ids are removed once their walk ends, so only reaching an entity that is
			// still on the current path returns false.
			if (visited.Contains(id))
				acyclic = false;
			else
			{
				visited.Add(id);
				OP children = entity.childEntities();
				while (children.hasMoreElements())
				{
					Elrevia.Together.OpenAPI3.Model.Elements.Entity child = children.next();
					// Only links whose metaclass matches linkMetaclass exactly are followed. A
					// destination that is not an Entity becomes null through the as cast and is
					// skipped.
					if (!child.isDeleted() && child.getUniqueName().getMetaclass() == linkMetaclass)
					{
						Elrevia.Together.OpenAPI3.Model.Elements.Entity destination = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)child).Destination as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
						if (destination != null)
						{
							acyclic = HasNoCycle(destination, visited, linkMetaclass);
						    if (!acyclic)
						        break;
						}
					}
				}
				visited.Remove(id);
			}
			return acyclic;
		}

		/// <summary>
		/// Returns false when either argument is null, or when first is public and second is not.
		/// With equal names, it also returns false when second has no namespace, or for vbnet when
		/// the namespace equals the project name. Any other pair returns true. Example: two classes
		/// both named Order, second in namespace Shop, first's language csharp, gives true.
		/// </summary>
		internal static bool CanCoexist(Elrevia.Together.OpenAPI3.Model.Elements.Entity first, Elrevia.Together.OpenAPI3.Model.Elements.Entity second)
		{
			if (first == null || second == null)
				return false;
			else
			{
				String firstVisibility = first.getPropertyValue("Visibility");
				String secondVisibility = second.getPropertyValue("Visibility");
				if ("public" == firstVisibility && "public" != secondVisibility)
					return false;
				else
				{
					String firstName = first.getPropertyValue("$name");
					String secondName = second.getPropertyValue("$name");
					// Two null names also count as equal here, so the namespace checks still
					// apply.
					if (firstName == secondName)
					{
						String namespaceName = second.getPropertyValue("Namespace");
						String language = first.getPropertyValue("$language");
						if (namespaceName == null || namespaceName.Trim().Length == 0)
							return false;
						else if ("vbnet" == language)
						{
							// Only vbnet gets this project lookup, which searches upward from
							// second for the element of the Project metaclass.
							Elrevia.Together.OpenAPI3.Model.Elements.Entity project = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.FindParentByMetaclass(second, "Project", true);
							String projectName = project.getPropertyValue("$name");
							return projectName != namespaceName;
						}
					}
					return true;
				}
			}
		}

	}
}
