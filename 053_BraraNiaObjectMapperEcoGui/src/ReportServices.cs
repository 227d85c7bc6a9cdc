/*
 * Builds a plain-text summary of the import choices from a classes tree and a tables tree. Both
 * trees are read two levels deep, root source nodes and their direct children, so columns and
 * properties do not appear. Checked classes are listed under the first heading and checked tables
 * under the second, while the unchecked ones are counted. The skipped-tables and skipped-classes
 * sections are added only when their count is above zero, in a second pass over the trees. All
 * headings and line formats come from EcoGuiStringRes.
 */
using System.Windows.Forms;
using System.Text;

using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using BraraNia.ObjectMapper.Tools.Eco;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;


namespace BraraNia.ObjectMapper.EcoGui
{
    public class ReportServices
    {
        public ReportServices()
        {
        }

        /// <summary>
        /// Every node at both levels must be a MapNode, since each foreach casts every node it
        /// visits.
        /// </summary>
        public static string CreateReport(TreeView  treeTables, TreeView treeClasses)
        {
            StringBuilder report = new StringBuilder();
            int numSkippedTables = 0;
            int numSkippedClasses = 0;
            report.Append(EcoGuiStringRes.sWrappingWithClasses);
            foreach(MapNode sourceNode in treeClasses.Nodes)
            {
                foreach(MapNode node in sourceNode.Nodes)
                {
                    if (node.Checked)
                        report.Append(EcoGuiStringRes.sNodeText(node.Text));
                    else
                        numSkippedClasses++;
                }
            }

            report.Append(EcoGuiStringRes.sWrappedClasses);
            foreach(MapNode sourceNode in treeTables.Nodes)
            {
                foreach(MapNode node in sourceNode.Nodes)
                {
                    if (node.Checked)
                        report.Append(EcoGuiStringRes.sNodeText(node.Text));
                    else
                        numSkippedTables++;
                }
            }
            
            if (numSkippedTables > 0)
            {
                report.Append(EcoGuiStringRes.sSkippingTables);
                foreach(MapNode sourceNode in treeTables.Nodes)
                {
                    foreach(MapNode node in sourceNode.Nodes)
                    {
                        if (!node.Checked)
                            report.Append(EcoGuiStringRes.sNodeText(node.Text));
                    }
                }
            }
            if (numSkippedClasses > 0)
            {
                report.Append(EcoGuiStringRes.sSkippingClasses);
                foreach(MapNode sourceNode in treeClasses.Nodes)
                {
                    foreach(MapNode node in sourceNode.Nodes)
                    {
                        if (!node.Checked)
                            report.Append(EcoGuiStringRes.sNodeText(node.Text));
                    }
                }
            }
            return report.ToString();
        }

    }
}
