using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Eco;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.ObjectMapper.EcoGui
{
	/// <summary>
	/// The wrap-database wizard: 1 settings, 2 the database's tables, 3 the classes made from
	/// them, 4 a report. Finish turns the checked classes into the OR mapping (Mapping) of the
	/// package PackageName.
	/// </summary>
	public partial class WrapDbWizardForm : Form
	{
		/// <summary>
		/// When set, errors of the wizard's steps are thrown instead of being passed over.
		/// </summary>
		public static bool m_Debug = false;

		private const int PageCount = 4;

		private ISite m_Site;
		private Assembly m_SpaceAssembly;
		private WizardSettings m_Settings = new WizardSettings();
		private IDomainMap m_DomainMap;
		private Eco.Persistence.ORMapping.ORMappingDefinition m_Mapping;
		private int m_Page;

		private Label labelTitle;
		private Panel[] pages;
		private TextBox textName;
		private TextBox textConnectionString;
		private ComboBox comboDatabase;
		private ComboBox comboProvider;
		private CheckBox checkAdaptNames;
		private TreeView treeTables;
		private TreeView treeClasses;
		private TextBox textReport;
		private Button buttonBack;
		private Button buttonNext;
		private Button buttonFinish;
		private Button buttonCancel;

		public WrapDbWizardForm(ISite site)
		{
			m_Site = site;
			InitializeComponent();
			// This must run after InitializeComponent, since it shows the page panels and sets the
			// buttons made there.
			ShowPage(0);
		}

		/// <summary>
		/// The OR mapping made by Finish; null before.
		/// </summary>
		public Eco.Persistence.ORMapping.ORMappingDefinition Mapping
		{
			get { return m_Mapping; }
		}

		public string PackageName
		{
			get { return textName.Text; }
		}

		/// <summary>
		/// The domain (tables and classes) the wizard has built so far.
		/// </summary>
		public IDomainMap DomainMap
		{
			get { return m_DomainMap; }
		}

		/// <summary>
		/// The wizard keeps this object itself, not a copy, so ReadTables later writes the form's
		/// values back into the caller's settings.
		/// </summary>
		public void SetSettings(WizardSettings settings)
		{
			m_Settings = settings;
			textName.Text = settings.Name;
			textConnectionString.Text = settings.ConnectionString;
			// The combos are DropDownList, so a database or provider name that is not one of the
			// items selects nothing.
			comboDatabase.Text = settings.Database;
			comboProvider.Text = settings.Provider;
		}

		/// <summary>
		/// The assembly of the space being mapped; kept for the wizard's owner.
		/// </summary>
		public void SetSpaceAssembly(Assembly assembly)
		{
			m_SpaceAssembly = assembly;
		}

		private void InitializeComponent()
		{
			Text = "Wrap Database";
			ClientSize = new Size(560, 420);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;

			labelTitle = new Label();
			labelTitle.Location = new Point(12, 9);
			labelTitle.Size = new Size(536, 20);
			labelTitle.Font = new Font(Font, FontStyle.Bold);
			Controls.Add(labelTitle);

			pages = new Panel[PageCount];
			for (int i = 0; i < PageCount; i++)
			{
				pages[i] = new Panel();
				pages[i].Location = new Point(12, 34);
				pages[i].Size = new Size(536, 336);
				pages[i].Visible = false;
				Controls.Add(pages[i]);
			}

			textName = AddField(pages[0], "Name:", 0);
			textConnectionString = AddField(pages[0], "Connection string:", 1);
			// The databases the wizard's service (Db2EcoService.GetSourceToTables) reads.
			comboDatabase = AddCombo(pages[0], "Database:", 2, new string[] { "MSSqlServer", "MSAccess", "Oracle", "InterBase", "DB2", "Sybase" });
			comboProvider = AddCombo(pages[0], "Provider:", 3, Enum.GetNames(typeof(ProviderTypeEnum)));
			checkAdaptNames = new CheckBox();
			checkAdaptNames.Text = "Adapt names";
			checkAdaptNames.Checked = true;
			checkAdaptNames.Location = new Point(130, 4 * 30 + 4);
			checkAdaptNames.Size = new Size(200, 22);
			pages[0].Controls.Add(checkAdaptNames);

			treeTables = new TreeView();
			treeTables.CheckBoxes = true;
			treeTables.Dock = DockStyle.Fill;
			pages[1].Controls.Add(treeTables);

			treeClasses = new TreeView();
			treeClasses.CheckBoxes = true;
			treeClasses.Dock = DockStyle.Fill;
			pages[2].Controls.Add(treeClasses);

			textReport = new TextBox();
			textReport.Multiline = true;
			textReport.ReadOnly = true;
			textReport.ScrollBars = ScrollBars.Both;
			textReport.Dock = DockStyle.Fill;
			pages[3].Controls.Add(textReport);

			buttonBack = AddButton("< Back", 212);
			buttonNext = AddButton("Next >", 296);
			buttonFinish = AddButton("Finish", 380);
			buttonCancel = AddButton("Cancel", 464);
			buttonCancel.DialogResult = DialogResult.Cancel;
			CancelButton = buttonCancel;
			buttonBack.Click += new EventHandler(buttonBack_Click);
			buttonNext.Click += new EventHandler(buttonNext_Click);
			buttonFinish.Click += new EventHandler(buttonFinish_Click);
		}

		/// <summary>
		/// Rows are 30 pixels apart. Row 2's box sits at y 64 and its label at 67, 3 pixels lower,
		/// so the caption lines up with the box's text.
		/// </summary>
		private TextBox AddField(Panel page, string caption, int row)
		{
			AddLabel(page, caption, row);
			TextBox box = new TextBox();
			box.Location = new Point(130, row * 30 + 4);
			box.Size = new Size(400, 22);
			page.Controls.Add(box);
			return box;
		}

		private ComboBox AddCombo(Panel page, string caption, int row, string[] items)
		{
			AddLabel(page, caption, row);
			ComboBox box = new ComboBox();
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.Items.AddRange(items);
			box.Location = new Point(130, row * 30 + 4);
			box.Size = new Size(200, 22);
			page.Controls.Add(box);
			return box;
		}

		private void AddLabel(Panel page, string caption, int row)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(0, row * 30 + 7);
			label.Size = new Size(125, 20);
			page.Controls.Add(label);
		}

		private Button AddButton(string caption, int left)
		{
			Button button = new Button();
			button.Text = caption;
			button.Location = new Point(left, 382);
			button.Size = new Size(78, 26);
			Controls.Add(button);
			return button;
		}

		private void ShowPage(int page)
		{
			// Next is enabled on pages 0 to 2 and Finish only on page 3. This keeps every step
			// between pages running through buttonNext_Click.
			m_Page = page;
			for (int i = 0; i < PageCount; i++)
			{
				pages[i].Visible = i == page;
			}
			// The title takes the page number counted from 1.
			labelTitle.Text = EcoGuiStringRes.sWrapWizardPage(page + 1);
			buttonBack.Enabled = page > 0;
			buttonNext.Enabled = page < PageCount - 1;
			buttonFinish.Enabled = page == PageCount - 1;
		}

		private void buttonBack_Click(object sender, EventArgs e)
		{
			if (m_Page > 0)
			{
				ShowPage(m_Page - 1);
			}
		}

		/// <summary>
		/// The step runs before ShowPage, so a step that throws leaves the wizard on the same page.
		/// The finally block restores the cursor even when m_Debug rethrows.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				switch (m_Page)
				{
					case 0:
						ReadTables();
						break;
					case 1:
						MakeClasses();
						break;
					case 2:
						// The report is built from the check states of both trees as they stand
						// when leaving page 2.
						textReport.Text = ReportServices.CreateReport(treeTables, treeClasses);
						break;
				}
				ShowPage(m_Page + 1);
			}
			catch (Exception ex)
			{
				if (m_Debug)
				{
					throw;
				}
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Step 1 to 2: a new domain with the settings' source map, filled with the database's
		/// tables.
		/// </summary>
		private void ReadTables()
		{
			// The form's values are copied into the settings first, so ApplySettings sees what the
			// user entered. Each pass through here makes a new domain, which drops any classes
			// made before.
			m_Settings.Name = textName.Text;
			m_Settings.ConnectionString = textConnectionString.Text;
			m_Settings.Database = comboDatabase.Text;
			m_Settings.Provider = comboProvider.Text;
			m_DomainMap = new BraraNia.NPersist.Framework.Mapping.DomainMap();
			m_DomainMap.Name = m_Settings.Name;
			SettingsService.ApplySettings(m_DomainMap, m_Settings);
			ExtractionServices.ExtractDatabaseSchema(m_DomainMap);
			treeTables.Nodes.Clear();
			TreeServices.FillTablesTree(m_DomainMap, treeTables);
			CheckAll(treeTables.Nodes);
			TreeServices.RefreshTree(treeTables);
		}

		/// <summary>
		/// Step 2 to 3: classes for the tables; tables left unchecked get no class.
		/// </summary>
		private void MakeClasses()
		{
			// Only the second level is read: the table nodes under each source node. Each of these
			// must be a MapNode, or the cast throws.
			ArrayList skipped = new ArrayList();
			foreach (TreeNode sourceNode in treeTables.Nodes)
			{
				foreach (MapNode tableNode in sourceNode.Nodes)
				{
					if (!tableNode.Checked)
					{
						skipped.Add(tableNode.MapObject.Name);
					}
				}
			}
			// Clearing first means going Back and then Next rebuilds the classes instead of adding
			// them a second time.
			m_DomainMap.ClassMaps.Clear();
			TransformationServices.GenerateClassModel(m_DomainMap, checkAdaptNames.Checked, skipped);
			treeClasses.Nodes.Clear();
			TreeServices.FillClassesTree(m_DomainMap, treeClasses, treeTables);
			CheckAll(treeClasses.Nodes);
			TreeServices.RefreshTree(treeClasses, treeTables);
		}

		/// <summary>
		/// Finish: the checked classes become the OR mapping.
		/// </summary>
		private void buttonFinish_Click(object sender, EventArgs e)
		{
			try
			{
				// Classes are removed from m_DomainMap itself. The removal holds even if the
				// conversion below throws and the form stays open.
				foreach (TreeNode domainNode in treeClasses.Nodes)
				{
					foreach (MapNode classNode in domainNode.Nodes)
					{
						if (!classNode.Checked)
						{
							m_DomainMap.ClassMaps.Remove(classNode.MapObject);
						}
					}
				}
				Hashtable takenAssociationNames = new Hashtable();
				EcoClassList ecoClassList = new NPersistToEco().ConvertDomainModel(m_DomainMap, ref takenAssociationNames);
				m_Mapping = XmlService.EcoToXml(ecoClassList, m_DomainMap);
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				if (m_Debug)
				{
					throw;
				}
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This checks the whole tree, depth first, so every table and class starts out selected.
		/// </summary>
		private static void CheckAll(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				node.Checked = true;
				CheckAll(node.Nodes);
			}
		}
	}
}
