/*
 * Walks the item tree of every project in an open solution and calls a callback on each node,
 * parent before children. The walk can be limited to visible nodes and cut off at a maximum depth.
 * The item-id lookup turns the boxed property values the hierarchy returns into item ids, mapping
 * anything it cannot read to the nil id, which ends the sibling walk.
 */
using System;
using System.Reflection;
using System.ComponentModel.Design;
using Microsoft.Win32;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;

namespace Eco.VsWizards
{
   public static class SolutionTraverser
   {

      /// <summary>
      /// recursionLevel is 0 for a project's root node and rises by one per level.
      /// </summary>
      public delegate void ProcessHierarchyNode(IVsHierarchy hierarchy, uint itemid, int recursionLevel);

      #region Traverse Solution
      public static void TraverseAllSolutionItemsFlat(IVsSolution solution, int maxRecursionLevel,
            bool visibleNodesOnly, ProcessHierarchyNode processNodeFunc)
      {
         if (null != solution)
         {
            // get all projects
            IEnumHierarchies enumProjects;
            Guid guid = Guid.Empty;
            // Enumerates all projects, whether loaded or not, through an interface that yields
            // hierarchies one at a time.
            int hr = solution.GetProjectEnum((uint)(__VSENUMPROJFLAGS.EPF_ALLPROJECTS),
                                            ref guid, out enumProjects); ;

            Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(hr);
            // A failed HRESULT has already thrown, so this test only skips success codes other
            // than S_OK.
            if (hr == Microsoft.VisualStudio.VSConstants.S_OK && enumProjects != null)
            {
               uint fetched;
               IVsHierarchy[] element = new IVsHierarchy[1];
               // Stops when Next returns non-zero or yields no element; each project's root is
               // walked from level 0.
               while (enumProjects.Next(1, element, out fetched) == 0 && fetched == 1)
               {
                  SolutionTraverser.EnumHierarchyItemsFlat((uint)VSConstants.VSITEMID.Root, element[0], 0, maxRecursionLevel,
                                                    visibleNodesOnly, processNodeFunc);
               }
            }
         }
      }

      public static void EnumHierarchyItemsFlat(uint itemid, IVsHierarchy hierarchy, int recursionLevel, int maxRecursionLevel,
         bool visibleNodesOnly, ProcessHierarchyNode processNodeFunc)
      {
         // The node is processed before its children, so a depth limit of 1 processes only project
         // roots and 2 adds their direct children.
         processNodeFunc(hierarchy, itemid, recursionLevel);
         recursionLevel++;
         Object variant;
         int hr = hierarchy.GetProperty(itemid,
            visibleNodesOnly ? (int)__VSHPROPID.VSHPROPID_FirstVisibleChild : (int)__VSHPROPID.VSHPROPID_FirstChild,
            out variant);
         Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(hr);
         if (VSConstants.S_OK == hr)
         {
            // Check first child
            uint childId = GetItemId(variant);
            while (childId != VSConstants.VSITEMID_NIL)
            {
               // enum the child items
               if (recursionLevel < maxRecursionLevel)
                  EnumHierarchyItemsFlat(childId, hierarchy, recursionLevel, maxRecursionLevel, visibleNodesOnly, processNodeFunc);

               // get the next sibling
               hr = hierarchy.GetProperty(childId,
                  visibleNodesOnly ? (int)__VSHPROPID.VSHPROPID_NextVisibleSibling : (int)__VSHPROPID.VSHPROPID_NextSibling,
                  out variant);
               if (VSConstants.S_OK == hr)
               {
                  childId = GetItemId(variant);
                  continue;
               }
               // A failed sibling lookup throws; any other non-S_OK success code ends the loop.
               Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(hr);
               break;
            }
         }
      }

      /// <summary>
      /// Unboxes the integer types a hierarchy property may return. In an unchecked context, -1 as
      /// an int maps to VSITEMID_NIL, and a long keeps only its low 32 bits. Null or any other type
      /// counts as nil.
      /// </summary>
      private static uint GetItemId(Object pvar)
      {
         if (pvar == null) return VSConstants.VSITEMID_NIL;
         if (pvar is int) return (uint)(int)pvar;
         if (pvar is uint) return (uint)pvar;
         if (pvar is short) return (uint)(short)pvar;
         if (pvar is ushort) return (ushort)pvar;
         if (pvar is long) return (uint)(long)pvar;
         return VSConstants.VSITEMID_NIL;
      }

      #endregion
   }
}
