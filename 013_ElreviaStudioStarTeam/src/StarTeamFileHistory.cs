/*
 * Supplies the IDE history view with a file's StarTeam revisions. The constructor fetches the
 * history once and copies each revision's dot-notation version, modified time, author name and
 * comment into parallel arrays. It then builds a label list for each revision, so the getters are
 * plain index lookups. GetContent checks a revision out into memory, switching the server EOL
 * setting for the duration when an automatic one is configured. GetHistoryStyle marks the revision
 * taken to be on disk as active.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	public class StarTeamFileHistory : IOTAFileHistory
	{
		private com.quavavio.starteam.File m_file;
		private com.quavavio.starteam.Item[] m_history = null;

		private string[] m_versionNumbers;
		private DateTime[] m_creationDates;
		private string[] m_authors;
		private ArrayList m_labels;

		private int m_versionOnDisk = 0;
		private string[] m_comments;

		public StarTeamFileHistory(com.quavavio.starteam.File file)
		{
			m_file = file;
			m_history = file.getHistory();

			int len = m_history.Length;
			m_versionNumbers = new string[len];
			m_creationDates = new DateTime[len];
			m_authors = new string[len];
			m_comments = new string[len];

			// History runs newest first, so subtracting from the length turns the on-disk version
			// into an index; for example, 5 revisions with a last known version of 3 give index 2.
			m_versionOnDisk = len - FileMethods.GetLastKnownVersionOnDisk(m_file);
			for (int i = 0; i < len; i++)
			{
				com.quavavio.starteam.Item item = m_history[i];
				m_versionNumbers[i] = item.getDotNotation();

				com.quavavio.util.OLEDate date = item.getModifiedTime();
				m_creationDates[i] = DateTime.FromOADate(date.getDoubleValue());
				m_authors[i] = m_file.getServer().getUser(item.getModifiedBy()).getName();

				m_comments[i] = item.getComment();
			}

			FetchLabels();
		}

		public int Count
		{
			get { return m_history.Length; }
		}

		public string GetAuthor(int index)
		{
			return m_authors[index];
		}

		public string GetComment(int index)
		{
			return m_comments[index];
		}

		public System.Runtime.InteropServices.UCOMIStream GetContent(int index)
		{
			bool bChanged = false;
			com.quavavio.starteam.Folder folder = m_file.getParentFolder();
			string eol = folder.getServer().getClientContext().getEOL();
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			try
			{
				string autoEOLSetting = FileMethods.ClientAutoEOL;
				// The restore in finally runs only when the EOL was changed here, and it puts back
				// the value read on entry.
				if (autoEOLSetting != null)
				{
					bChanged = true;
					folder.getServer().getClientContext().setEOL(autoEOLSetting);
				}

				com.quavavio.starteam.File file = (com.quavavio.starteam.File)m_history[index];
				file.checkoutToStream(baos, 3, bChanged);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
				return null;
			}
			finally
			{
				if (bChanged)
					folder.getServer().getClientContext().setEOL(eol);
			}

			// Java byte arrays arrive as signed sbyte, so BlockCopy copies the raw bits into a
			// byte array of the same length for the MemoryStream.
			sbyte[] bytes = baos.toByteArray();
			byte[] bytes2 = new byte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, bytes2, 0, bytes.Length);

			return new Elrevia.Vcl.TStreamAdapter(new MemoryStream(bytes2), Elrevia.Vcl.TStreamOwnership.soOwned);
		}

		public DateTime GetDate(int index)
		{
			return m_creationDates[index];
		}

		public string GetIdent(int index)
		{
			return m_versionNumbers[index];
		}

		public TOTAHistoryStyle  GetHistoryStyle(int index)
		{
			if (index == m_versionOnDisk)
				return  TOTAHistoryStyle.hsActiveRevision;

			return  TOTAHistoryStyle.hsRemoteRevision;
		}

		public int GetLabelCount(int index)
		{
			// Each m_labels entry is the string array that FetchLabels built for the history entry
			// at the same index.
			string[] labels = (string[])(m_labels[index]);
			return labels.Length;
		}

		public string GetLabels(int index, int labelIndex)
		{
			string[] labels = (string[])(m_labels[index]);
			return labels[labelIndex];
		}

		public void FetchLabels()
		{
			// show only the labels corresponding to versions that existed when they were attached
			int count = m_history.Length;
			m_labels = new ArrayList(count);
			com.quavavio.starteam.Label[] labels = m_file.getAttachedLabels();
			for (int i = 0; i < count; i++)
			{
				// fill in an array of labels that existed when this version existed
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				for (int j = 0; j < labels.Length; j++)
				{
					com.quavavio.starteam.Label label = labels[j];
					double lt = label.getRevisionTime().getDoubleValue();
					double mt = m_history[i].getModifiedTime().getDoubleValue();
					// A label belongs to revision i when its time is at or after that revision's
					// modified time and, for every revision except the newest at index 0, before
					// the next newer one at i-1. For example, with revisions at times 10 (index 1)
					// and 20 (index 0), a label at 15 goes to index 1 and a label at 25 goes to
					// index 0.
					bool match = lt >= mt;

					// if the historic revision is not the most recent one, ensure
					// the label time is not from after the next revision
					if (match && i > 0)
					{
						double next_mt = m_history[i-1].getModifiedTime().getDoubleValue();
						match = lt < next_mt;
					}

					if (match)
						list.Add(label.getName());
				}

				string[] labelStrs = new string[list.Count];
				list.CopyTo(labelStrs);
				m_labels.Add(labelStrs);
			}
		}
	}
}
