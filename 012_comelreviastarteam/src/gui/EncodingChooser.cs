/*
 * Shows a combo box of text encodings whose items match m_model index for index, so the selected
 * index maps straight back to an Encoding. The constructor loads the supported encodings and
 * selects the default StarTeam encoding.
 */
using System;
using System.Windows.Forms;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.util;
using com.elrevia.starteam.util;

namespace com.elrevia.starteam.gui {
	public class EncodingChooser : ComboBox {
		Encoding[] m_model;
		
		public EncodingChooser() {
			m_model = null;
			setEncodings(Encoding.getSupportedEncodings());
			setSelectedEncoding(Encoding.getDefaultStarTeamEncoding());
		}

		public virtual void setEncodings(Encoding[] encodings) {
			m_model = encodings;
			resetFromModel();
		}
		
		/// <summary>
		/// Rebuilding between BeginUpdate and EndUpdate means the list redraws only once. A null
		/// model leaves the box empty.
		/// </summary>
		public virtual void resetFromModel() {
			BeginUpdate();
			Items.Clear();
			if (m_model != null) {
				for (int i=0; i<m_model.Length; i++)
					Items.Add(new Entry(this, m_model[i]));
			}
			EndUpdate();
		}
		
		public virtual Encoding getSelectedEncoding() {
			// SelectedIndex is -1 when nothing is selected, and then no encoding is
			// returned.
			int selNdx = SelectedIndex;
			if (selNdx < 0)
				return null;
			return m_model[selNdx];
		}
		
		/// <summary>
		/// Searches linearly with Equals. An encoding not in the model leaves the current selection
		/// unchanged.
		/// </summary>
		public virtual void setSelectedEncoding(Encoding e) {
			int ndx = -1;
			for (int i=0; i<m_model.Length; i++) {
				if (e.Equals(m_model[i])) {
					ndx = i;
					break;
				}
			}
			if (ndx != -1)
				SelectedIndex = ndx;
		}
		
		/// <summary>
		/// The ComboBox shows each item's ToString, so this wrapper supplies the display name.
		/// </summary>
		sealed class Entry {
			public Encoding enc = null;

			public Entry(EncodingChooser owner, Encoding e) {
				enc = e;
			}
			
			public override String ToString() {
				return EncodingSupport.getDisplayName(enc);
			}
		}

	}
}
