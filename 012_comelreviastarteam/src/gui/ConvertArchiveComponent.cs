/*
 * Builds the options panel for converting file archives and picks one of two layouts from the
 * server's features. With native Vault II support, the constructor builds only notes and a
 * keep/delete radio pair inside an inner panel, then returns early. Otherwise it builds three
 * notes, a store-deltas check box and a compression combo bound to the FILE type's
 * compression-level property. isPreVaultIIServer tells callers which getters are usable, because
 * the controls of the other layout stay null.
 */
using System;

using com.elrevia.starteam.gui;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui
{
	public class ConvertArchiveComponent : FormLayoutPanel
	{
		private System.Windows.Forms.CheckBox m_storeDeltas = null;
		private ComboPropertyEditor m_compression;
		private System.Windows.Forms.TextBox m_txt1;
		private System.Windows.Forms.TextBox m_txt2;
		private System.Windows.Forms.TextBox m_txt3;
		private System.Windows.Forms.Label m_lbl;
		private System.Windows.Forms.RadioButton m_keep = null;
		private System.Windows.Forms.RadioButton m_delete = null;
		private System.Windows.Forms.TextBox m_vaultIIText = null;
		private System.Windows.Forms.TextBox m_vaultIIText2 = null;
		private System.Windows.Forms.TextBox m_keepText = null;
		private System.Windows.Forms.TextBox m_deleteText = null;
		private FormLayoutPanel panel = null;
		/// <summary>
		/// Starts true and is cleared only when the server reports native Vault II support.
		/// </summary>
		private bool isPreVault2Server = true;
		
		public ConvertArchiveComponent(com.quavavio.starteam.Server server)
		{
			isPreVault2Server = true;
			if (server.getSupportedFeatures().hasNativeIIVault())
			{
				isPreVault2Server = false;
				InitializeComponent();
				// The two notes stack with gaps of 12; each radio sits at the left edge with its
				// note indented 24 and one below it. The identifiers match the Name values set in
				// InitializeComponent.
				panel.setConstraints("m_vaultIIText.left=form.left, m_vaultIIText.top=form.top, m_vaultIIText.right=form.right, "
					+ "m_vaultIIText2.left=form.left, m_vaultIIText2.top=m_vaultIIText.bottom+12, m_vaultIIText2.right=form.right, "
					+"m_keep.left=form.left, m_keep.top=m_vaultIIText2.bottom+12, m_keepText.left=form.left+24, m_keepText.top=m_keep.bottom+1, m_keepText.right=form.right, "
					+"m_delete.left=form.left, m_delete.top=m_keepText.bottom+6, m_deleteText.left=form.left+24, m_deleteText.top=m_delete.bottom+1, m_deleteText.right=form.right");
				TabOrder.setTabOrder("m_vaultIIText, m_vaultIIText2, m_keep, m_keepText, m_delete, m_deleteText", panel);
				this.setConstraints("panel.left=form.left, panel.top=form.top, panel.right=form.right, panel.bottom=form.bottom");
				// Returning here skips the compression and deltas controls, so m_compression and
				// m_storeDeltas remain null on this path.
				return;
			}
			
			// InitializePreVaultIIComponent
			this.InitializePreVaultIIComponent();
			
			PropertyEnums pes = server.getPropertyEnums();
			PropertyNames pns = server.getPropertyNames();
			
			com.quavavio.starteam.Type type = server.typeForName(server.getTypeNames().FILE);
			Property prop = type.propertyForName(pns.FILE_COMPRESSION_LEVEL);
			
			m_compression = new ComboPropertyEditor();
			// The choices come from the FILE type's compression-level property, and
			// FILE_COMPRESSION_LEVEL_DEFAULT is passed to the editor model.
			m_compression.setModel(new EnumPropertyEditorModel(prop, pes.FILE_COMPRESSION_LEVEL_DEFAULT));
			m_compression.Name = "m_compression";
			// The combo is added to Controls before the constraint string below refers to it by
			// name.
			Controls.Add(m_compression);
			
			// The notes stack flush under each other and the check box follows 6 below. The combo
			// starts 6 right of the label, 3 above its top, and stretches to the right edge.
			this.setConstraints("m_txt1.left=form.left,"
			+ "m_txt1.top=form.top,"
			+ "m_txt1.right=form.right,"
			+ "m_txt2.left=form.left,"
			+ "m_txt2.top=m_txt1.bottom,"
			+ "m_txt2.right=form.right,"
			+ "m_txt3.left=form.left,"
			+ "m_txt3.top=m_txt2.bottom,"
			+ "m_txt3.right=form.right," 
			+ "m_storeDeltas.left=form.left,"
			+ "m_storeDeltas.top=m_txt3.bottom+6,"
			+ "m_lbl.left=form.left,"
			+ "m_lbl.top=m_storeDeltas.bottom+6,"
			+ "m_compression.left=m_lbl.right+6,"
			+ "m_compression.top=m_lbl.top-3,"
			+ "m_compression.right=form.right");
			
			TabOrder.setTabOrder("m_txt1, m_txt2, m_txt3, m_storeDeltas, m_lbl, m_compression", this);
		}
		
		/// <summary>
		/// Reads a combo that exists only on the pre-Vault II path, so call it only while
		/// isPreVaultIIServer returns true.
		/// </summary>
		public virtual int getCompression()
		{
			return m_compression.getSelectedValue();
		}
		
		public virtual bool storeDeltas()
		{
			return m_storeDeltas.Checked;
		}
		
		public virtual string getDialogTitle()
		{
			return Res.getString(ResIDs.CONVERT_ARCHIVE_DIALOG_TITLE);
		}
		
		/// <summary>
		/// m_keep starts checked, so deleteOldArchives is false until the user picks m_delete. Both
		/// radios share the inner panel as parent, which in Windows Forms makes them mutually
		/// exclusive.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_keep = new System.Windows.Forms.RadioButton();
			this.m_delete = new System.Windows.Forms.RadioButton();
			this.m_vaultIIText = ButtonFactory.createTextBoxNote(this);
			this.m_vaultIIText2 = ButtonFactory.createTextBoxNote(this);
			this.m_keepText = ButtonFactory.createTextBoxNote(this);
			this.m_deleteText = ButtonFactory.createTextBoxNote(this);
			this.panel = new FormLayoutPanel();
			this.SuspendLayout();
			this.panel.SuspendLayout();

			// 
			// m_keep
			// 
			this.m_keep.Name = "m_keep";
			this.m_keep.Text = Res.getActionInfo(ResIDs.KEEP_OLD_ARCHIVES_RADIO).getText();
			this.m_keep.TabIndex = 0;
			this.m_keep.Checked = true;
			// 
			// m_delete
			// 
			this.m_delete.Name = "m_delete";
			this.m_delete.Text = Res.getActionInfo(ResIDs.DELETE_OLD_ARCHIVES_RADIO).getText();
			this.m_delete.TabIndex = 1;
			// 
			// m_vaultIIText
			// 
			this.m_vaultIIText.Name = "m_vaultIIText";
			this.m_vaultIIText.Text = Res.getString(ResIDs.VAULT_II_ARCHIVE_MSG);
			this.m_vaultIIText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_vaultIIText.ReadOnly = true;
			this.m_vaultIIText.Multiline = true;
			this.m_vaultIIText.Size = new System.Drawing.Size(330, 36);
			// 
			// m_vaultIIText2
			// 
			this.m_vaultIIText2.Name = "m_vaultIIText2";
			this.m_vaultIIText2.Text = Res.getString(ResIDs.VAULT_II_LONG_ARCHIVE_MSG);
			this.m_vaultIIText2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_vaultIIText2.ReadOnly = true;
			this.m_vaultIIText2.Multiline = true;
			this.m_vaultIIText2.Size = new System.Drawing.Size(330, 36);
			// 
			// m_keepText
			// 
			this.m_keepText.Name = "m_keepText";
			this.m_keepText.Text = Res.getString(ResIDs.KEEP_OLD_ARCHIVES_MSG);
			this.m_keepText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_keepText.ReadOnly = true;
			this.m_keepText.Multiline = true;
			this.m_keepText.Size = new System.Drawing.Size(300, 20);
			// 
			// m_deleteText
			// 
			this.m_deleteText.Name = "m_deleteText";
			this.m_deleteText.Text = Res.getString(ResIDs.DELETE_OLD_ARCHIVES_MSG);
			this.m_deleteText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_deleteText.ReadOnly = true;
			this.m_deleteText.Multiline = true;
			this.m_deleteText.Size = new System.Drawing.Size(300, 60);
			//
			// panel
			//
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(350, 275);
			this.panel.Controls.Add(this.m_vaultIIText);
			this.panel.Controls.Add(this.m_vaultIIText2);
			this.panel.Controls.Add(this.m_keep);
			this.panel.Controls.Add(this.m_delete);
			this.panel.Controls.Add(this.m_keepText);
			this.panel.Controls.Add(this.m_deleteText);
			this.Controls.Add(this.panel);
			this.Name = "ConvertArchiveComponent";
			this.Size = new System.Drawing.Size(350, 275);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Builds every pre-Vault II control except the compression combo, which the constructor
		/// adds afterwards.
		/// </summary>
		private void InitializePreVaultIIComponent()
		{
			this.m_storeDeltas = new System.Windows.Forms.CheckBox();
			this.m_txt1 = ButtonFactory.createTextBoxNote(this);
			this.m_txt2 = ButtonFactory.createTextBoxNote(this);
			this.m_txt3 = ButtonFactory.createTextBoxNote(this);
			this.m_lbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			
			// 
			// m_storeDeltas
			// 
			this.m_storeDeltas.Name = "m_storeDeltas";
			this.m_storeDeltas.Text = Res.getActionInfo(ResIDs.COVERT_ARCHIVE_STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION).getText();
			// 
			// m_txt1
			//
			this.m_txt1.Name = "m_txt1";
			this.m_txt1.Text = Res.getString(ResIDs.CONVERT_ARCHIVE_STORAGE_PARAMS_NOTE);
			this.m_txt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txt1.ReadOnly = true;
			this.m_txt1.Multiline = true;
			this.m_txt1.Size = new System.Drawing.Size(268, 40);
			// 
			// m_txt2
			// 
			this.m_txt2.Name = "m_txt2";
			this.m_txt2.Text = Res.getString(ResIDs.ARCHIVE_CONVERSION_IRREVERSIBLE_NOTE);
			this.m_txt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txt2.ReadOnly = true;
			this.m_txt2.Multiline = true;
			this.m_txt2.Size = new System.Drawing.Size(268, 40);
			// 
			// m_txt3
			// 
			this.m_txt3.Name = "m_txt3";
			this.m_txt3.Text = Res.getString(ResIDs.ARCHIVE_CONVERSION_LONG_OPERATION_NOTE);
			this.m_txt3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txt3.ReadOnly = true;
			this.m_txt3.Multiline = true;
			this.m_txt3.Size = new System.Drawing.Size(268, 40);
			// 
			// m_lbl
			// 
			this.m_lbl.Name = "m_lbl";
			this.m_lbl.Text = Res.getActionInfo(ResIDs.CONVERT_ARCHIVE_COMPRESSION_LABEL_ACTION).getText();
			this.m_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// main
			//
			this.Controls.Add(this.m_storeDeltas);
			this.Controls.Add(this.m_txt1);
			this.Controls.Add(this.m_txt2);
			this.Controls.Add(this.m_txt3);
			this.Controls.Add(this.m_lbl);
			this.Name = "ConvertArchiveComponent";
			this.Size = new System.Drawing.Size(300, 190);
			this.ResumeLayout(false);
		}
		
		public virtual bool isPreVaultIIServer()
		{
			return isPreVault2Server;
		}
		
		public virtual bool deleteOldArchives() 
		{
			// m_delete exists only on the Vault II path, so on older servers this returns false
			// instead of reading a null control.
			return m_delete != null && m_delete.Checked;
		}
	}
}
