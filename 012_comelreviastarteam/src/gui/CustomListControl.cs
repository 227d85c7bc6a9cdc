/*
 * Edits an integer-coded item property as a list box supplied by a ComboPropertyEditor. The
 * constructor picks the editor model from the property's kind and seeds it with the item's current
 * value. On init setControlValue wires the selection handler, and on reloads it reselects from the
 * item. updateControlValue applies pushed values, and doUpdateOfValue compares the editor's
 * initial and selected values to decide whether to save. limitValues narrows the choices the
 * editor offers.
 */
using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomListControl:CustomControl {
		private int m_typeCode;
		private string m_sort="No";
		private ComboPropertyEditor m_editor=null;
		private com.quavavio.starteam.Property m_currentProp=null;

		public CustomListControl(com.quavavio.starteam.Item it,com.quavavio.starteam.Property prop,string sort) {
			// sort must not be null; only the exact string "Yes" turns on sorting.
			bool sorted=sort.Equals("Yes");
			m_typeCode=prop.getTypeCode();
			// The checks run in order, so an enumerated property uses the enum model even if a
			// later branch would also match.
			if (m_typeCode==com.quavavio.starteam.Property.Types.ENUMERATED) {
				int v=it.getInt(prop.getName());
				m_editor=new ComboPropertyEditor();
				m_editor.setIsCombo(false);
				m_editor.setModel(new com.elrevia.starteam.gui.model.EnumPropertyEditorModel(prop,v,sorted));
				setControl(m_editor.getListBox());
			} else if (m_typeCode==com.quavavio.starteam.Property.Types.USER_ID || prop.getClassIDOfValue()==3) {
				int v=it.getInt(prop.getName());
				m_editor=new ComboPropertyEditor();
				m_editor.setIsCombo(false);
				m_editor.setModel(new com.elrevia.starteam.gui.model.UserPropertyEditorModel(it.getServer(),v,sorted));
				setControl(m_editor.getListBox());
			} else if (it.getServer().typeForName(it.getServer().getTypeNames().LABEL).getClassID()==prop.getClassIDOfValue()) {
				int v=it.getInt(prop.getName());
				m_editor=new ComboPropertyEditor();
				m_editor.setIsCombo(false);
				m_editor.setModel(new com.elrevia.starteam.gui.model.LabelPropertyEditorModel(it.getServer(),it.getView().fetchAllLabels(),v,true,sorted));
				setControl(m_editor.getListBox());
			} else {
				int v=it.getInt(prop.getName());
				m_editor=new ComboPropertyEditor();
				m_editor.setIsCombo(false);
				m_editor.setModel(new com.elrevia.starteam.gui.model.BasicPropertyEditorModel(it,prop,v,sorted));
				setControl(m_editor.getListBox());
			}
			getControl().Dock=System.Windows.Forms.DockStyle.None;
		}

		public override void updateControlValue(com.quavavio.starteam.Item it,System.Object val) {
			// Values other than Integer are ignored.
			if (isPropertyControl() && val is java.lang.Integer) {
				java.lang.Integer o=(java.lang.Integer)val;
				if (o!=null) {
					int code=o.intValue();
					m_editor.setSelectedValue(code);
				}
			}
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			if (!init) {
				if (isPropertyControl()) {
					com.quavavio.starteam.Property p=it.getType().propertyForName(m_propertyName);
					if (p!=null) {
						int code=it.getInt(p.getName());
						m_editor.setSelectedValue(code);
					}
				}
			} else if (isPropertyControl()) {
				m_currentProp=it.getType().propertyForName(m_propertyName);
				((System.Windows.Forms.ListBox)getControl()).SelectedIndexChanged+=new System.EventHandler(this.list_SelectionChanged);
			}
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			// The change test uses the editor's own initial value, so it holds even when this is
			// not a property control; only the write is guarded.
			int origValue=m_editor.getInitialValue();
			int newValue=m_editor.getSelectedValue();
			if (origValue!=newValue) {
				if (doChange && isPropertyControl()) {
					com.quavavio.starteam.Property p=it.getType().propertyForName(m_propertyName);
					if (p!=null)
						it.put(p.getName(),new java.lang.Integer(newValue));
				}
				return true;
			}
			return false;
		}

		public virtual void limitValues(System.Object[] values) {
			int[] codes=new int[values.Length];
			int j=0;
			for (int i=0; i < values.Length; i++) {
				System.Object value=values[i];
				// Each entry must be an Integer or null; a null becomes -1 at the same position.
				java.lang.Integer asNum=(java.lang.Integer)value;
				if (asNum!=null)
					codes[j]=asNum.intValue();
				else codes[j]=-1;
				j++;
			}
			m_editor.restrictValues(codes);
		}

		public override void setSortAtt(System.Object value) {
			if (value is System.String)
				m_sort = (System.String)value;
		}

		public virtual void list_SelectionChanged(System.Object sender,System.EventArgs ea) {
			if (m_workflowListener!=null && m_currentProp!=null) {
				int n=m_editor.getSelectedValue();
				m_workflowListener.propertyChanged(m_currentProp,new java.lang.Integer(n));
			}
		}
	}
}
