/*
 * Binds a button to an item property holding a path and acts on that path when clicked. The type
 * string given at construction picks the action: RUN starts the path as a process, FILE opens a
 * file dialog, and any other type opens a folder dialog. The init call caches the property value
 * as both initial and current value and hooks the click handler. A dialog choice or a scripted
 * updateControlValue replaces the cached value, and doUpdateOfValue writes it back to the item
 * unless the type is RUN.
 */
using System;
using System.Windows.Forms;

using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This convenience class is tuned to enable the <c>Button</c>
	/// to participate in the script controlled user interface elements.
	/// </summary>
	public class CustomButtonControl : CustomControl
	{
		public static string FILE = "FILE";
		public static string FOLDER = "FOLDER";
		public static string RUN = "RUN";
		
		private bool m_hasChanged = false;
		private Object m_initialValue = null;
		private Object m_currentValue = null;
		private Item m_currentItem = null;
		private string m_type = FILE;
		
		/// <summary>
		/// Constructor.
		/// </summary>		
		public CustomButtonControl(string type): base()
		{
			m_type = type;
			this.setControl(new Button());
		}

		public override void updateControlValue(Item it, System.Object val)
		{			
			if (isPropertyControl())
				m_currentValue = val;
		}

		public override void setControlValue(Item it, bool init)
		{
			m_currentItem = it;

			if (this.isPropertyControl())
			{
				// The click handler is attached only on the init call and only when the item's
				// type has the named property.
				Property pTmp = it.getType().propertyForName(((CustomControl)this).m_propertyName);
				if (pTmp != null)
				{
					Object val = it.get(pTmp.getName());
					if (init)
					{
						m_currentValue = val;
						m_initialValue = val;
						((Button)this.getControl()).Click += new EventHandler(this.button_Click);					
					}
					else
					{
						m_currentValue = val;
					}
				}
			}
		}

		// doUpdateOfValue:
		// if updating the value in the cache (type == RUN),
		//    don't store it in the Item.
		public override bool doUpdateOfValue(Item it, bool doChange)
		{
			try
			{
				// Returns true when the cached value differs from the one recorded at init, even
				// if doChange is false; the item is written only when doChange is true. RUN
				// buttons report no change, and any exception, such as a null cached value, yields
				// false.
				if (!(m_type.Equals(RUN)))
				{
					if (!(m_currentValue.Equals(m_initialValue)))
					{
						if (doChange)
						{
							Property pTmp = it.getType().propertyForName(m_propertyName);
							if (pTmp != null)
							{
								it.put(pTmp.getName(), m_currentValue);
							}
						}
						return true;
					}
				}
			}
			catch (System.Exception)
			{
				// Do nothing
			}
	
			return false;
		}
			
		public override void setCaptionAtt(System.String val)
		{
			((Button)this.getControl()).Text = val;
		}

		public override void setAccessKeyAtt(System.Object o)
		{
		}

		public virtual void button_Click(Object sender, EventArgs ea)
		{		
			if (m_currentItem != null)
			{
				try
				{
					Property pTmp = m_currentItem.getType().propertyForName(m_propertyName);
					Object startupVal = null;
					String pathname = null;
		
					// First use the cached value (which could be set by scripting).
					if ((m_currentValue != null) && (m_currentValue is String))
						pathname = ((String)m_currentValue);
					// If there is not cached value, use the existing contents of the Item.
					else if (pTmp != null)
					{
						startupVal = m_currentItem.get(pTmp.getName());
						if ((startupVal != null) && (startupVal is String))
							pathname = ((String)startupVal);
					}
					
					// Without a string path from either the cache or the item, the click does
					// nothing.
					if (pathname != null)
					{
						if (m_type.Equals(RUN))
						{
							// Execute the file.
							System.Diagnostics.Process aProc = new System.Diagnostics.Process();
							aProc.StartInfo.FileName = pathname;
							aProc.StartInfo.CreateNoWindow = true;
							aProc.Start();
						}
						else if (m_type.Equals(FILE))
						{
							OpenFileDialog aFileDlg = new OpenFileDialog();
							if (System.IO.File.Exists(pathname))
							{
								aFileDlg.InitialDirectory = pathname;
							}
							aFileDlg.Title = Res.getString(ResIDs.FILE_CHOOSER_SELECT_TEXT);
							aFileDlg.CheckPathExists = true;
							aFileDlg.Multiselect = false;
							
							// A confirmed choice counts only if it differs from the cached value.
							// The listener receives the property looked up above, which may be
							// null.
							if ((aFileDlg.ShowDialog(this.getControl()).Equals(DialogResult.OK)) && (!aFileDlg.FileName.Equals(m_currentValue)))
							{
								m_currentValue = aFileDlg.FileName;
								m_hasChanged = true;
								if(m_workflowListener != null) 
									m_workflowListener.propertyChanged(pTmp, m_currentValue);
							}
							aFileDlg.Dispose() ;
						}
						else
						{
							// Reached for FOLDER and for any other type that is neither RUN nor
							// FILE.
							FolderBrowserDialog aFolderDlg = new FolderBrowserDialog();
							if ((aFolderDlg.ShowDialog(this.getControl()).Equals(DialogResult.OK)) && (!aFolderDlg.SelectedPath.Equals(m_currentValue)))
							{
								m_currentValue = aFolderDlg.SelectedPath;
								m_hasChanged = true;
								if(m_workflowListener != null) 
									m_workflowListener.propertyChanged(pTmp, m_currentValue);
							}
							aFolderDlg.Dispose() ;
						}
					}
				}
				catch (System.Exception e) 
				{
					// Failures in property lookup, the dialogs or process start are reported at
					// ERROR level, with the button as the parent control.
					ErrorHandlerImpl handler = new ErrorHandlerImpl(this.getControl());
					handler.handleError(null, null, e, null, null, 0, 0, ErrorHandler.ERROR);
				}
			}
		}
	} // class CustomButtonControl
}
