using System;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.util;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using java.io;
using java.util;
using File = java.io.File;
using Type = com.quavavio.starteam.Type;
namespace com.elrevia.starteam.gui.model
{
	
	/// <summary> This is a model of a Report Generation Engine which creates reports based on report
	/// templates stored at a given report location.
	/// </summary>
	public class ReportsModel
	{
		private static readonly string HTML_DL = "<DL>\n\n";

		private static readonly string HTML_BR = "<BR>";

		private static readonly string HTML_CLOSE_DT = "</DT>";

		private static readonly string HTML_DT = "<DT>";

		private static readonly string HTML_LT = "&lt;";

		private static readonly string HTML_GT = "&gt;";

		private static readonly string HTML_AMP = "&amp;";

		private static readonly string HTML_CLOSE_DL = "</DL>\n\n";

		private static readonly string EMPTY_STRING = "";

		private static readonly string COMMA_SEPARATOR = ", ";

		private static readonly string AUDIT = "Audit";

		private static readonly string FILE = "File";

		private static readonly string CHANGE_REQUEST = "Change";

		private static readonly string REQUIREMENT = "Requirements";

		private static readonly string TOPIC = "Topics";

		private static readonly string TASK = "Tasks";

		private static readonly string BEGIN_REPEAT_TAG = "BeginRepeat";

		private static readonly string BEGIN_REPEAT_FIFTY_TAG = "BeginRepeat50";

		private static readonly string END_REPEAT_TAG = "EndRepeat";

		private static readonly string GROUPING_INFO_TAG = "GroupingInfo";

		private static readonly string HISTORY_TAG = "History";

		private static readonly string INSERT_DATA_TAG = "InsertData";

		private static readonly string INSERT_HEADING_TAG = "InsertHeading";

		private static readonly string LINK_TAG = "Link";

		private static readonly string REPORT_TITLE_TAG = "ReportTitle";

		private static readonly string TOTAL_HISTORY_COUNT_TAG = "TotalHistoryCount";

		private static readonly string TOTAL_LINK_COUNT_TAG = "TotalLinkCount";

		private static readonly string TOTAL_RECORD_COUNT_TAG = "TotalRecordCount";

		private static readonly char DELIMITER = '~';

		private static readonly string UTF_HEADER = "<META http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">";

		/// <summary> Model keywords </summary>
		private static readonly string REVISION = "Revision";

		private static readonly string MODIFIED_BY = "Author";

		private static readonly string MODIFIED_TIME = "Date&Time";

		private static readonly string BRANCH_REVISION = "BranchRevision";

		private static readonly string REASON = "Reason";

		private static readonly string PROJECT_NAME = "Project";

		private static readonly string VIEW_NAME = "View";

		private static readonly string TYPE = "Type";

		private static readonly string FOLDER = "Folder";

		private static readonly string FOLDER_PATH = "FolderPath";

		private static readonly string ITEM = "Item";

		private static readonly string ITEM_DETAILS = "ItemDetails";

		private static readonly string ITEM_VERSION = "ItemVersion";

		private static readonly string SELECTION_VERSION = "SelectionVersion";

		private static readonly string COMMENT = "Comment";

		/// <summary> This method returns the set of templates for the specified ST type </summary>
		/// <param name="t">the type
		/// </param>
		/// <returns> a set of report templates
		/// </returns>
		public virtual string[] getReportTemplates(Type t)
		{
			var reportType = getReportTypeName(t);
			return m_location.getReportTemplates(reportType);
		}

		/// <summary> This method generates a report based on the report settings defined in
		/// specified report context. The method returns true if the report is
		/// successfully generated or else it returns false. If the report model cannot
		/// generate the report for some reason, it throws a java.io.IOException.
		/// </summary>
		public virtual bool generateReport(ReportsContext context, ErrorHandler handler)
		{
			if (checkValidFile(context.getOutputPath(), handler) == false)
			{
				return false;
			}
			generateReport(context);
			return true;
		}

