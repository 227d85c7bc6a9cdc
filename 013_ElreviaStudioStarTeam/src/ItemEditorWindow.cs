/*
 * Hosts an item editor control in an embedded IDE window and keeps the window's Modified flag in
 * step with the control's dirty state. For an existing item, Show first looks up the item ID in a
 * static map of window keys and reuses that window. Otherwise it creates a window under a fresh
 * key such as "X0" or "X1" and registers it with EmbeddedWindowHolder. Save prompts the user
 * before saving unless the save is forced. Closed disposes the control and unregisters the window.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Controls;
using Elrevia.Studio.Interop;


namespace Elrevia.Studio.StarTeam
{
	public class ItemEditorWindow : EmbeddedInteropWindow
	{
		/// <summary>
		/// Maps item ID strings to window keys for items that are not new. If a stored key no
		/// longer finds a window, Show creates a new one.
		/// </summary>
		private static Hashtable m_itemIDToKey = new Hashtable();
		private ItemEditorControl m_itemEditorControl;
		private string            m_idName;
		public static int         m_uniqueKey = 0;
				

		public ItemEditorWindow(ItemEditorControl c, string idName)
			: base(c, idName)
		{
			m_itemEditorControl = c;
			m_idName = idName;
		}

		public override bool Save(bool ChangeName, bool ForceSave)
		{
			// A forced save skips the prompt. Otherwise Cancel returns false, No returns true
			// without saving, and Yes goes on to save.
			bool fSave = ForceSave;
			bool modified = m_itemEditorControl.IsDirty();
			this.Modified = modified;

			if (!ForceSave)
			{
				if (modified)
				{
					DialogResult ret = StarTeamUtils.showYesNoCancelMessage(
						String.Format(GlobalResources.GetString("strItemEditorWindowSaveChanges"), StarTeamUtils.getItemDescription(m_itemEditorControl.Item)),
                                     GlobalResources.GetString("strItemEditorWindowConfirm"));
					if (ret == DialogResult.Cancel)
						return false;

					// Don't save
					if (ret == DialogResult.No)
						return true;

					// If true, we want to save, otherwise skip the update
					fSave = true;
				}
			}

			if (!fSave)
				return true;

			// The isNew result is read before Save runs, and after a successful save the title is
			// reset only when that result was true.
			bool notNew = m_itemEditorControl.Item.isNew();
			bool ret2 = m_itemEditorControl.Save();
			if (ret2)
			{
				ItemsPaneWindow.Refresh(m_itemEditorControl.Item);
				if (notNew) 
				{
					this.Title = StarTeamUtils.getItemDescription(m_itemEditorControl.Item);
				}
			}

			this.Modified = m_itemEditorControl.IsDirty();
			return ret2;
		}

		public override void FocusedChanged(bool Focused)
		{
			this.Modified = m_itemEditorControl.IsDirty();
		}

		public override void Intialize()
		{
			this.Title = StarTeamUtils.getItemDescription(m_itemEditorControl.Item);
			this.Modified = false;
		}

		public override void Closed()
		{
			m_itemEditorControl.Close();
			m_itemEditorControl.Dispose();

			EmbeddedWindowHolder.Remove(m_idName);
		}


		public static void Show(com.quavavio.starteam.Item item)
		{
			EmbeddedInteropWindow window = null;
			if (!item.isNew())
			{
				string key = (string)m_itemIDToKey[item.getItemID().ToString()];
				if (key != null)
				{
					window = EmbeddedWindowHolder.Find(key);
				}
			}

			if (window == null)
			{
				string key = "X" + (m_uniqueKey++).ToString();
				if (!item.isNew())
				{
					m_itemIDToKey[item.getItemID().ToString()] = key;
				}

				ItemEditorControl ctl = new ItemEditorControl();
				ctl.Item = item;
				window = new ItemEditorWindow(ctl, key);
				EmbeddedWindowHolder.Add(window);
			}
			else
			{
				window.FocusWindow();
			}
		}

		public static bool IsItemBeingEdited(com.quavavio.starteam.Item item)
		{
			string key = (string)m_itemIDToKey[item.getItemID().ToString()];
			return EmbeddedWindowHolder.Find(key) != null;
		}
	}
}
