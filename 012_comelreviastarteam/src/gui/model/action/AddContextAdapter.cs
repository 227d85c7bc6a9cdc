using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model.action
{
	using Item = com.quavavio.starteam.Item;
	using Label = com.quavavio.starteam.Label;

	/// <summary>
	/// This class adapts a Checkin Context into AddFile context; its
	/// really just a way to join those two places so code isn't repeated.
	/// </summary>
	
	public class AddContextAdapter : AddFileContext
	{
		private CheckinContext m_checkin;
		
		/// <summary>
		/// Constructor takes the checkin context from which it will
		/// adapt.
		/// </summary>
		
		public AddContextAdapter(CheckinContext checkin) : base()
		{
			m_checkin = checkin;
		}
		
		public virtual System.String getDescription()
		{
			// Returns the checkin reason, so description and reason are always the same text.
			return m_checkin.getReason();
		}
		
		public virtual System.String getReason()
		{
			return m_checkin.getReason();
		}
		
		public virtual int getLockStatus()
		{
			return m_checkin.getLockStatus();
		}
		
		public virtual bool getDeleteWorkingFiles()
		{
			return m_checkin.getDeleteWorkingFiles();
		}
		
		public virtual Label getRevisionLabel()
		{
			return m_checkin.getRevisionLabel();
		}
		
		public virtual bool getConvertEOL()
		{
			return m_checkin.getConvertEOL();
		}
		
		public virtual bool getUpdateStatus()
		{
			return m_checkin.getUpdateStatus();
		}
		
		public virtual Item getProcessItem()
		{
			return m_checkin.getProcessItem();
		}
		
		public virtual bool getLinkProcessItem()
		{
			return m_checkin.getLinkProcessItem();
		}
		
		public virtual bool getMarkProcessItemFixed()
		{
			return m_checkin.getMarkProcessItemFixed();
		}
		
		public virtual bool getMarkUnlockedFilesReadOnly()
		{
			return m_checkin.getMarkUnlockedFilesReadOnly();
		}
		
		/// <summary>
		/// Returns the name of the encoding to use when adding the file
		/// that is being transfered; if this property is 
		/// null, then we are considered to be adding a binary file.
		/// </summary>
		
		public virtual System.String getFileEncoding()
		{
			// Null means the file is added as binary.
			return m_checkin.getFileEncoding();
		}
	} // AddContextAdapter
} // com.elrevia.starteam.gui.model.action
