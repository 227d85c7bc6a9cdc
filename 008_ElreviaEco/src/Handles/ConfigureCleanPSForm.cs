using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Eco.Globalization;

namespace Eco.Handles
{
	/// <summary>
	/// Lets the user pick the tables to drop before a schema is created anew. Every table of the
	/// database is listed; the model's tables and the persistence layer's own tables are checked at
	/// the start, the others (tables the model does not know) are not.
	/// </summary>
	internal sealed class ConfigureCleanPSForm : Form
	{
		private readonly IServiceProvider m_ServiceProvider;
		private readonly CheckedListBox m_Tables = new CheckedListBox();
		private readonly Button m_Ok = new Button();
		private readonly Button m_Cancel = new Button();
		private readonly Button m_CheckAll = new Button();
		private readonly Button m_CheckNone = new Button();
		private readonly Label m_Info = new Label();

		public ConfigureCleanPSForm(IServiceProvider serviceProvider)
		{
			m_ServiceProvider = serviceProvider;
			Text = ResManager.GetString(this, "sConfigureCleanPSCaption");
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 400);

			m_Info.Text = ResManager.GetString(this, "sConfigureCleanPSInfo");
			m_Info.SetBounds(8, 8, 404, 32);
			m_Info.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			m_Tables.CheckOnClick = true;
			m_Tables.SetBounds(8, 44, 404, 308);
			m_Tables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			m_CheckAll.Text = ResManager.GetString(this, "sCheckAll");
			m_CheckAll.SetBounds(8, 364, 90, 26);
			m_CheckAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			m_CheckAll.Click += new EventHandler(CheckAllClick);

			m_CheckNone.Text = ResManager.GetString(this, "sCheckNone");
			m_CheckNone.SetBounds(104, 364, 90, 26);
			m_CheckNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			m_CheckNone.Click += new EventHandler(CheckNoneClick);

			m_Ok.Text = ResManager.GetString(this, "sOK");
			m_Ok.DialogResult = DialogResult.OK;
			m_Ok.SetBounds(236, 364, 84, 26);
			m_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			m_Cancel.Text = ResManager.GetString(this, "sCancel");
			m_Cancel.DialogResult = DialogResult.Cancel;
			m_Cancel.SetBounds(328, 364, 84, 26);
			m_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			AcceptButton = m_Ok;
			CancelButton = m_Cancel;
			Controls.AddRange(new Control[] { m_Info, m_Tables, m_CheckAll, m_CheckNone, m_Ok, m_Cancel });
		}

		/// <summary>
		/// Lists allTables; a table is checked when knownTables or SQLTables holds it (case-insensitive).
		/// </summary>
		public void AddTableInfo(StringCollection allTables, StringCollection knownTables, StringCollection SQLTables)
		{
			StringCollection preChecked = new StringCollection();
			foreach (string table in knownTables)
				preChecked.Add(table.ToUpper());
			foreach (string table in SQLTables)
				preChecked.Add(table.ToUpper());
			m_Tables.BeginUpdate();
			try
			{
				foreach (string table in allTables)
					m_Tables.Items.Add(table, preChecked.Contains(table.ToUpper()));
			}
			finally
			{
				m_Tables.EndUpdate();
			}
		}

		/// <summary>The checked tables, upper-cased like DefaultCleanPsConfig gives them.</summary>
		public StringCollection TablesToDelete()
		{
			StringCollection result = new StringCollection();
			foreach (object item in m_Tables.CheckedItems)
				result.Add(item.ToString().ToUpper());
			return result;
		}

		private void SetAllChecked(bool value)
		{
			for (int i = 0; i < m_Tables.Items.Count; i++)
				m_Tables.SetItemChecked(i, value);
		}

		private void CheckAllClick(object sender, EventArgs e)
		{
			SetAllChecked(true);
		}

		private void CheckNoneClick(object sender, EventArgs e)
		{
			SetAllChecked(false);
		}
	}
}
