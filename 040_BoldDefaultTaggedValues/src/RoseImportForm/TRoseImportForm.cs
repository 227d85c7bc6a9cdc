/*
 * Imports a Rose .mdl model into a fresh ECO model-layer space, then merges its datatypes and
 * top-level packages into a longer-lived target space. Each import option lives in a form control
 * and is exposed through a typed property; ImportModel copies those values onto a new
 * TEcoRoseLink, runs it, and post-processes the result with TUnBoldify. The package checklist is
 * filled from the chosen file, and the checked entries travel as comma text. Editing either
 * multiplicity box re-validates both boxes and turns Import on or off.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RoseImportForm.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Eco.Handles;
using Eco.ModelLayer;
using EcoRoseLink;
using ObjectTreeSync;
using UnBoldify;
using Eco.ObjectRepresentation;

namespace RoseImportForm
{
	[TUnitName("RoseImportForm")]
	public class TRoseImportForm : Form
	{
		/// <summary>
		/// Replaced with a new link on every import and every package refresh, so it holds
		/// whichever link ran last.
		/// </summary>
		internal TEcoRoseLink fRoseLink;
		/// <summary>
		/// Target space that outlives single imports; supplied through EcoSpace or created on the
		/// first Import click.
		/// </summary>
		internal EcoModelLayerSpace fEcoSpace;
		/// <summary>
		/// Type dictionary for the per-import space built in btnImport_Click; set through
		/// Dictionary.
		/// </summary>
		internal TypeDictionary fDictionary;
		private Container Components;
		private Button btnImport;
		private ListBox lbLog;
		private Button Button3;
		private TextBox tbFileName;
		private Button Button4;
		private OpenFileDialog OpenFileDialog1;
		private ProgressBar ProgressBar1;
		private Label lblAdditionalTools;
		private TextBox tbAdditionalTools;
		private CheckBox cbIncludeSubPackages;
		private Label Label1;
		private CheckBox cbMakeClassesPersistent;
		private CheckBox cbIgnoreBrokenAssocs;
		private CheckBox cbIgnoreUseCaseAssocs;
		private Button btnCancel;
		private Label lblFileName;
		private Label lblStatus;
		private PictureBox PictureBox1;
		private TextBox tbPluralSuffix;
		private Label Label2;
		private TextBox tbDefaultMultiplicity;
		private TextBox tbDefaultMultiplicityForNonNavigable;
		private Label Label3;
		private Label Label4;
		private CheckBox cbImportDoc;
		private CheckBox cbAllowUnicode;
		private CheckedListBox lbLogicalPackages;
		private Button btnRefreshPackages;
		private Label Label5;
		private TextBox tbClassNamePrefix;
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TRoseImportForm));
			this.btnImport = new Button();
			this.lbLog = new ListBox();
			this.Button3 = new Button();
			this.tbFileName = new TextBox();
			this.Button4 = new Button();
			this.OpenFileDialog1 = new OpenFileDialog();
			this.ProgressBar1 = new ProgressBar();
			this.lblAdditionalTools = new Label();
			this.tbAdditionalTools = new TextBox();
			this.cbIncludeSubPackages = new CheckBox();
			this.Label1 = new Label();
			this.cbMakeClassesPersistent = new CheckBox();
			this.cbIgnoreBrokenAssocs = new CheckBox();
			this.cbIgnoreUseCaseAssocs = new CheckBox();
			this.btnCancel = new Button();
			this.lblFileName = new Label();
			this.lblStatus = new Label();
			this.PictureBox1 = new PictureBox();
			this.tbPluralSuffix = new TextBox();
			this.Label2 = new Label();
			this.tbDefaultMultiplicity = new TextBox();
			this.tbDefaultMultiplicityForNonNavigable = new TextBox();
			this.Label3 = new Label();
			this.Label4 = new Label();
			this.cbImportDoc = new CheckBox();
			this.cbAllowUnicode = new CheckBox();
			this.lbLogicalPackages = new CheckedListBox();
			this.btnRefreshPackages = new Button();
			this.Label5 = new Label();
			this.tbClassNamePrefix = new TextBox();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnImport.Location = new System.Drawing.Point(537, 225);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(55, 23);
			this.btnImport.TabIndex = 0;
			this.btnImport.Text = "Import";
			this.btnImport.UseCompatibleTextRendering = true;
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new EventHandler(this.btnImport_Click);
			// 
			// lbLog
			// 
			this.lbLog.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
			| AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.lbLog.FormattingEnabled = true;
			this.lbLog.HorizontalScrollbar = true;
			this.lbLog.Location = new System.Drawing.Point(102, 351);
			this.lbLog.Name = "lbLog";
			this.lbLog.Size = new System.Drawing.Size(490, 95);
			this.lbLog.TabIndex = 1;
			// 
			// Button3
			// 
			this.Button3.Location = new System.Drawing.Point(12, 351);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(75, 23);
			this.Button3.TabIndex = 3;
			this.Button3.Text = "ClearLog";
			this.Button3.UseCompatibleTextRendering = true;
			this.Button3.UseVisualStyleBackColor = true;
			this.Button3.Click += new EventHandler(this.Button3_Click);
			// 
			// tbFileName
			// 
			this.tbFileName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.tbFileName.Location = new System.Drawing.Point(102, 6);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.Size = new System.Drawing.Size(461, 20);
			this.tbFileName.TabIndex = 4;
			this.tbFileName.Text = @"D:\dev\Example\ExampleModel\ExampleModel\Example\ExampleTotalModel.mdl";
			// 
			// Button4
			// 
			this.Button4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.Button4.Location = new System.Drawing.Point(569, 4);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(23, 23);
			this.Button4.TabIndex = 5;
			this.Button4.Text = "...";
			this.Button4.UseCompatibleTextRendering = true;
			this.Button4.UseVisualStyleBackColor = true;
			this.Button4.Click += new EventHandler(this.Button4_Click);
			// 
			// OpenFileDialog1
			// 
			this.OpenFileDialog1.DefaultExt = "*.mdl";
			this.OpenFileDialog1.FileName = "OpenFileDialog1";
			// 
			// ProgressBar1
			// 
			this.ProgressBar1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.ProgressBar1.Location = new System.Drawing.Point(102, 305);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new System.Drawing.Size(490, 23);
			this.ProgressBar1.TabIndex = 6;
			// 
			// lblAdditionalTools
			// 
			this.lblAdditionalTools.AutoSize = true;
			this.lblAdditionalTools.Location = new System.Drawing.Point(2, 33);
			this.lblAdditionalTools.Name = "lblAdditionalTools";
			this.lblAdditionalTools.Size = new System.Drawing.Size(85, 17);
			this.lblAdditionalTools.TabIndex = 8;
			this.lblAdditionalTools.Text = "Additional Tools";
			this.lblAdditionalTools.UseCompatibleTextRendering = true;
			//
			// tbAdditionalTools
			//
			this.tbAdditionalTools.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right));
			this.tbAdditionalTools.Location = new System.Drawing.Point(102, 33);
			this.tbAdditionalTools.Multiline = true;
			this.tbAdditionalTools.Name = "tbAdditionalTools";
			this.tbAdditionalTools.Size = new System.Drawing.Size(146, 102);
			this.tbAdditionalTools.TabIndex = 9;
			// 
			// cbIncludeSubPackages
			// 
			this.cbIncludeSubPackages.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbIncludeSubPackages.AutoSize = true;
			this.cbIncludeSubPackages.Location = new System.Drawing.Point(263, 34);
			this.cbIncludeSubPackages.Name = "cbIncludeSubPackages";
			this.cbIncludeSubPackages.Size = new System.Drawing.Size(131, 18);
			this.cbIncludeSubPackages.TabIndex = 10;
			this.cbIncludeSubPackages.Text = "Include Subpackages";
			this.cbIncludeSubPackages.UseCompatibleTextRendering = true;
			this.cbIncludeSubPackages.UseVisualStyleBackColor = true;
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(2, 141);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(90, 17);
			this.Label1.TabIndex = 11;
			this.Label1.Text = "LogicalPackages";
			this.Label1.UseCompatibleTextRendering = true;
			// 
			// cbMakeClassesPersistent
			// 
			this.cbMakeClassesPersistent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbMakeClassesPersistent.AutoSize = true;
			this.cbMakeClassesPersistent.Location = new System.Drawing.Point(263, 58);
			this.cbMakeClassesPersistent.Name = "cbMakeClassesPersistent";
			this.cbMakeClassesPersistent.Size = new System.Drawing.Size(148, 18);
			this.cbMakeClassesPersistent.TabIndex = 13;
			this.cbMakeClassesPersistent.Text = "Make Classes Persistent";
			this.cbMakeClassesPersistent.UseCompatibleTextRendering = true;
			this.cbMakeClassesPersistent.UseVisualStyleBackColor = true;
			// 
			// cbIgnoreBrokenAssocs
			// 
			this.cbIgnoreBrokenAssocs.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbIgnoreBrokenAssocs.AutoSize = true;
			this.cbIgnoreBrokenAssocs.Location = new System.Drawing.Point(263, 82);
			this.cbIgnoreBrokenAssocs.Name = "cbIgnoreBrokenAssocs";
			this.cbIgnoreBrokenAssocs.Size = new System.Drawing.Size(161, 18);
			this.cbIgnoreBrokenAssocs.TabIndex = 14;
			this.cbIgnoreBrokenAssocs.Text = "Ignore Broken Associations";
			this.cbIgnoreBrokenAssocs.UseCompatibleTextRendering = true;
			this.cbIgnoreBrokenAssocs.UseVisualStyleBackColor = true;
			// 
			// cbIgnoreUseCaseAssocs
			// 
			this.cbIgnoreUseCaseAssocs.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbIgnoreUseCaseAssocs.AutoSize = true;
			this.cbIgnoreUseCaseAssocs.Location = new System.Drawing.Point(263, 106);
			this.cbIgnoreUseCaseAssocs.Name = "cbIgnoreUseCaseAssocs";
			this.cbIgnoreUseCaseAssocs.Size = new System.Drawing.Size(166, 18);
			this.cbIgnoreUseCaseAssocs.TabIndex = 15;
			this.cbIgnoreUseCaseAssocs.Text = "IgnoreUseCaseAssociations";
			this.cbIgnoreUseCaseAssocs.UseCompatibleTextRendering = true;
			this.cbIgnoreUseCaseAssocs.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(537, 199);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(55, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseCompatibleTextRendering = true;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click1);
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(2, 9);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(51, 17);
			this.lblFileName.TabIndex = 17;
			this.lblFileName.Text = "Filename";
			this.lblFileName.UseCompatibleTextRendering = true;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(102, 331);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(42, 17);
			this.lblStatus.TabIndex = 18;
			this.lblStatus.Text = "Status: ";
			this.lblStatus.UseCompatibleTextRendering = true;
			// 
			// PictureBox1
			// 
			this.PictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.PictureBox1.Image = ((Image)(resources.GetObject("PictureBox1.Image")));
			this.PictureBox1.InitialImage = ((Image)(resources.GetObject("PictureBox1.InitialImage")));
			this.PictureBox1.Location = new System.Drawing.Point(450, 34);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(142, 134);
			this.PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PictureBox1.TabIndex = 19;
			this.PictureBox1.TabStop = false;
			// 
			// tbPluralSuffix
			// 
			this.tbPluralSuffix.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.tbPluralSuffix.Location = new System.Drawing.Point(386, 174);
			this.tbPluralSuffix.Name = "tbPluralSuffix";
			this.tbPluralSuffix.Size = new System.Drawing.Size(43, 20);
			this.tbPluralSuffix.TabIndex = 21;
			// 
			// Label2
			// 
			this.Label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(263, 177);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(62, 17);
			this.Label2.TabIndex = 22;
			this.Label2.Text = "PluralSuffix";
			this.Label2.UseCompatibleTextRendering = true;
			// 
			// tbDefaultMultiplicity
			// 
			this.tbDefaultMultiplicity.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.tbDefaultMultiplicity.Location = new System.Drawing.Point(386, 227);
			this.tbDefaultMultiplicity.Name = "tbDefaultMultiplicity";
			this.tbDefaultMultiplicity.Size = new System.Drawing.Size(43, 20);
			this.tbDefaultMultiplicity.TabIndex = 23;
			this.tbDefaultMultiplicity.TextChanged += new EventHandler(this.tbDefaultMultiplicity_TextChanged);
			// 
			// tbDefaultMultiplicityForNonNavigable
			// 
			this.tbDefaultMultiplicityForNonNavigable.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.tbDefaultMultiplicityForNonNavigable.Location = new System.Drawing.Point(386, 253);
			this.tbDefaultMultiplicityForNonNavigable.Name = "tbDefaultMultiplicityForNonNavigable";
			this.tbDefaultMultiplicityForNonNavigable.Size = new System.Drawing.Size(43, 20);
			this.tbDefaultMultiplicityForNonNavigable.TabIndex = 24;
			this.tbDefaultMultiplicityForNonNavigable.TextChanged += new EventHandler(this.tbDefaultMultiplicity_TextChanged);
			// 
			// Label3
			// 
			this.Label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(263, 230);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(93, 17);
			this.Label3.TabIndex = 25;
			this.Label3.Text = "DefaultMultiplicity";
			this.Label3.UseCompatibleTextRendering = true;
			// 
			// Label4
			// 
			this.Label4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(263, 258);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(115, 17);
			this.Label4.TabIndex = 26;
			this.Label4.Text = "DefNonNavigableMult";
			this.Label4.UseCompatibleTextRendering = true;
			// 
			// cbImportDoc
			// 
			this.cbImportDoc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbImportDoc.AutoSize = true;
			this.cbImportDoc.Location = new System.Drawing.Point(263, 130);
			this.cbImportDoc.Name = "cbImportDoc";
			this.cbImportDoc.Size = new System.Drawing.Size(77, 18);
			this.cbImportDoc.TabIndex = 27;
			this.cbImportDoc.Text = "Import doc";
			this.cbImportDoc.UseCompatibleTextRendering = true;
			this.cbImportDoc.UseVisualStyleBackColor = true;
			// 
			// cbAllowUnicode
			// 
			this.cbAllowUnicode.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cbAllowUnicode.AutoSize = true;
			this.cbAllowUnicode.Location = new System.Drawing.Point(263, 150);
			this.cbAllowUnicode.Name = "cbAllowUnicode";
			this.cbAllowUnicode.Size = new System.Drawing.Size(145, 18);
			this.cbAllowUnicode.TabIndex = 28;
			this.cbAllowUnicode.Text = "Allow unicode identifiers";
			this.cbAllowUnicode.UseCompatibleTextRendering = true;
			this.cbAllowUnicode.UseVisualStyleBackColor = true;
			// 
			// lbLogicalPackages
			// 
			this.lbLogicalPackages.FormattingEnabled = true;
			this.lbLogicalPackages.HorizontalScrollbar = true;
			this.lbLogicalPackages.Location = new System.Drawing.Point(102, 141);
			this.lbLogicalPackages.Name = "lbLogicalPackages";
			this.lbLogicalPackages.Size = new System.Drawing.Size(146, 154);
			this.lbLogicalPackages.TabIndex = 29;
			this.lbLogicalPackages.UseCompatibleTextRendering = true;
			//
			// btnRefreshPackages
			// 
			this.btnRefreshPackages.Location = new System.Drawing.Point(12, 177);
			this.btnRefreshPackages.Name = "btnRefreshPackages";
			this.btnRefreshPackages.Size = new System.Drawing.Size(58, 24);
			this.btnRefreshPackages.TabIndex = 30;
			this.btnRefreshPackages.Text = "Refresh";
			this.btnRefreshPackages.UseCompatibleTextRendering = true;
			this.btnRefreshPackages.UseVisualStyleBackColor = true;
			this.btnRefreshPackages.Click += new EventHandler(this.btnRefreshPackages_Click);
			// 
			// Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(263, 204);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(92, 17);
			this.Label5.TabIndex = 31;
			this.Label5.Text = "ClassNamePrefix";
			this.Label5.UseCompatibleTextRendering = true;
			// 
			// tbClassNamePrefix
			// 
			this.tbClassNamePrefix.Location = new System.Drawing.Point(386, 199);
			this.tbClassNamePrefix.Name = "tbClassNamePrefix";
			this.tbClassNamePrefix.Size = new System.Drawing.Size(43, 20);
			this.tbClassNamePrefix.TabIndex = 32;
			// 
			// TRoseImportForm
			// 
			this.ClientSize = new System.Drawing.Size(604, 464);
			this.Controls.Add(this.tbClassNamePrefix);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.btnRefreshPackages);
			this.Controls.Add(this.lbLogicalPackages);
			this.Controls.Add(this.cbAllowUnicode);
			this.Controls.Add(this.cbImportDoc);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.tbDefaultMultiplicityForNonNavigable);
			this.Controls.Add(this.tbDefaultMultiplicity);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.tbPluralSuffix);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.cbIgnoreUseCaseAssocs);
			this.Controls.Add(this.cbIgnoreBrokenAssocs);
			this.Controls.Add(this.cbMakeClassesPersistent);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cbIncludeSubPackages);
			this.Controls.Add(this.tbAdditionalTools);
			this.Controls.Add(this.lblAdditionalTools);
			this.Controls.Add(this.ProgressBar1);
			this.Controls.Add(this.Button4);
			this.Controls.Add(this.tbFileName);
			this.Controls.Add(this.Button3);
			this.Controls.Add(this.lbLog);
			this.Controls.Add(this.btnImport);
			this.Name = "TRoseImportForm";
			this.Text = "RationalRose model importer";
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Swaps Import for Cancel at the same position, imports into a new space, then syncs into
		/// fEcoSpace.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			if (fEcoSpace == null)
			{
				// A space created here uses its own new TypeDictionary rather than Dictionary.
				fEcoSpace = new EcoModelLayerSpace(new TypeDictionary(), null);
				fEcoSpace.Active = true;
			}
			btnImport.Visible = false;
			btnCancel.Visible = true;
			btnCancel.Enabled = true;
			btnCancel.Top = btnImport.Top;
			try
			{
				try
				{
					Eco.Windows.Forms.WinFormDequeuer.Active = true;

					// Importing into a new space each time means the target changes only through
					// the two SyncTrees calls below.
					EcoModelLayerSpace mlSpace = new EcoModelLayerSpace(Dictionary, null);
					mlSpace.Active = true;
					ImportModel(tbFileName.Text, mlSpace);
					// Cancel is turned off once the Rose import finishes, so the sync steps below
					// cannot be cancelled from the button.
					btnCancel.Enabled = false;

					TObjectTreeSync ots = new TObjectTreeSync();
					IObjectList dts = (IObjectList)
						mlSpace.Ocl.Evaluate("Datatype.allInstances");
					IObjectList dtstries = (IObjectList)
						fEcoSpace.Ocl.Evaluate("Datatype.allInstances");

					ots.SyncTrees(dts, dtstries, mlSpace, fEcoSpace);

					// Root packages are those with an empty Package_ end, so the sync walks each
					// top-level package tree once; datatypes are synced before them.
					dts = (IObjectList)
						mlSpace.Ocl.Evaluate(
						"Package.allInstances->select(p|p.Package_->isEmpty)");
					dtstries = (IObjectList)
						fEcoSpace.Ocl.Evaluate(
						"Package.allInstances->select(p|p.Package_->isEmpty)");
					ots.SyncTrees(dts, dtstries, mlSpace, fEcoSpace);
				}
				finally
				{
					// Restores the buttons on success, abort or error; btnCancel.Enabled keeps
					// whatever value it last had.
					btnImport.Visible = true;
					btnCancel.Visible = false;
				}
			}
			catch (AbortException)
			{
				// AbortException comes from the Cancel handler and lands here when that click is
				// handled while the import is still running on this call stack.
				MessageBox.Show("Import Aborted");
			}
			catch (Exception ex)
			{
				// Any other failure is shown to the user and not rethrown.
				Exception Ex = ex;
				MessageBox.Show(Ex.Message, "Error in model import",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			lbLog.Items.Clear();
		}
		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Replaces the designer's "*.mdl" default extension, and the dialog opens on the
			// current file name.
			OpenFileDialog1.DefaultExt = "mdl";
			OpenFileDialog1.Filter = "Rose models (*.mdl)|*.mdl|All files (*.*)|*.*";
			OpenFileDialog1.FileName = tbFileName.Text;
			if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
				tbFileName.Text = OpenFileDialog1.FileName;
		}
		private void btnCancel_Click1(object sender, System.EventArgs e)
		{
			// Cancelling works by throwing out of the click handler, not by setting a flag.
			throw new AbortException("Aborted by user");
		}
		private void tbDefaultMultiplicity_TextChanged(object sender, System.EventArgs e)
		{
			// Import is enabled first, and each check can only disable it, so it stays enabled
			// only when both boxes pass.
			btnImport.Enabled = true;
			CheckMultiplicity(this, tbDefaultMultiplicity);
			CheckMultiplicity(this, tbDefaultMultiplicityForNonNavigable);
		}
		private void btnRefreshPackages_Click(object sender, System.EventArgs e)
		{
			RefreshPackageList();
		}
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && Components != null)
				Components.Dispose();
			base.Dispose(Disposing);
		}
		/// <summary>
		/// Options are read from the controls at call time; LogicalPackages and AdditionalTools are
		/// passed as comma text, and the log list and progress bar are handed over so the link
		/// reports into this form.
		/// </summary>
		internal void ImportModel(string FileName, EcoModelLayerSpace es)
		{
			fRoseLink = new TEcoRoseLink();
			fRoseLink.FileName = FileName;

			fRoseLink.IgnoreBrokenAssociations = IgnoreBrokenAssociations;
			fRoseLink.IgnoreUseCaseAssociations = IgnoreUseCaseAssociations;
			fRoseLink.LogicalPackages.CommaText = LogicalPackages;
			fRoseLink.AdditionalTools.CommaText = AdditionalTools;
			fRoseLink.IncludeSubPackages = IncludeSubPackages;
			fRoseLink.PluralSuffix = PluralSuffix;
			fRoseLink.ClassNamePrefix = ClassNamePrefix;
			fRoseLink.DefaultMultiplicity = DefaultMultiplicity;
			fRoseLink.DefaultMultiplicityForNonNavigable = DefaultMultiplicityForNonNavigable;
			fRoseLink.ImportDoc = ImportDoc;
			fRoseLink.AllowUnicodeNames = AllowUnicode;
			fRoseLink.LogList = lbLog;
			fRoseLink.ProgressBar = ProgressBar1;
			fRoseLink.AddTaggedValueImporter(new BoldTaggedValueImporter.TBoldTaggedValueImporter());
			// Cancel is enabled just before the long-running call so the user can abort it.
			btnCancel.Enabled = true;
			fRoseLink.ImportModel(es);
			lblStatus.Text = "Done: Import took " + fRoseLink.TotalTime.ToString();

			// TUnBoldify post-processes the same space the import just filled.
			TUnBoldify u = new TUnBoldify();
			u.AdjustEmbedFlag = true;
			u.ProcessModel(es);
		}
		internal void RefreshPackageList()
		{
			// The checked names are captured before the list is cleared so the refresh can restore
			// them; with an empty FileName the list stays empty.
			string packagesToCheck = LogicalPackages;
			lbLogicalPackages.Items.Clear();
			if (FileName != "")
			{
				fRoseLink = new TEcoRoseLink();
				fRoseLink.FileName = FileName;
				foreach (string s in fRoseLink.PackageNames())
					lbLogicalPackages.Items.Add(s);
				CheckLogicalPackages(packagesToCheck);
			}
		}
		/// <summary>
		/// Checks each name in the list and appends any name the file lacks, already checked, so a
		/// saved selection is kept. Example: items [A,B] with input "B,C" checks B and adds C at
		/// index 2, checked.
		/// </summary>
		internal void CheckLogicalPackages(string PackagesToCheck)
		{
			TStringList tsl = new TStringList();
			tsl.CommaText = PackagesToCheck;
			foreach (string s in tsl)
			{
				int i = lbLogicalPackages.Items.IndexOf(s);
				if (i == -1)
				{
					lbLogicalPackages.Items.Add(s);
					lbLogicalPackages.SetItemChecked(lbLogicalPackages.Items.Count - 1, true);
				}
				else
					lbLogicalPackages.SetItemChecked(i, true);
			}
		}

		public TRoseImportForm()
		{
			InitializeComponent();
			// Trace output from the import is routed into the log list.
			Trace.Listeners.Add(new SupportStuff.listener(lbLog));
		}
		[Browsable(false)]
		public string FileName
		{
			get
			{
				string result;
				result = tbFileName.Text;
				return result;
			}
			[param: In]
			set
			{
				// Setting the file name reloads the package list from the new file.
				setFileName(value);
			}
		}
		public void setFileName([In] string Value)
		{
			tbFileName.Text = Value;
			RefreshPackageList();
		}
		[Browsable(false)]
		public bool MakeClassesPersistent
		{
			get
			{
				bool result;
				result = cbMakeClassesPersistent.Checked;
				return result;
			}
			[param: In]
			set
			{
				cbMakeClassesPersistent.Checked = value;
			}
		}
		[Browsable(false)]
		public string AdditionalTools
		{
			get
			{
				string result;
				// The box holds the tools as plain text; the helpers convert between that text and
				// comma text.
				result = Units.RoseImportForm.TextToCommaText(tbAdditionalTools.Text);
				return result;
			}
			[param: In]
			set
			{
				tbAdditionalTools.Text = Units.RoseImportForm.CommaTextToText(value);
			}
		}
		[Browsable(false)]
		public bool IgnoreBrokenAssociations
		{
			get
			{
				bool result;
				result = cbIgnoreBrokenAssocs.Checked;
				return result;
			}
			[param: In]
			set
			{
				cbIgnoreBrokenAssocs.Checked = value;
			}
		}
		[Browsable(false)]
		public bool IgnoreUseCaseAssociations
		{
			get
			{
				bool result;
				result = cbIgnoreUseCaseAssocs.Checked;
				return result;
			}
			[param: In]
			set
			{
				cbIgnoreUseCaseAssocs.Checked = value;
			}
		}
		[Browsable(false)]
		public bool IncludeSubPackages
		{
			get
			{
				bool result;
				result = cbIncludeSubPackages.Checked;
				return result;
			}
			[param: In]
			set
			{
				// The setter checks or clears the box to match its value.
				cbIncludeSubPackages.Checked = value;
			}
		}
		[Browsable(false)]
		public string LogicalPackages
		{
			// Gathers the checked items in list order, so unchecked packages never reach the
			// import.
			get
			{
				string result;
				TStringList tsl = new TStringList();
				int pp = 0;
				// Last index, not the count, because the loop bound is inclusive.
				int count = lbLogicalPackages.Items.Count - 1;
				{
					var _to = count;
					for (int stind = pp; stind <= _to; stind++)
						if (lbLogicalPackages.GetItemChecked(stind))
							tsl.Add(lbLogicalPackages.Items[stind].ToString());
				}
				result = tsl.CommaText;
				return result;
			}
			[param: In]
			set
			{
				// Reloads the names from the file before checking, so values not found in the file
				// are appended.
				RefreshPackageList();
				CheckLogicalPackages(value);
			}
		}
		[Browsable(false)]
		public string PluralSuffix
		{
			get
			{
				string result;
				result = tbPluralSuffix.Text;
				return result;
			}
			[param: In]
			set
			{
				tbPluralSuffix.Text = value;
			}
		}
		[Browsable(false)]
		public string ClassNamePrefix
		{
			get
			{
				string result;
				result = tbClassNamePrefix.Text;
				return result;
			}
			[param: In]
			set
			{
				tbClassNamePrefix.Text = value;
			}
		}
		[Browsable(false)]
		public string DefaultMultiplicity
		{
			get
			{
				string result;
				result = tbDefaultMultiplicity.Text;
				return result;
			}
			[param: In]
			set
			{
				tbDefaultMultiplicity.Text = value;
			}
		}
		[Browsable(false)]
		public string DefaultMultiplicityForNonNavigable
		{
			get
			{
				string result;
				result = tbDefaultMultiplicityForNonNavigable.Text;
				return result;
			}
			[param: In]
			set
			{
				tbDefaultMultiplicityForNonNavigable.Text = value;
			}
		}
		[Browsable(false)]
		public bool ImportDoc
		{
			get
			{
				bool result;
				result = cbImportDoc.Checked;
				return result;
			}
			[param: In]
			set
			{
				cbImportDoc.Checked = value;
			}
		}
		[Browsable(false)]
		public bool AllowUnicode
		{
			get
			{
				bool result;
				result = cbAllowUnicode.Checked;
				return result;
			}
			[param: In]
			set
			{
				cbAllowUnicode.Checked = value;
			}
		}
		[Browsable(false)]
		public EcoModelLayerSpace EcoSpace
		{
			get
			{
				EcoModelLayerSpace result;
				result = fEcoSpace;
				return result;
			}
			set
			{
				fEcoSpace = value;
			}
		}
		[Browsable(false)]
		public TypeDictionary Dictionary
		{
			get
			{
				TypeDictionary result;
				result = fDictionary;
				return result;
			}
			set
			{
				fDictionary = value;
			}
		}
		/// <summary>
		/// Runs Units.RoseImportForm's class constructor before this form type is first used.
		/// </summary>
		static TRoseImportForm() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RoseImportForm).TypeHandle); }

		/// <summary>
		/// Parses the text as a multiplicity, then marks the box red and disables Import when it is
		/// empty, has a negative lower bound, or has upper &lt; lower. Example: "3..1" fails
		/// because 1 &lt; 3. A passing box turns white but Import is not re-enabled here.
		/// </summary>
		private static void CheckMultiplicity([In] TRoseImportForm Self, TextBox tb)
		{
			Eco.UmlRt.IMultiplicity m = Eco.UmlRt.Impl.MultiplicityImpl.GetMultiplicity(tb.Text);
			if ((tb.Text == "") || (tb.Text == null)
					|| (m.Lower < 0) || (m.Upper < m.Lower))
			{
				Self.btnImport.Enabled = false;
				tb.BackColor = Color.Red;
			}
			else
			{
				tb.BackColor = Color.White;
			}
		}
	}
}
