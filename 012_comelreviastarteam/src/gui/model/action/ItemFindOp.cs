/*
 * Finds the next item in a container whose property values contain a search text, and makes it the
 * only selected item. One class serves three commands through m_type. Plain find opens the find
 * dialog. Find next and find previous reuse the text, properties and case setting kept in the
 * container's FindContext, and show the dialog only when no text is stored yet. actionStarted does
 * the whole search, findStartPosition picks where the scan begins from the current selection, and
 * the settings used are written back to the FindContext so later next or previous commands repeat
 * them.
 */
using System;
using com.elrevia.starteam.gui;
using System.Resources;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemFindOp : MultiItemsOperation
	{
		public ItemFindOp()
		{
			m_type = FIND;
		}
		/// <summary>
		/// true gives find next and false gives find previous; the FIND assigned first is always
		/// overwritten.
		/// </summary>
		public ItemFindOp(bool forward)
		{
			m_type = FIND;
			if (forward)
			{
				m_type = FIND_NEXT;
			}
			else
			{
				m_type = FIND_PREVIOUS;
			}
		}
		
		public override System.String getID()
		{
			return "starteam.item.find";
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
		
		public override System.String getSkippedMessage()
		{
			return EMPTY_STRING;
		}
		
		public override bool isItemEnabled(Item item)
		{
			return true;
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool isEnabled(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			ItemFindOp enclosingInstance = this;
			// A container that is not ISearchable has no FindContext, so the command does nothing
			// and returns false.
			if (c is ISearchable)
			{
				ISearchable searchable = (ISearchable) c;
				FindContext findContext = searchable.getFindContext();
				System.String searchString = findContext.getFindText();
				Property[] searchProps = findContext.getFindProps();
				bool matchCase = findContext.getMatchCase();
				bool backwards;
				backwards = m_type.Equals(FIND_PREVIOUS);
				bool forward = !backwards;
				
				Items all = c.getAllItems();
				Items selection = c.getSelectedItems();
				
				// Plain find leaves 0 here because its real start comes from the dialog below. For
				// example, with five items and the last selected one at index 2, next starts at 3;
				// with the first selected at index 2, previous starts at 1.
				int startPos = 0;
				if (m_type.Equals(FIND_NEXT))
				{
					startPos = enclosingInstance.findStartPosition(all, selection, true);
				}
				else
				{
					if (m_type.Equals(FIND_PREVIOUS))
						startPos = enclosingInstance.findStartPosition(all, selection, false);
				}
				
				// Plain find, or a context with no stored properties, rebuilds the list: the
				// filter's displayed columns when the container has a filter, otherwise every
				// property of the item type. Next or previous with stored properties keeps the
				// stored list.
				if (searchProps == null || m_type.Equals(FIND))
				{
					com.quavavio.starteam.Type type = c.getItemType();
					
					//	Search on the displayed columns...
					if (c is IFilteredItems)
					{
						ColumnInfo[] cols = ((IFilteredItems) c).getFilter().getColumnInfo();
						searchProps = new Property[cols.Length];
						for (int i = 0; i < cols.Length; i++)
						{
							int pID = cols[i].getPropertyID();
							searchProps[i] = type.propertyForPID(pID);
						}
					}
					else
					{
						searchProps = type.getProperties();
					}
				}
				
				bool didFind = true;
				// The dialog appears for plain find, and for next or previous when no text has
				// been searched yet; otherwise the stored settings are used directly and didFind
				// stays true.
				if (m_type.Equals(FIND) || searchString == null)
				{
					FindComponent fc = new FindComponent();
					fc.setForward(forward);
					fc.setProperties(searchProps);
					
					// Plain find seeds the dialog with the stored text and case setting, and a
					// single stored property becomes the preset field, while the wider list built
					// above still goes to setProperties.
					if (m_type.Equals(FIND))
					{
						if (searchString != null)
							fc.setFindText(searchString);
						
						searchProps = findContext.getFindProps();
						
						if (searchProps != null && searchProps.Length == 1)
						{
							fc.setField(searchProps[0]);
						}
						fc.setMatchCase(matchCase);
					}
					
					// didFind is the dialog's OK or cancel outcome, with the component acting as
					// its own validator; afterwards the dialog's direction, start choice,
					// properties and case setting replace the earlier values.
					didFind = DialogUtils.showOKCancel(fc, c, Res.getString(ResIDs.FIND_DIALOG_TITLE), (InputValidator) fc, Res.getActionInfo(ResIDs.FIND_DIALOG_FIND_BUTTON_ACTION));
					searchString = fc.getFindText();
					forward = fc.isForward();
					// Searching from the current item reuses findStartPosition with the dialog's
					// direction; otherwise the whole list is scanned from index 0 forward or from
					// the last index backward, e.g. 4 for five items.
					if (fc.isCurrent())
						startPos = enclosingInstance.findStartPosition(all, selection, forward);
					else
						startPos = forward?0:all.size() - 1;
					searchProps = fc.getProperties();
					matchCase = fc.matchCase();
				}
				
				// Only a confirmed or dialog-free search is saved into the FindContext, so
				// cancelling the dialog keeps the previous settings for next and previous.
				if (didFind)
				{
					findContext.setFindText(searchString);
					findContext.setFindProps(searchProps);
					findContext.setMatchCase(matchCase);
					
					// Taken before the case folding below lowers searchString, so the not-found
					// message shows the text as typed.
					System.String originalSearch = searchString;
					if (all.size() != 0)
					{
						ItemList lst = new ItemList();
						if (forward)
						{
							// Each item is tested against each property in order, and the first
							// hit ends the search with that item as the only selection.
							for (int i = startPos; i < all.size(); i++)
							{
								Item item = all.getAt(i);
								for (int f = 0; f < searchProps.Length; f++)
								{
									System.String compareTo = SDKDisplayNames.getDisplayValue(item, searchProps[f]);
									int formatType = searchProps[f].getTypeCode();
									
									// Without match case both sides go through ToLower before the
									// substring test; lowering searchString again on later passes
									// leaves it unchanged.
									if (!matchCase)
									{
										compareTo = compareTo.ToLower();
										searchString = searchString.ToLower();
									}
									
									// When the display text has no match, INT32 and FLOAT64
									// properties get a second try against their raw value from
									// item.get turned into a string with Convert.ToString, so a
									// number can match even where its displayed text differs.
									if (compareTo.IndexOf(searchString) != - 1)
									{
										lst.addItem(item);
										c.setSelectedItems(lst);
										return true;
									}
									else if (formatType == Property.Types.INT32 || formatType == Property.Types.FLOAT64)
									{
										//	Time to break out the prop map and look at the actual value.
										System.String actualStringValue = System.Convert.ToString(item.get(searchProps[f].getName()));
										if (!matchCase)
											actualStringValue = actualStringValue.ToLower();
										if (actualStringValue.IndexOf(searchString) != - 1)
										{
											lst.addItem(item);
											c.setSelectedItems(lst);
											return true;
										}
									}
								}
							}
						}
						else
						{
							// Mirrors the forward scan, walking from startPos down to index 0.
							for (int i = startPos; i >= 0; i--)
							{
								Item item = all.getAt(i);
								for (int f = 0; f < searchProps.Length; f++)
								{
									System.String compareTo = SDKDisplayNames.getDisplayValue(item, searchProps[f]);
									int formatType = searchProps[f].getTypeCode();
									if (!matchCase)
									{
										compareTo = compareTo.ToLower();
										searchString = searchString.ToLower();
									}
									
									if (compareTo.IndexOf(searchString) != - 1)
									{
										lst.addItem(item);
										c.setSelectedItems(lst);
										return true;
									}
									else if (formatType == Property.Types.INT32 || formatType == Property.Types.FLOAT64)
									{
										//	Time to break out the prop map and look at the actual value.
										System.String actualStringValue = System.Convert.ToString(item.get(searchProps[f].getName()));
										if (!matchCase)
											actualStringValue = actualStringValue.ToLower();
										if (actualStringValue.IndexOf(searchString) != - 1)
										{
											lst.addItem(item);
											c.setSelectedItems(lst);
											return true;
										}
									}
								}
							}
						}
					}
					// Reached when the list is empty or nothing from startPos to the end in the
					// chosen direction matches; the scan does not wrap around.
					h.handleMessage(null, Res.formatKey(ResIDs.SEARCH_STRING_NOT_FOUND_MESSAGE, new System.Object[] { originalSearch }), null, 0, 0, ErrorHandler.WARNING);
				}
			}
			
			// True only after a match has been selected; not found, a cancelled dialog and a
			// non-searchable container all return false.
			return false;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
		}
		
		public override System.String getItemDisplayName(Item item)
		{
			return Res.getString(ResIDs.FIND_ITEM_DISPLAY_NAME);
		}
		
		public override System.String getOperationDisplayName()
		{
			return Res.getString(ResIDs.FIND_OPERATION_NAME);
		}
		
		public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			return 0;
		}
		
		public override void  performAction(System.Object context, ErrorHandler h)
		{
			if (context is ItemContainer)
			{
				ItemContainer cont = (ItemContainer) context;
				performItemsAction(cont, h);
			}
		}
		
		/// <summary>
		/// Compares items by reference. Forward gives one past the last selected item, or that item
		/// itself when it is last in the list. Backward gives one before the first selected item,
		/// or 0 when it is first. With no selection, forward gives 0 and backward gives the last
		/// index. A selected item not found in all gives 0 either way.
		/// </summary>
		private int findStartPosition(Items all, Items selection, bool forward)
		{
			int startPos = 0;
			if (forward)
			{
				if (selection != null && all != null && selection.size() > 0)
				{
					Item lastSelected = selection.getAt(selection.size() - 1);
					for (int i = 0; i < all.size(); i++)
					{
						if (all.getAt(i) == lastSelected)
						{
							//	Found the last element.
							if (i == all.size() - 1)
								startPos = i;
							else
								startPos = i + 1;
							break;
						}
					}
				}
			}
			else
			{
				if (selection != null && all != null && selection.size() > 0)
				{
					Item firstSelected = selection.getAt(0);
					for (int i = all.size() - 1; i >= 0; i--)
					{
						if (all.getAt(i) == firstSelected)
						{
							//	Found the first selected element.
							if (i == 0)
								startPos = 0;
							else
								startPos = i - 1;
						}
					}
				}
				else if (all != null)
				{
					startPos = all.size() - 1;
				}
			}
			return startPos;
		}
		private const System.String EMPTY_STRING = "";
		private const System.String FIND = "find";
		private const System.String FIND_NEXT = "next";
		private const System.String FIND_PREVIOUS = "previous";
		/// <summary>
		/// Holds FIND, FIND_NEXT or FIND_PREVIOUS; it is set only in the constructors and compared
		/// with Equals.
		/// </summary>
		private System.String m_type;
	}
}