		/// <summary>
		/// checks the output file selected by the user.
		/// </summary>
		/// <returns>
		/// true if the file is valid, false if it is not
		/// </returns>
		private bool checkValidFile(string filePath, ErrorHandler handler)
		{
			// Only an exactly empty path is rejected here. Other bad paths are caught by the
			// canonical path check or the directory check.
			if (StringImpl.equals(filePath, EMPTY_STRING))
			{
				handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			var temp = new File(filePath);
			string absTempPath = null;
			try
			{
				// A path that cannot be turned into a canonical path is rejected here, before any
				// file is created.
				absTempPath = temp.getCanonicalPath();
			}
			catch (IOException)
			{
				handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			if (temp.exists() && temp.isDirectory())
			{
				handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			object returnObj;
			// An existing file is overwritten only after the user confirms. Declining returns
			// false, and no report is written.
			if (temp.exists())
			{
				returnObj = handler.handleMessage(null, Res.getString(ResIDs.REPORT_EXISTS_CONFIRM_MSG), new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO }, 1, 1, ErrorHandler.WARNING);
				return returnObj.Equals(ErrorHandlerOption.YES);
			}
			// A path with no parent part is relative to the working directory, so no folder needs
			// to be created.
			var parent = temp.getParent();
			if (parent != null)
			{
				var file = new File(parent);
				if (!file.exists())
				{
					returnObj = handler.handleMessage(null, Res.formatKey(ResIDs.CREATE_FOLDER_CONFIRM_MSG, new object[] { file.getAbsolutePath() }), new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO }, 1, 1, ErrorHandler.WARNING);
					if (returnObj.Equals(ErrorHandlerOption.YES))
					{
						// The folder is created before returning true, so FileOutputStream can
						// open the path. The result of mkdirs is not checked.
						file.mkdirs();
						return true;
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the report type for the given ST Type object. 
		/// </summary>
		private string getReportTypeName(Type t)
		{
			var typeName = t.getName();
			var server = t.getServer();
			if (StringImpl.equals(typeName, server.getTypeNames().FILE))
				return FILE;
			if (StringImpl.equals(typeName, server.getTypeNames().CHANGEREQUEST))
				return CHANGE_REQUEST;
			if (StringImpl.equals(typeName, server.getTypeNames().TASK))
				return TASK;
			if (StringImpl.equals(typeName, server.getTypeNames().TOPIC))
				return TOPIC;
			if (StringImpl.equals(typeName, server.getTypeNames().AUDIT))
				return AUDIT;
			if (StringImpl.equals(typeName, server.getTypeNames().REQUIREMENT))
				return REQUIREMENT;
			// Returns null for any other type. Template lookup then gets a null report type.
			return null;
		}

		/// <summary> This method generates a report based on the report settings defined in
		/// specified report context. If the report model as a problem reading the
		/// template file or writing the report output file it will throws a
		/// java.io.IOException.
		/// </summary>
		private void generateReport(ReportsContext context)
		{
			/* get the report type (eg: File, Change Report, etc...) */
			var reportType = getReportTypeName(context.getType());

			/* get the selected and all items */
			var selectedItems = context.getSelectedItems();
			var allItems = context.getAllItems();

			/* the count of all records */
			var totalRecordCount = selectedItems.size();
			var totalHistoryCount = 0;
			var totalLinkCount = 0;

			/* populate the item's server properties */
			populateSelectedItems(selectedItems);

			/* the selected terminal nodes in the tree */
			var groups = getSelectedGroups(getLeaves(context.getGrouping()), selectedItems, allItems);

			/* get all the grouped items */
			Items[] aGroup = null;

			if (groups == null)
			{
				aGroup = new Items[1];
				//the entire list of selected items will be grouped
				aGroup[0] = selectedItems;
			}
			else
			{
				aGroup = new Items[groups.Length];
				for (var i = 0; i < groups.Length; i++)
				{
					//items that have been grouped by the leaf
					aGroup[i] = getGroupedItems(groups[i], selectedItems, allItems);
				}
			}

			/* get the report template files (these files hold the template to be used
			* to generate the reports)
			*/
			var templatesFiles = m_location.getTemplateFileNames(reportType, context.getTemplateName());

			if (templatesFiles == null || templatesFiles.Length == 0)
			{
				throw new IOException(Res.formatKey(ResIDs.REPORT_NO_TEMPLATE_FILES_FOUND_EX, new object[] { reportType, context.getTemplateName() }));
			}

			OutputStream outFile = new FileOutputStream(context.getOutputPath());
			var output = new BufferedWriter(new OutputStreamWriter(outFile, EncodingSupport.getUTF8()));
			// output UTF header to file
			output.write(UTF_HEADER, 0, StringImpl.length(UTF_HEADER));
			// Template files must come in this order: an optional file ending in "Title", an
			// optional "GrpInfo" file, an optional "GroupSummary" file, the body files, and an
			// optional last file ending in "EndReport". templateOffset moves past each leading
			// file that is present, so only the body files repeat for each item.
			var templateOffset = 0;
			var endOffset = 0;
			var index = - 1;
			// write header if it exists
			if (StringImpl.endsWith(templatesFiles[0], "Title"))
			{
				InputStream is1 = m_location.getFileInputStream(templatesFiles[0]);
				var br = new BufferedReader(new InputStreamReader(is1, EncodingSupport.getUTF8()));
				/* write out the heading info for the report  */
				writeReportHeader(br, output, context.getReportTitle());
				templateOffset++;
			}
			if (StringImpl.endsWith(templatesFiles[templateOffset], "GrpInfo"))
			{
				index = templateOffset;
				templateOffset++;
			}
			// A GroupSummary template needs grouping. When it is present, the record total comes
			// from the group ranges and not from the selection size.
			if (StringImpl.endsWith(templatesFiles[templateOffset], "GroupSummary"))
			{
				if (groups == null)
				{
					throw new IOException(Res.getString(ResIDs.REPORT_NON_GROUP_TEMPLATES_MISSING_EX));
				}
				// The count is lastIndex minus firstIndex for each leaf, so it includes unselected
				// rows inside a leaf's range. For example, ranges [0,4) and [4,9) give 9, even if
				// only 3 of those rows are selected.
				totalRecordCount = getGroupItemCount(groups);
				reportGroupSummary(output, groups, selectedItems, allItems);
				templateOffset++;
			}
			/* check for the end report page */
			if (StringImpl.endsWith(templatesFiles[templatesFiles.Length - 1], "EndReport"))
				endOffset++;
			/* loop through all items */
			for (var j = 0; j < aGroup.Length; j++)
			{
				// When a BeginRepeat50 block has written the whole group, this flag skips every
				// later body template and item in that group. It resets for each group.
				var printedOnce = false;
				/* write out the group info BEFORE looping through all the items */
				if (index >= 0 && groups != null)
				{
					var is1 = m_location.getFileInputStream(templatesFiles[index]);
					var br = new BufferedReader(new InputStreamReader(is1, EncodingSupport.getUTF8()));
					reportGroupInfo(br, output, groups[j], aGroup[j]);
				}
				// When getSelectedGroups returns an empty array, aGroup is empty too. The report
				// then has only its header, summary and suffix parts.
				for (var i = 0; i < aGroup[j].size(); i++)
				{
					/* write all the templates out for each item detail */
					for (var fileIndex = templateOffset; fileIndex < templatesFiles.Length - endOffset; fileIndex++)
					{
						/* if the once per grouping flag is set, don't evaluate */
						if (printedOnce)
						{
							break;
						}
						InputStream is1 = m_location.getFileInputStream(templatesFiles[fileIndex]);
						var br = new BufferedReader(new InputStreamReader(is1, EncodingSupport.getUTF8()));
						var repeatBody = EMPTY_STRING;
						/* read a character from the file and turn it into an 
 				* int. A -1 delimits the reading process.
 				*/
						int ch;
						while ((ch = br.read()) >= 0)
						{
							if (((System.Char)ch) == DELIMITER)
							{
								ch = br.read();
								if (((System.Char)ch) == DELIMITER)
								{
									string keyWord = getKeyWord(br);
									if (StringImpl.equals(keyWord, BEGIN_REPEAT_TAG))
									{
										repeatBody = getRepeatBody(br);

                                        // A repeat body that has either InsertData or
                                        // InsertHeading becomes a property table for the item.
                                        // Otherwise it lists history when "History" appears, and
                                        // links when it does not.
                                        if (containsInfo(repeatBody, getDelimitedString(INSERT_DATA_TAG))
                                            || containsInfo(repeatBody, getDelimitedString(INSERT_HEADING_TAG)))
                                        {
											repeatItemInfo(aGroup[j].getAt(i), context.getCurrentFilter(), repeatBody, output);
										}
										else
										{
											var skipItem = false;
											var type = aGroup[j].getAt(i).getType();
											// Files whose status is 4 write no history or links
											// and add nothing to the history or link totals.
											if (StringImpl.equals(type.getName(), type.getServer().getTypeNames().FILE))
												skipItem = ((com.quavavio.starteam.File) aGroup[j].getAt(i)).getStatus() == 4;
											if (containsInfo(repeatBody, HISTORY_TAG))
											{
												if (!skipItem)
												{
													// Totals build up as the templates are processed. If
													// two body templates both repeat history, the same
													// item is counted twice.
													totalHistoryCount += aGroup[j].getAt(i).getHistory().Length;
													var items = new VectorItems(this, aGroup[j].getAt(i).getHistory());
													reportItems(items, repeatBody, output);
												}
											}
											else
											{
												if (!skipItem)
												{
													var links = aGroup[j].getAt(i).getServer().findLinks(aGroup[j].getAt(i));
													totalLinkCount += links.Length;
													reportItemLinks(aGroup[j].getAt(i), repeatBody, output);
												}
											}
										}
									}
                                    else if (StringImpl.equals(keyWord, BEGIN_REPEAT_FIFTY_TAG))
                                    {
                                        // BeginRepeat50 writes every item of the current group in
                                        // one pass, not just item i.
                                        if (!printedOnce)
                                        {
                                            repeatBody = getRepeatBody(br);
                                            reportItems(aGroup[j], repeatBody, output);
                                            printedOnce = true;
                                        }
                                    }
                                    else
                                    {
                                        var value = EMPTY_STRING;
                                        value = lookup(aGroup[j].getAt(i), keyWord);
                                        // Every substituted value is HTML-escaped, so item text
                                        // cannot add markup to the report.
                                        value = getEscapedString(value);
                                        output.write(value, 0, StringImpl.length(value));
                                    }
								}
							}
							else
								output.write(ch);
						}
						br.close();
					}
				}
			}
			if (endOffset > 0)
			{
				InputStream is1 = m_location.getFileInputStream(templatesFiles[templatesFiles.Length - 1]);
				var br = new BufferedReader(new InputStreamReader(is1, EncodingSupport.getUTF8()));
				/* write out the closing info for the report  */
				writeReportSuffix(br, output, totalRecordCount, totalHistoryCount, totalLinkCount);
				br.close();
			}
			output.close();
		}
		/// <summary>
		/// Method containsInfo.
		/// </summary>
		/// <param name="body"></param>
		/// <param name="text"></param>
		/// <returns>boolean</returns>
		private bool containsInfo(string body, string text)
		{
			if (StringImpl.indexOf(body, text) >= 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Method populateSelectedItems.
		/// </summary>
		/// <param name="items"></param>
		private void populateSelectedItems(Items items)
		{
            if (items == null || items.size() == 0)
				return;

			// Every item is filled with the properties of the first item's type. This assumes the
			// selection holds one type.
			var propDefs = items.getAt(0).getType().getProperties();
			
			var propNames = new string[propDefs.Length];
			for (var i = 0; i < propDefs.Length; i++)
				propNames[i] = propDefs[i].getName();

			var selItems = new ItemList();
			for (var i = 0; i < items.size(); i++)
				selItems.addItem(items.getAt(i));

			// All properties are loaded in one batch request instead of one server call per item
			// during lookups.
			selItems.populateNow(propNames);
		}
		/// <summary> Returns the nodes of a followed by the nodes of b.
		/// </summary>
		/// <param name="a">one collection of GroupNode
		/// </param>
		/// <param name="b">another
		/// </param>
		private GroupNode[] appendNodes(GroupNode[] a, GroupNode[] b)
		{
			var newSize = a.Length + b.Length;
			var both = new GroupNode[newSize];
			System.Array.Copy(a, 0, both, 0, a.Length);
			System.Array.Copy(b, 0, both, a.Length, b.Length);
			return both;
		}
		/// <summary> Append a GroupNode.
		/// </summary>
		/// <param name="a">the collection
		/// </param>
		/// <param name="b">the node
		/// </param>
		private GroupNode[] appendNode(GroupNode[] a, GroupNode b)
		{
			var newSize = a.Length + 1;
			var both = new GroupNode[newSize];
			System.Array.Copy(a, 0, both, 0, a.Length);
			both[a.Length] = b;
			return both;
		}
		/// <summary>
		/// Returns the leaves from the group node.
		/// </summary>
		/// <param name="group"></param>
		private GroupNode[] getLeaves(GroupNode[] group)
		{
			if (group == null)
				return null;
			GroupNode[] leaves = new GroupNode[0];
			for (var i = 0; i < group.Length; i++)
			{
				if (group[i].isLeaf())
					leaves = appendNode(leaves, group[i]);
				else
					leaves = appendNodes(leaves, getLeaves(group[i].getChildren()));
			}
			return leaves;
		}
		/// <summary>
		/// Method getGroupItemCount.
		/// </summary>
		/// <param name="groups"></param>
		/// <returns>int</returns>
		private int getGroupItemCount(GroupNode[] groups)
		{
			var count = 0;
			for (var i = 0; i < groups.Length; i++)
			{
				// The range is half-open. For example, firstIndex 3 and lastIndex 7 cover rows 3
				// to 6, which is 4 rows.
				count += (GroupNode.lastIndex(groups[i]) - groups[i].firstIndex());
			}
			return count;
		}
		/// <summary>
		/// Method getGroupedItems.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="selItems"></param>
		/// <param name="allItems"></param>
		/// <returns>Items</returns>
		private Items getGroupedItems(GroupNode g, Items selItems, Items allItems)
		{
			var data = new Vector();
			// Only rows in the group's range of allItems that are also selected are kept, and they
			// keep allItems order. Items are matched by item ID, so the cost is range length times
			// selection size.
			for (var i = g.firstIndex(); i < GroupNode.lastIndex(g); i++)
			{
				for (var j = 0; j < selItems.size(); j++)
				{
					if (allItems.getAt(i).getItemID() == selItems.getAt(j).getItemID())
					{
						data.addElement(allItems.getAt(i));
						break;
					}
				}
			}
			// Returns null, not an empty collection, when no selected item falls in the range.
			// getSelectedGroups and writeNodes use this to drop empty groups.
			if (data.size() == 0)
				return null;
			return new VectorItems(this, data);
		}
		/// <summary>
		/// Method getSelectedGroups.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="selItems"></param>
		/// <param name="allItems"></param>
		/// <returns>GroupNode[]</returns>
		private GroupNode[] getSelectedGroups(GroupNode[] g, Items selItems, Items allItems)
		{
			// Returns null when there is no grouping, so the whole selection becomes one group.
			// Otherwise it returns a possibly empty array of the leaves that hold selected items.
			if (g == null)
				return null;
			var selGroups = new GroupNode[0];
			for (var i = 0; i < g.Length; i++)
			{
				if (getGroupedItems(g[i], selItems, allItems) != null)
					selGroups = appendNode(selGroups, g[i]);
			}
			return selGroups;
		}
		/// <summary>
		/// Method getGroupInfoString.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="count"></param>
		/// <returns>string</returns>
		private string getGroupInfoString(GroupNode group, int count)
		{
			string separator = COMMA_SEPARATOR;
			
			var path = group.getText();
			GroupNode nParent;
			// The path runs from the root down to this node, joined with ", ". For example, a leaf
			// "Open" under "High" gives "High, Open".
			for (nParent = group.getParent(); nParent != null; nParent = nParent.getParent())
			{
				path = nParent.getText() + separator + path;
			}

			var parm = new object[] {path, 
                                        new java.lang.Integer(count)};

			return Res.formatKey(ResIDs.REPORT_GROUP_INFO_STRING, parm);
		}
        /// <summary> Writes out only one line of information regarding the group
		/// besides the field name.
		/// </summary>
		/// <param name="r">reader stream
		/// </param>
		/// <param name="w">writer stream
		/// </param>
		/// <param name="group">the group node
		/// </param>
		/// <param name="items">the items
		/// </param>
		private void reportGroupInfo(Reader r, Writer w, GroupNode group, Items items)
		{
			// The count passed in is the number of selected items in the group, not the range size
			// used in the summary.
			var count = items.size();
			
			int ch;
			while ((ch = r.read()) >= 0)
			{
				
				//Get a keyword to be subsituted by the item's value.
				if (((System.Char) ch) == DELIMITER)
				{
					ch = r.read();
					if (((System.Char) ch) == DELIMITER)
					{
						string keyWord = getKeyWord(r);
						
						//Insert the Group Info
						if (StringImpl.equals(keyWord, GROUPING_INFO_TAG))
						{
							// Keywords other than GroupingInfo are read and then dropped without
							// writing anything.
							string val = getGroupInfoString(group, count);
							w.write(val, 0, StringImpl.length(val));
						}
					}
				}
				else
					w.write(ch);
			}
		}
		/// <summary>
		/// Method hasGroup.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="node"></param>
		/// <returns>bool</returns>
		private bool hasGroup(Vector nodes, GroupNode node)
		{
			for (var i = 0; i < nodes.size(); i++)
			{
				var tmp = (GroupNode) nodes.elementAt(i);
				// Root nodes are treated as the same when they have the same text at the same
				// depth. Each matching root tree is summarized only once.
				if (StringImpl.equals(tmp.getText(), node.getText()) && tmp.depth() == node.depth())
					return true;
			}
			return false;
		}
		/// <summary> The method creates a group summary as nested HTML lists of the
		/// group nodes and the count of their items.
		/// </summary>
		private void reportGroupSummary(Writer w, GroupNode[] groups, Items selItems, Items allItems)
		{
			var openList = HTML_DL;
			var closeList = HTML_CLOSE_DL;
			var pathFromRoot = new Vector();
			/* build the root node */
			for (var i = 0; i < groups.Length; i++)
			{
				/* get this node */
				var topNode = groups[i];
				/* go to the root */
				while (true)
				{
					var root = topNode.getParent();
					if (root == null)
					{
						break;
					}
					topNode = topNode.getParent();
				}
				/* add this node to the tree */
				if (!hasGroup(pathFromRoot, topNode))
					pathFromRoot.addElement(topNode);
			}
			for (var i = 0; i < pathFromRoot.size(); i++)
			{
				var node = (GroupNode) pathFromRoot.elementAt(i);
				w.write(HTML_DL, 0, StringImpl.length(HTML_DL));
				writeNodes(w, node, selItems, allItems);
				w.write(HTML_CLOSE_DL, 0, StringImpl.length(HTML_CLOSE_DL));
			}
		}
		/// <summary> Writes nodes in HTMl format.
		/// </summary>
		/// <param name="w">output stream
		/// </param>
		/// <param name="rt">the root to be processed
		/// </param>
		/// <param name="selItems">all selected items
		/// </param>
		/// <param name="allItems">all items
		/// </param>
		private void writeNodes(Writer w, GroupNode rt, Items selItems, Items allItems)
		{
			var openList = HTML_DL;
			var openItem = HTML_DT;
			var closeItem = HTML_CLOSE_DT;
			var closeList = HTML_CLOSE_DL;
			var items = getGroupedItems(rt, selItems, allItems);
			// Nodes with no selected items are skipped with their whole subtree. Child nodes are
			// still checked against the same selection.
			if (items != null)
			{
				w.write(HTML_DT, 0, StringImpl.length(HTML_DT));
				var text = rt.getText();
				// Shows the range size of the node, which can differ from the number of selected
				// items in it.
				var count = GroupNode.lastIndex(rt) - rt.firstIndex();
				var msg = Res.formatKey(ResIDs.REPORT_WRITE_GROUP_INFO_STRING, new object[] {text, 
				                                                                             	new java.lang.Integer(count)});
				w.write(msg, 0, StringImpl.length(msg));
				w.write(HTML_CLOSE_DT, 0, StringImpl.length(HTML_CLOSE_DT));
				if (!rt.isLeaf())
				{
					var children = rt.getChildren();
					for (var i = 0; i < children.Length; i++)
					{
						w.write(HTML_DL, 0, StringImpl.length(HTML_DL));
						writeNodes(w, children[i], selItems, allItems);
						w.write(HTML_CLOSE_DL, 0, StringImpl.length(HTML_CLOSE_DL));
					}
				}
			}
		}
		/// <summary>
		/// Method repeatItemInfo.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="filter"></param>
		/// <param name="body"></param>
		/// <param name="w"></param>
		private void repeatItemInfo(Item item, Filter filter, string body, Writer w)
		{
			var type = filter.getType();
			var cols = filter.getColumnInfo();
			var props = new Vector();
			int i;
			for (i = 0; i < cols.Length; i++)
			{
				// Only filter columns that the filter's type can resolve become rows. Other
				// columns are skipped without notice.
				if (type.hasPropertyForPID(cols[i].getPropertyID()))
				{
					props.addElement(type.propertyForPID(cols[i].getPropertyID()));
				}
			}
			var dataOpenTag = getDelimitedString(INSERT_DATA_TAG);
			var headingOpenTag = getDelimitedString(INSERT_HEADING_TAG);
			var openIndex = StringImpl.indexOf(body, dataOpenTag);
			var headingIndex = StringImpl.indexOf(body, headingOpenTag);
			// Both markers are required. Their order decides whether the heading or the value
			// comes first in each row.
			if (headingIndex < 0 || openIndex < 0)
				throw new IOException(Res.formatKey(ResIDs.REPORT_KEY_PAIR_NOT_FOUND_EX, new object[] {INSERT_HEADING_TAG, 
				                                                                                        	INSERT_DATA_TAG}));
			string beginFirst = null;
			string middle = null;
			string trailing = null;
			var beginningHeading = false;
			// The body is cut into three parts around the two markers. For example,
			// "<TR><TD>~~InsertHeading~~</TD><TD>~~InsertData~~</TD></TR>" gives "<TR><TD>",
			// "</TD><TD>" and "</TD></TR>". Each property then fills the two gaps.
			if (headingIndex < openIndex)
			{
				beginFirst = StringImpl.substring(body, 0, headingIndex);
				middle = StringImpl.substring(body, headingIndex + StringImpl.length(headingOpenTag), openIndex);
				trailing = StringImpl.substring(body, openIndex + StringImpl.length(dataOpenTag));
				beginningHeading = true;
			}
			else
			{
				beginFirst = StringImpl.substring(body, 0, openIndex);
				middle = StringImpl.substring(body, openIndex + StringImpl.length(dataOpenTag), headingIndex);
				trailing = StringImpl.substring(body, headingIndex + StringImpl.length(headingOpenTag));
				beginningHeading = false;
			}
			for (i = 0; i < props.size(); i++)
			{
				var prop = (Property) props.elementAt(i);
				var headingAttr = SDKDisplayNames.getPropertyDisplayName(prop);
				var dataAttr = lookup(item, prop.getName());
				dataAttr = getEscapedString(dataAttr);
				w.write(beginFirst, 0, StringImpl.length(beginFirst));
				if (beginningHeading)
					w.write(headingAttr, 0, StringImpl.length(headingAttr));
				else
					w.write(dataAttr, 0, StringImpl.length(dataAttr));
				w.write(middle, 0, StringImpl.length(middle));
				if (beginningHeading)
					w.write(dataAttr, 0, StringImpl.length(dataAttr));
				else
					w.write(headingAttr, 0, StringImpl.length(headingAttr));
				w.write(trailing, 0, StringImpl.length(trailing));
			}
		}

        private void reportItems(Items items, string body, Writer w)
        {
            string value = null;
            var splitter = StringImpl.valueOf(DELIMITER) + StringImpl.valueOf(DELIMITER);
            //Loop through all items represented in the items list
            for (int i = 0; i < items.size(); i++)
            {
                Item item = items.getAt(i);
                //The current position of the last string handled
                int currentPos = 0;

                //loop through the templates found in the report
                int splitPos = StringImpl.indexOf(body, splitter);
                while (splitPos >= 0)
                {
                    value = StringImpl.substring(body, currentPos, splitPos);
                    w.write(value, 0, StringImpl.length(value));
                    int splitPos2 = StringImpl.indexOf(body, splitter, splitPos + 2);
                    // An opening `~~` with no closing pair makes the template invalid, and the
                    // write stops with an IOException.
                    if (splitPos2 < 0)
                        throw new IOException(Res.getString(ResIDs.REPORT_INVALID_KEYWORD_FOUND_EX));
                    string key = StringImpl.substring(body, splitPos + 2, splitPos2);
                    // History keys may have a prefix. Everything up to and including "History" is
                    // removed, so "HistoryAuthor" looks up "Author", which maps to the
                    // modified-user property.
                    if (StringImpl.indexOf(key, HISTORY_TAG) >= 0)
                        key = StringImpl.substring(key, StringImpl.indexOf(key, HISTORY_TAG) + StringImpl.length(HISTORY_TAG));
                    value = lookup(item, key);
                    value = getEscapedString(value);
                    w.write(value, 0, StringImpl.length(value));
                    // Skips past the closing pair, which is two characters, before searching for
                    // the next keyword.
                    currentPos = splitPos2 + 2;
                    splitPos = StringImpl.indexOf(body, splitter, currentPos);
                }

                //Write out the remainder
                if (currentPos < StringImpl.length(body))
                {
                    value = StringImpl.substring(body, currentPos);
                    w.write(value, 0, StringImpl.length(value));
                }
            }
        }
		/// <summary>
		/// Method reportItemLinks.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="body"></param>
		/// <param name="w"></param>
		private void reportItemLinks(Item item, string body, Writer w)
		{
			string value = null;
			var splitter = StringImpl.valueOf(DELIMITER) + StringImpl.valueOf(DELIMITER);
			// The server is asked for links again here, apart from the count in generateReport.
			// The rows written and the link total come from separate calls.
			var links = item.getServer().findLinks(item);

			for (int i = 0; i < links.Length; i++)
			{
				//the current position of the last string handled
				int currentPos = 0;
				//loop through the templates found in the report
				int splitPos = StringImpl.indexOf(body, splitter);
				while (splitPos >= 0)
				{
					value = StringImpl.substring(body, currentPos, splitPos);
					w.write(value, 0, StringImpl.length(value));
					int splitPos2 = StringImpl.indexOf(body, splitter, splitPos + 2);
					if (splitPos2 < 0)
						throw new IOException(Res.getString(ResIDs.REPORT_INVALID_KEYWORD_FOUND_EX));
					var key = StringImpl.substring(body, splitPos + 2, splitPos2);
					// Link keys have their prefix removed the same way. For example, "LinkComment"
					// becomes "Comment".
					if (StringImpl.indexOf(key, LINK_TAG) >= 0)
						key = StringImpl.substring(key, StringImpl.indexOf(key, LINK_TAG) + StringImpl.length(LINK_TAG));
					value = lookupLink(item, links[i], key);
					value = getEscapedString(value);
					w.write(value, 0, StringImpl.length(value));
					currentPos = splitPos2 + 2;
					splitPos = StringImpl.indexOf(body, splitter, currentPos);
				}
				//write out the remainder
				if (currentPos < StringImpl.length(body))
				{
					value = StringImpl.substring(body, currentPos);
					w.write(value, 0, StringImpl.length(value));
				}
			}
		}
		/// <summary>
		/// Method getRepeatBody.
		/// </summary>
		/// <param name="r"></param>
		/// <returns>string</returns>
		private string getRepeatBody(Reader r)
		{
			var body = new System.Text.StringBuilder();
			int ch;
			while ((ch = r.read()) >= 0)
			{
				if (((System.Char) ch) == DELIMITER)
				{
					ch = r.read();
					if (((System.Char) ch) == DELIMITER)
					{
						var keyWord = getKeyWord(r);
						if (StringImpl.equals(keyWord, END_REPEAT_TAG))
						{
							break;
						}
						body.Append(getDelimitedString(keyWord));
					}
				}
				else
					body.Append((System.Char) ch);
			}
			return body.ToString();
		}
		/// <summary> Writes out the report header with the given title portion.
		/// </summary>
		/// <param name="r">the stream with the report header information
		/// </param>
		/// <param name="w">the stream for the report output
		/// </param>
		/// <param name="reportTitle">the report title
		/// </param>
		private void writeReportHeader(Reader r, Writer w, string reportTitle)
		{
			//start writing out the report file
			int ch;
			while ((ch = r.read()) >= 0)
			{
				//get a keyword to be subsituted by the item's value.
				if (((System.Char) ch) == DELIMITER)
				{
					ch = r.read();
					if (((System.Char) ch) == DELIMITER)
					{
						var keyWord = getKeyWord(r);
						if (StringImpl.equals(keyWord, REPORT_TITLE_TAG))
							w.write(reportTitle, 0, StringImpl.length(reportTitle));
					}
				}
				else
					w.write(ch);
			}
		}
		/// <summary> Writes out the report end with the total counts.
		/// </summary>
		/// <param name="r">the stream with the report end information
		/// </param>
		/// <param name="w">the stream for the report output
		/// </param>
		/// <param name="recordCount">the count of all records
		/// </param>
		/// <param name="historyCount">the count of all history entries
		/// </param>
		/// <param name="linkCount">the count of all links
		/// </param>
		private void writeReportSuffix(Reader r, Writer w, int recordCount, int historyCount, int linkCount)
		{
			//start writing out the report file
			int ch;
			while ((ch = r.read()) >= 0)
			{
				//get a keyword to be subsituted by the item's value.
				if (((System.Char) ch) == DELIMITER)
				{
					ch = r.read();
					if (((System.Char) ch) == DELIMITER)
					{
						var keyWord = getKeyWord(r);
						if (StringImpl.equals(keyWord, TOTAL_RECORD_COUNT_TAG))
						{
							var countText = StringImpl.valueOf(recordCount);
							w.write(countText, 0, StringImpl.length(countText));
						}
						else if (StringImpl.equals(keyWord, TOTAL_HISTORY_COUNT_TAG))
						{
							var countText = StringImpl.valueOf(historyCount);
							w.write(countText, 0, StringImpl.length(countText));
						}
						
						else if (StringImpl.equals(keyWord, TOTAL_LINK_COUNT_TAG))
						{
							var countText = StringImpl.valueOf(linkCount);
							w.write(countText, 0, StringImpl.length(countText));
						}
					}
				}
				else
					w.write(ch);
			}
		}
		/// <summary>
		/// Method getKeyWord.
		/// </summary>
		/// <param name="r"></param>
		/// <returns>string</returns>
		private string getKeyWord(Reader r)
		{
			int ch;
			var word = new System.Text.StringBuilder();
			// The keyword ends at the next `~~` pair. If the stream ends first, the text read so
			// far is returned as the keyword.
			var isAt = false;
			while ((ch = r.read()) >= 0)
			{
				if (((System.Char) ch) == DELIMITER)
				{
					ch = r.read();
					if (((System.Char) ch) == DELIMITER)
					{
						//found a key word
						isAt = true;
						break;
					}
				}
				else
					word.Append((System.Char) ch);
			}
			return word.ToString();
		}
		/// <summary> Translates a given key into a value.
		/// </summary>
		/// <param name="item">the item
		/// </param>
		/// <param name="key">the keyword
		/// </param>
		private string lookup(Item item, string key)
		{
			// A few keys are answered from the item or its view. Others may be renamed to server
			// property names first, and the rest are used as property names unchanged.
			var value = getException(item, key);
			if (value != null)
				return value;
			var binding = getExceptionPropNames(item, key);
			if (binding != null)
				key = binding;
			return SDKDisplayNames.getDisplayValue(item, key);
		}
		/// <summary> Translates a given link key into a value.
		/// </summary>
		/// <param name="item">the source item
		/// </param>
		/// <param name="link">the link to query
		/// </param>
		/// <param name="key">the keyword
		/// </param>
		private string lookupLink(Item item, Link link, string key)
		{
			LinkEndpoint dest = null;
			// The other end of the link is the endpoint whose item ID differs from the reported
			// item. When the item is the parent, the child is shown.
			if (item.getItemID() != link.getParentEndpoint().getItemID())
				dest = link.getParentEndpoint();
			else
				dest = link.getChildEndpoint();
			if (StringImpl.equals(key, TYPE))
				return SDKDisplayNames.getTypeDisplayName(dest.getType());
			if (StringImpl.equals(key, FOLDER))
			{
				var folderType = item.getServer().typeForName(item.getServer().getTypeNames().FOLDER);
				return SDKDisplayNames.getFromCatalog(dest.getFolderObjectID(), folderType, true);
			}
			if (StringImpl.equals(key, FOLDER_PATH))
				return folderPath(item, link.getParentFolderItemID());
			if (StringImpl.equals(key, ITEM))
				return SDKDisplayNames.getItemPrimaryDescriptor(dest.getItem());
			if (StringImpl.equals(key, ITEM_DETAILS))
			{
				return SDKDisplayNames.getSecondaryDescriptor(dest.getObjectID(), dest.getType(), true);
			}
			// A version is shown only for a pinned endpoint. An unpinned end, like any unknown
			// key, gives an empty string.
			if (StringImpl.equals(key, ITEM_VERSION))
			{
				if (link.getChildEndpoint().isPinned())
					return SDKDisplayNames.getDisplayValue(link.getChildEndpoint().getItem(), item.getServer().getPropertyNames().DOTNOTATION);
			}
			else if (StringImpl.equals(key, SELECTION_VERSION))
			{
				if (link.getParentEndpoint().isPinned())
					return SDKDisplayNames.getDisplayValue(link.getParentEndpoint().getItem(), item.getServer().getPropertyNames().DOTNOTATION);
			}
			else if (StringImpl.equals(key, COMMENT))
				return link.getComment();
			return EMPTY_STRING;
		}
		/// <summary>
		/// Method folderPath.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="folderItemID"></param>
		/// <returns>string</returns>
		private string folderPath(Item source, int folderItemID)
		{
			// -1 means the link has no folder. Any ID not found under the source item's root
			// folder also gives an empty path.
			if (folderItemID == - 1)
				return EMPTY_STRING;
			var root = getRootFolder(source.getParentFolder());
			var folder = findFolder(root, folderItemID);
			if (folder == null)
				return EMPTY_STRING;
			return folder.getFolderHierarchy();
		}
		/// <summary>
		/// Method getRootFolder.
		/// </summary>
		/// <param name="f"></param>
		/// <returns>Folder</returns>
		private Folder getRootFolder(Folder f)
		{
			var parent = f.getParentFolder();
			if (parent == null)
				return f;
			return getRootFolder(parent);
		}
		/// <summary>
		/// Method findFolder.
		/// </summary>
		/// <param name="f"></param>
		/// <param name="itemID"></param>
		/// <returns>Folder</returns>
		private Folder findFolder(Folder f, int itemID)
		{
			Folder sf = null;
			if (f.getItemID() == itemID)
				sf = f;
			else
			{
				var subs = f.getSubFolders();
				for (var i = 0; i < subs.Length; i++)
				{
					var sub = findFolder(subs[i], itemID);
					if (sub != null)
					{
						sf = sub;
						break;
					}
				}
			}
			return sf;
		}
		/// <summary>
		/// Method getExceptionPropNames.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="key"></param>
		/// <returns>string</returns>
		private string getExceptionPropNames(Item item, string key)
		{
			var pn = item.getServer().getPropertyNames();
			if (StringImpl.equals(key, MODIFIED_BY))
				return pn.MODIFIED_USER_ID;
			if (StringImpl.equals(key, MODIFIED_TIME))
				return pn.MODIFIED_TIME;
			if (StringImpl.equals(key, BRANCH_REVISION))
				return pn.DOTNOTATION;
			// History entries keep their reason in the comment property.
			if (StringImpl.equals(key, REASON))
				//delta history uses for comment property
				return pn.COMMENT;
			return null;
		}
		/// <summary>
		/// Method getException.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="key"></param>
		/// <returns>string</returns>
		private string getException(Item item, string key)
		{
			// Revision is the view version of the item, written as a number.
			if (StringImpl.equals(key, REVISION))
				return StringImpl.valueOf(item.getViewVersion());
			if (StringImpl.equals(key, PROJECT_NAME))
				return item.getView().getProject().getName();
			if (StringImpl.equals(key, VIEW_NAME))
				return item.getView().getName();
			return null;
		}
		/// <summary>
		/// Method getDelimitedString.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>string</returns>
		private string getDelimitedString(string key)
		{
			return StringImpl.valueOf(DELIMITER) + StringImpl.valueOf(DELIMITER) + key + StringImpl.valueOf(DELIMITER) + StringImpl.valueOf(DELIMITER);
		}
		/// <summary>
		/// Method getEscapedString.
		/// </summary>
		/// <param name="str"></param>
		/// <returns>string</returns>
		private string getEscapedString(string str)
		{
			// A null value gives null, which the callers pass straight to the writer.
			if (str == null)
				return null;
			var output = new System.Text.StringBuilder();
			bool inRet = false;
			for (var i = 0; i < StringImpl.length(str); i++)
			{
				var ch = StringImpl.charAt(str, i);
				if (ch == '&')
					output.Append(HTML_AMP);
				else if (ch == '<')
					output.Append(HTML_LT);
				else if (ch == '>')
					output.Append(HTML_GT);
				else if (ch == '\r')
					inRet = true;
				else if (ch == '\n')
				{
					output.Append(HTML_BR);
					inRet = false;
				}
				else if (inRet)
				{
					output.Append(HTML_BR);
					inRet = false;
					output.Append(ch);
				}
				else
					output.Append(ch);
			}
			return output.ToString();
		}
		/// <summary> Empty constructor.
		/// 
		/// </summary>
		public ReportsModel()
		{
			// use the default
			m_location = new ReportDirectory();
		}
		/// <summary>
		/// Method setReportLocation.
		/// </summary>
		/// <param name="location"></param>
		public virtual void setReportLocation(ReportLocation location)
		{
			// A null location is ignored, so m_location always keeps a location object.
			if (location != null)
				m_location = location;
		}
		/// <summary>
		/// Method getReportLocation.
		/// </summary>
		/// <returns>ReportLocation</returns>
		public virtual ReportLocation getReportLocation()
		{
			return m_location;
		}
		private ReportLocation m_location;
		
		/// <summary> Items backed by a vector.
		/// </summary>
		private class VectorItems : Items
		{
			private void  InitBlock(ReportsModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ReportsModel enclosingInstance;
			/// <summary> Construct an items object</summary>
			public VectorItems(ReportsModel enclosingInstance, Vector v)
			{
				InitBlock(enclosingInstance);
				m_aVector = v;
			}
			
			/// <summary>
			/// Copies the array into a new Vector. Later changes to the array do not affect this
			/// collection.
			/// </summary>
			public VectorItems(ReportsModel enclosingInstance, Item[] items)
			{
				InitBlock(enclosingInstance);
				m_aVector = new Vector();
				for (var i = 0; i < items.Length; i++)
					m_aVector.addElement(items[i]);
			}
			
			/// <summary>
			/// Method size.
			/// </summary>
			/// <returns>int</returns>
			public virtual int size()
			{
				// A null vector counts as empty.
				if (m_aVector == null)
					return 0;
				return m_aVector.size();
			}
			/// <summary>
			/// Method getAt.
			/// </summary>
			/// <param name="index"></param>
			/// <returns>Item</returns>
			public virtual Item getAt(int index)
			{
				// An index out of range gives null instead of throwing.
				if (index >= 0 && index < size())
					return (Item) m_aVector.elementAt(index);
				return null;
			}
			private Vector m_aVector;
		}
	}
}
