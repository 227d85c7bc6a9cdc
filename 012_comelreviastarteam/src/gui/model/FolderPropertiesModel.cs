/*
 * Edits the working-directory and visibility settings of one StarTeam folder. setFolder must be
 * called first, because it takes a snapshot of whether an alternate path existed and what it was.
 * updateWorkingDirs compares the requested settings against that snapshot. Alternate paths and
 * visibility are written both to the folder and to the default StarTeamClientOptions, which are
 * reloaded before each change and saved after it. The default path fragment is only set on the
 * folder.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using java.io;
	using com.quavavio.starteam;

	public class FolderPropertiesModel {
		private const System.String EMPTY = "";
		private com.quavavio.starteam.Folder m_folder;
		/// <summary>
		/// Snapshot taken in setFolder and never updated afterwards, so repeated updateWorkingDirs
		/// calls keep comparing against the state when the folder was set.
		/// </summary>
		private bool m_wasAltSpecified;
		private System.String m_wasAltValue;
		
		public FolderPropertiesModel() {
			m_wasAltSpecified = false;
			m_wasAltValue = null;
		}
		
		public virtual void setFolder(com.quavavio.starteam.Folder folder) {
			m_folder = folder;
			this.m_wasAltSpecified = (m_folder.getAlternatePathFragment() != null);
			m_wasAltValue = m_folder.getAlternatePathFragment();
		}
		
		public virtual com.quavavio.starteam.Folder getFolder() {
			return m_folder;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual bool updateWorkingDirs(bool setAlternate, System.String alternate, System.String def) {
			if (((com.quavavio.starteam.Item) m_folder).isDisembodied())
				return false;
			
			bool def_changed = false;
			if (m_wasAltSpecified) {
				// An existing alternate is rewritten only when the new value differs from the
				// snapshot value.
				if (setAlternate) {
					if (!StringImpl.equals(alternate, m_wasAltValue))
						this.setAlternate(alternate, true);
				}
				else {
					// Turning the alternate off clears it first, and then the default is set if it
					// differs.
					this.setAlternate(null, false);
					if (!StringImpl.equals(m_folder.getDefaultPathFragment(), def)) {
						m_folder.setDefaultPathFragment(def);
						def_changed = true;
					}
				}
			}
			else {
				if (setAlternate)
					this.setAlternate(alternate, true);
				else {
					System.String def_to_use;
					if (def != null) {
						def_to_use = def;
					}
					else {
						def_to_use = null;
					}
					if (!StringImpl.equals(def_to_use, m_folder.getDefaultPathFragment())) {
						m_folder.setDefaultPathFragment(def_to_use);
						def_changed = true;
					}
				}
			}
			return def_changed;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void  setAlternate(System.String alternate, bool enabled) {
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			options.reloadIfNeeded();
			
			// A folder with no parent is treated as the root, so its alternate path is stored per
			// view rather than per folder.
			if (m_folder.getParentFolder() == null) {
				options.setViewAlternatePathEnabled(((com.quavavio.starteam.Item) m_folder).getView(), enabled);
				if (enabled) {
					m_folder.setAlternatePathFragment(alternate);
					options.setViewAlternatePath(((com.quavavio.starteam.Item) m_folder).getView(), alternate);
				}
				else
					m_folder.setAlternatePathFragment(null);
			}
			else {
				options.setFolderAlternatePathEnabled(m_folder, enabled);
				if (enabled) {
					m_folder.setAlternatePathFragment(alternate);
					options.setFolderAlternatePath(m_folder, alternate);
				}
				else
					m_folder.setAlternatePathFragment(null);
			}
			
			// Saved once, after both the enabled flag and the path have been written.
			options.save();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  updateUserVisible(bool setVisible) {
			// If the visibility already matches, the options are not touched at all.
			if (m_folder.getUserVisible() != setVisible) {
				com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
				options.reloadIfNeeded();
				
				m_folder.setUserVisible(setVisible);
				options.setFolderUserVisible(m_folder, setVisible);
				options.save();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
