using System;
using System.Collections;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	public class TabOrder
	{
		public TabOrder()
		{
		}
		
		/// <summary>
		/// Only direct children are indexed, so controls nested inside containers cannot be named
		/// in the order. Duplicate names keep the last one.
		/// </summary>
		static private void buildControlNameHash(System.Collections.Hashtable table, System.Windows.Forms.Control control)
		{
			if (control != null)
			{
				System.Windows.Forms.Control.ControlCollection controls = control.Controls;
				
				foreach(Control child in controls)
				 table[child.Name] = child;
			}
		}
		
		/// <summary> Sets the specified tab order of the child controls contained within the given control.
		/// The constraints provided are a string containing a comma-delimited list of the
		/// names of the child controls, in the desired tab order. The constraints
		/// are applied to the specified control.
		/// 
		/// The tab order consists of two parts. The first part, consisting of the set of 
		/// control names specified in the order constraint, will be assigned the tab
		/// orders 0 through n-1, where n represents the number of names specified in the set.
		/// 
		/// The second part of the tab order includes the set of controls that were not
		/// specified in the order constraint. The remaining controls in the form will be
		/// placed in the tab order following the order constraint, however the ordering
		/// of this set is undetermined.
		/// </summary>
		static public void  setTabOrder(System.String constraints, System.Windows.Forms.Control control)
		{
			// Build a hash table whose key is the control name, and whose
			// data element is the control, from the set including all of
			// the controls contained within the specified control.
			System.Collections.Hashtable controlTable = new System.Collections.Hashtable();
			buildControlNameHash(controlTable, control);

			// Break down the comma-delimited list and recover the names of
			// each component. A name corresponds to the name specified in the
			// designer. Look up the control in the hash table and assign the
			// tab order.
			System.String[] names = constraints.Split(new char[]{','});
			// Each listed control takes its position in the split list, and empty entries still
			// use up an index. The trailing comma in "a, b," gives a third empty entry, so
			// unlisted controls start at 3.
			for (int index = 0; index < names.Length; index++)
			{
				System.String name = names[index];
                System.String trimmed = name.Trim();
                if (trimmed.Length != 0)
                {
                    System.Windows.Forms.Control c = (System.Windows.Forms.Control) controlTable[trimmed];
                    // Throws on a name that is not a direct child, which makes a typo in the order
                    // string fail at construction.
                    if (c == null)
                        throw new java.lang.RuntimeException("Unknown control: " + trimmed);
                    c.TabIndex = index;
                    controlTable.Remove(trimmed);
                }
			}
			
			// The hash table now contains the set of controls of which the tab
			// order was not specified. It is assumed that they match the
			// parameters of the specified control, thus we can just assign
			// the tab order to each control sequentially starting with the
			// tab order immediate following the constraint list spelled out
			// above.
			int tabOrder = names.Length;
            
			System.Collections.IDictionaryEnumerator i = controlTable.GetEnumerator();
			while (i.MoveNext())
			{
				System.Windows.Forms.Control c = (System.Windows.Forms.Control) i.Value;
				c.TabIndex = tabOrder++;
			}
		}
	}
}
