/*
 * Builds WinForms tree views from a domain mapping model, then finds, refreshes and compares the
 * map objects held in their nodes. One tree gets the source map with its tables and columns,
 * another the domain map with its classes and properties, whose nodes receive the tables tree. The
 * refresh methods walk every node depth first. The match methods compare two map objects by type
 * and name along their parent chain rather than by reference.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.ObjectMapper.EcoGui
{
	public class TreeServices
	{
		public TreeServices()
		{
		}

		public static void FillTablesTree(IDomainMap domainMap, TreeView tree)
		{
			ISourceMap sourceMap = domainMap.GetSourceMap();
			MapNode sourceMapNode = new MapNode(sourceMap);
			tree.Nodes.Add(sourceMapNode);
			ArrayList tables = sourceMap.TableMaps;
			// ArrayList.Sort orders the tables by their own IComparable implementation, so the
			// node order follows that comparison.
			tables.Sort();
			foreach (ITableMap tableMap in tables)
			{
				MapNode tableMapNode = new MapNode(tableMap);
				sourceMapNode.Nodes.Add(tableMapNode);
				ArrayList columns = tableMap.ColumnMaps;
				columns.Sort();
				foreach (IColumnMap columnMap in columns)
				{
					MapNode columnMapNode = new MapNode(columnMap);
					tableMapNode.Nodes.Add(columnMapNode);
				}
			}
			// Only the root is expanded; table nodes start collapsed.
			sourceMapNode.Expand();
		}

		public static void FillClassesTree(IDomainMap domainMap, TreeView tree, TreeView treeTables)
		{
			MapNode domainMapNode = new MapNode(domainMap);
			tree.Nodes.Add(domainMapNode);
			ArrayList classes = domainMap.ClassMaps;
			classes.Sort();
			foreach (IClassMap classMap in classes)
			{
				// Unlike nodes in the tables tree, class and property nodes are built with the
				// tables tree passed in.
				MapNode classMapNode = new MapNode(classMap, treeTables);
				domainMapNode.Nodes.Add(classMapNode);
				ArrayList properties = classMap.GetAllPropertyMaps();
				properties.Sort();
				foreach (IPropertyMap propertyMap in properties)
				{
					MapNode propertyMapNode = new MapNode(propertyMap, treeTables);
					classMapNode.Nodes.Add(propertyMapNode);
				}
			}
			domainMapNode.Expand();
		}

		public static void RefreshTree(TreeView tree)
		{
			tree.BeginUpdate(); // Disable redrawing of treeview
			try
			{
				foreach (MapNode node in tree.Nodes)
					RefreshNode(node);
			}
			finally
			{
				tree.EndUpdate(); // Enable redrawing of treeview
			}
		}

		public static void RefreshNode(MapNode node)
		{
			node.Refresh();
			foreach (MapNode n in node.Nodes)
				RefreshNode(n);
		}


		/// <summary>
		/// This overload does not suspend redrawing with BeginUpdate, unlike the single-tree
		/// overload.
		/// </summary>
		public static void RefreshTree(TreeView tree, TreeView referenceTree)
		{
			foreach (MapNode node in tree.Nodes)
				RefreshNode(node, referenceTree);
		}

		public static void RefreshNode(MapNode node, TreeView referenceTree)
		{
			node.Refresh(referenceTree);
			foreach (MapNode n in node.Nodes)
				RefreshNode(n, referenceTree);
		}

		/// <summary>
		/// Searches each root in order, depth first, and returns the first node holding this exact
		/// object; a null mapObject or no hit gives null.
		/// </summary>
		public static MapNode GetNodeForMapObject(TreeView tree, IMap mapObject)
		{
			if (mapObject == null)
				return null;
			foreach (MapNode node in tree.Nodes)
			{
				MapNode matchingNode = GetNodeForMapObject(node, mapObject);
				if (matchingNode != null)
					return matchingNode;
			}
			return null;
		}

		public static MapNode GetNodeForMapObject(MapNode node, IMap mapObject)
		{
			// Interfaces cannot overload ==, so this is a reference comparison, not a name match.
			if (node.MapObject == mapObject)
				return node;
			foreach (MapNode childNode in node.Nodes)
			{
				MapNode matchingNode = GetNodeForMapObject(childNode, mapObject);
				if (matchingNode != null)
					return matchingNode;
			}
			return null;
		}

		/// <summary>
		/// Objects of different runtime types never match; two distinct table maps with equal names
		/// under sources of equal name do match.
		/// </summary>
		public static bool MatchMapObjects(IMap mapObject1, IMap mapObject2)
		{
			if (mapObject1.GetType() != mapObject2.GetType())
				return false;
			if (mapObject1 is ISourceMap)
				return MatchSources((ISourceMap)mapObject1, (ISourceMap)mapObject2);
			if (mapObject1 is ITableMap)
				return MatchTables((ITableMap)mapObject1, (ITableMap)mapObject2);
			if (mapObject1 is IColumnMap)
				return MatchColumns((IColumnMap)mapObject1, (IColumnMap)mapObject2);
			if (mapObject1 is IClassMap)
				return MatchClasses((IClassMap)mapObject1, (IClassMap)mapObject2);
			if (mapObject1 is IPropertyMap)
				return MatchProperties((IPropertyMap)mapObject1, (IPropertyMap)mapObject2);
			// Any other map type, such as a domain map, yields false.
			return false;
		}

		public static bool MatchSources(ISourceMap sourceMap1, ISourceMap sourceMap2)
		{
			if (sourceMap1.Name != sourceMap2.Name)
				return false;
		
			return true;
		}

		public static bool MatchTables(ITableMap tableMap1, ITableMap tableMap2)
		{
			if (!MatchSources(tableMap1.SourceMap, tableMap2.SourceMap))
				return false;
			if (tableMap1.Name != tableMap2.Name)
				return false;
			return true;
		}

		public static bool MatchColumns(IColumnMap columnMap1, IColumnMap columnMap2)
		{
			if (!MatchSources(columnMap1.TableMap.SourceMap, columnMap2.TableMap.SourceMap))
				return false;
			if (!MatchTables(columnMap1.TableMap, columnMap2.TableMap))
				return false;
			if (columnMap1.Name != columnMap2.Name)
				return false;
			return true;
		}

		public static bool MatchClasses(IClassMap classMap1, IClassMap classMap2)
		{
			// Only names are compared, so classes from different domain maps with the same name
			// match.
			if (classMap1.Name != classMap2.Name)
				return false;
		
			return true;
		}

		public static bool MatchProperties(IPropertyMap propertyMap1, IPropertyMap propertyMap2)
		{
			// A property matches only when its owning class names and its own name both match.
			if (!MatchClasses(propertyMap1.ClassMap, propertyMap2.ClassMap))
				return false;
			if (propertyMap1.Name != propertyMap2.Name)
				return false;
			return true;
		}
	}
}
