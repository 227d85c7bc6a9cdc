/*
 * Builds the tabbed dialog for editing a topic item and lays it out. InitializeComponent creates
 * the topic, options, custom, attachments and comment tabs, registers each control in m_customList
 * and binds it to the item through m_itemModel. layoutTabs then positions those controls by giving
 * each container its own layout engine a constraint string of edge rules. layoutTabs reads the
 * controls that InitializeComponent creates, so it relies on that method having run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Used for displaying an 'Edit a Topic' Dialog Box
    /// </summary>
    public partial class TopicItemEditor : AbstractItemEditor
    {
        /// <summary>
        ///  Constructor
        /// </summary>
        public TopicItemEditor()
        {
            // One layout engine per container, in this order: topic tab, recipients box, options
            // box, options tab, attachments tab, custom tab and comment tab.
            topicEngine = new FormLayoutEngine();
            recipientsEngine = new FormLayoutEngine();
            optionsGroupEngine = new FormLayoutEngine();
            optionsEngine = new FormLayoutEngine();
            attachmentsEngine = new FormLayoutEngine();
            customEngine = new FormLayoutEngine();
            commentEngine = new FormLayoutEngine();
            this.Name = "TopicItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }
		/* Layout the dialog box */
		public override void layoutTabs()
		{
			// The returned string is used as a control name in the constraints below. Text boxes
			// are placed after the wider of the two labels, so the "by" boxes and the "on" boxes
			// each share one left edge.
			String value = UIUtils.largestLength(new Control[] { createdByLabel, modifiedByLabel });
			String value2 = UIUtils.largestLength(new Control[] { createdOnLabel, modifiedOnLabel });
			topicEngine.SetEnabled(topicTab, true);
			// Rules have the form "control.edge=other.edge+offset", and "form.40%" is a point
			// along the form's width. The topic tab has three columns that start at the left edge,
			// at 40% and at 80%. Each column's text box ends 12 pixels before the next column's
			// label. The content box fills the remaining space down to 6 pixels above the bottom.
			topicEngine.setConstraints("titleLabel.left=form.left+6, titleLabel.top=form.top+6, titleTextBox.left=titleLabel.right+6, titleTextBox.top=titleLabel.top, titleTextBox.right=form.right-6, createdByLabel.left=titleLabel.left, createdByLabel.top=titleTextBox.bottom+6, createdByTextBox.left=" + value + ".right+6, createdByTextBox.top=createdByLabel.top, " + "createdOnLabel.left=form.40%, createdOnLabel.top=createdByLabel.top, " + "createdOnTextBox.left=" + value2 + ".right+6, createdOnTextBox.top=createdOnLabel.top, " + "attachmentsLabel.left=form.80%, attachmentsLabel.top=createdByLabel.top, " + "attachmentsTextBox.left=attachmentsLabel.right+6, attachmentsTextBox.top=attachmentsLabel.top, " + "attachmentsTextBox.right=form.right-6, createdOnTextBox.right=attachmentsLabel.left-12, " + "createdByTextBox.right=createdOnLabel.left-12, " + "modifiedByLabel.left=createdByLabel.left, modifiedByLabel.top=createdByTextBox.bottom+6, " + "modifiedByTextBox.left=createdByTextBox.left, modifiedByTextBox.top=modifiedByLabel.top, " + "modifiedByTextBox.right=createdByTextBox.right, " + "modifiedOnLabel.left=createdOnLabel.left, modifiedOnLabel.top=modifiedByLabel.top, " + "modifiedOnTextBox.left=createdOnTextBox.left, modifiedOnTextBox.top=modifiedOnLabel.top, " + "modifiedOnTextBox.right=createdOnTextBox.right, " + "contentLabel.left=modifiedByLabel.left, contentLabel.top=modifiedByTextBox.bottom+6, " + "contentTextBox.left=contentLabel.left, contentTextBox.top=contentLabel.bottom+1, " + "contentTextBox.right=form.right-6, contentTextBox.bottom=form.bottom-6");

			// Sets keyboard focus order within the topic tab in the listed sequence.
			TabOrder.setTabOrder("titleLabel, titleTextBox, createdByLabel, createdByTextBox, createdOnLabel, createdOnTextBox, attachmentsLabel, attachmentsTextBox, modifiedByLabel, modifiedByTextBox, modifiedOnLabel, modifiedOnTextBox, contentLabel, contentTextBox", topicTab);

			recipientsEngine.SetEnabled(recipientsGroupBox, true);
			// The list starts 24 pixels down, below the group box caption, and fills the rest of
			// the box.
			recipientsEngine.setConstraints("recipientsUserList.left=form.left+6, recipientsUserList.top=form.top+24, recipientsUserList.bottom=form.bottom-6, recipientsUserList.right=form.right-6");

			String value3 = UIUtils.largestLength(new Control[] { priorityLabel, statusLabel });
			optionsGroupEngine.SetEnabled(optionsGroupBox, true);
			// The status combo box takes its left edge from the priority combo box, so both line
			// up after the wider label.
			optionsGroupEngine.setConstraints("priorityLabel.left=form.left+6, priorityLabel.top=form.top+24, priorityComboBox.left=" + value3 + ".right+6, priorityComboBox.top=priorityLabel.top, " + "statusLabel.left=form.left+6, statusLabel.top=priorityComboBox.bottom+6, " + "statusComboBox.left=priorityComboBox.left, statusComboBox.top=statusLabel.top");

			TabOrder.setTabOrder("priorityLabel, priorityComboBox, statusLabel, statusComboBox", optionsGroupBox);

			optionsEngine.SetEnabled(optionsTab, true);
			// The options box is pinned to the bottom, and the recipients box fills the space
			// above it, ending 12 pixels above its top.
			optionsEngine.setConstraints("recipientsGroupBox.left=form.left+6, recipientsGroupBox.top=form.top+6, recipientsGroupBox.right=form.right-6, optionsGroupBox.left=form.left+6, optionsGroupBox.bottom=form.bottom-6, optionsGroupBox.right=form.right-6, recipientsGroupBox.bottom=optionsGroupBox.top-12");

			TabOrder.setTabOrder("recipientsGroupBox, optionsGroupBox", optionsTab);

			customEngine.SetEnabled(customTab, true);
			// The property table fills the custom tab with a 6-pixel margin on every side.
			customEngine.setConstraints("customTable.left=form.left+6, customTable.right=form.right-6, customTable.top=form.top+6, customTable.bottom=form.bottom-6");

			attachmentsEngine.SetEnabled(attachmentsTab, true);
			attachmentsEngine.setConstraints("attachmentsControl.left=form.left+6, attachmentsControl.right=form.right-6, attachmentsControl.top=form.top+6, attachmentsControl.bottom=form.bottom-6");

			commentEngine.SetEnabled(commentTab, true);
			commentEngine.setConstraints("commentControl.left=form.left+6, commentControl.right=form.right-6, commentControl.top=form.top+6, commentControl.bottom=form.bottom-6");

			// This outermost engine makes the tab control cover the whole dialog with no margin.
			engine.SetEnabled(this, true);
			engine.setConstraints("tabs.left=form.left, tabs.top=form.top, tabs.bottom=form.bottom, tabs.right=form.right");
		}
        /// <summary>
        /// Initializes the dialog box
        /// </summary>
		public override void InitializeComponent()
		{
			PropertyNames propertyNames = m_itemModel.getItem().getServer().getPropertyNames();
			PropertyEnums propertyEnums = m_itemModel.getItem().getServer().getPropertyEnums();
			tabs = new TabControl();
			topicTab = new TabPage();
			optionsTab = new TabPage();
			customTab = new TabPage();
			attachmentsTab = new TabPage();
			commentTab = new TabPage();
			recipientsGroupBox = new GroupBox();
			optionsGroupBox = new GroupBox();
			tabs.SuspendLayout();
			topicTab.SuspendLayout();
			optionsTab.SuspendLayout();
			customTab.SuspendLayout();
			attachmentsTab.SuspendLayout();
			commentTab.SuspendLayout();
			recipientsGroupBox.SuspendLayout();
			optionsGroupBox.SuspendLayout();
			SuspendLayout();

			tabs.Controls.AddRange(new System.Windows.Forms.Control[] { topicTab, optionsTab, customTab, attachmentsTab, commentTab });
			tabs.Name = "tabs";
			tabs.SelectedIndex = 0;
			tabs.TabIndex = 0;

			CustomControl customControl = new CustomLabelControl();
			ActionInfo actionInfo = Res.getActionInfo(ResIDs.TOPIC_TITLE_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			titleLabel = customControl.getControl();
			titleLabel.Location = new Point(0, 0);
			titleLabel.Name = "titleLabel";
			titleLabel.Size = new Size(80, 16);
			titleLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.TOPIC_TITLE);
			titleTextBox = customControl.getControl();
			titleTextBox.Location = new Point(0, 0);
			titleTextBox.Name = "titleTextBox";
			titleTextBox.TabIndex = 0;
			titleTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_CREATED_BY_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			createdByLabel = customControl.getControl();
			createdByLabel.Location = new Point(0, 0);
			createdByLabel.Name = "createdByLabel";
			createdByLabel.Size = new Size(80, 16);
			createdByLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.CREATED_USER_ID);
			createdByTextBox = customControl.getControl();
			createdByTextBox.Location = new Point(0, 0);
			createdByTextBox.Name = "createdByTextBox";
			createdByTextBox.TabIndex = 1;
			((TextBox)createdByTextBox).ReadOnly = true;
			createdByTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_CREATED_ON_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			createdOnLabel = customControl.getControl();
			createdOnLabel.Location = new Point(0, 0);
			createdOnLabel.Name = "createdOnLabel";
			createdOnLabel.Size = new Size(80, 16);
			createdOnLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.CREATED_TIME);
			createdOnTextBox = customControl.getControl();
			createdOnTextBox.Location = new Point(0, 0);
			createdOnTextBox.Name = "createdOnTextBox";
			createdOnTextBox.TabIndex = 2;
			((TextBox)createdOnTextBox).ReadOnly = true;
			createdOnTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_ATTACHMENTS_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			attachmentsLabel = customControl.getControl();
			attachmentsLabel.Location = new Point(0, 0);
			attachmentsLabel.Name = "attachmentsLabel";
			attachmentsLabel.Size = new Size(80, 16);
			attachmentsLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.ATTACHMENT_COUNT);
			attachmentsTextBox = customControl.getControl();
			attachmentsTextBox.Location = new Point(0, 0);
			attachmentsTextBox.Name = "attachmentsTextBox";
			attachmentsTextBox.TabIndex = 3;
			((TextBox)attachmentsTextBox).ReadOnly = true;
			attachmentsTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_MODIFIED_BY_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			modifiedByLabel = customControl.getControl();
			modifiedByLabel.Location = new Point(0, 0);
			modifiedByLabel.Name = "modifiedByLabel";
			modifiedByLabel.Size = new Size(80, 16);
			modifiedByLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.MODIFIED_USER_ID);
			modifiedByTextBox = customControl.getControl();
			modifiedByTextBox.Location = new Point(0, 0);
			modifiedByTextBox.Name = "modifiedByTextBox";
			modifiedByTextBox.TabIndex = 4;
			((TextBox)modifiedByTextBox).ReadOnly = true;
			modifiedByTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_MODIFIED_ON_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			modifiedOnLabel = customControl.getControl();
			modifiedOnLabel.Location = new Point(0, 0);
			modifiedOnLabel.Name = "modifiedOnLabel";
			modifiedOnLabel.Size = new Size(80, 16);
			modifiedOnLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(false);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.MODIFIED_TIME);
			modifiedOnTextBox = customControl.getControl();
			modifiedOnTextBox.Location = new Point(0, 0);
			modifiedOnTextBox.Name = "modifiedOnTextBox";
			modifiedOnTextBox.TabIndex = 5;
			((TextBox)modifiedOnTextBox).ReadOnly = true;
			modifiedOnTextBox.Size = new Size(80, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_CONTENT_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			contentLabel = customControl.getControl();
			contentLabel.Location = new Point(0, 0);
			contentLabel.Name = "contentLabel";
			contentLabel.Size = new Size(80, 16);
			contentLabel.Text = actionInfo.getText();

			customControl = new CustomTextControl(true);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.TOPIC_DESCRIPTION);
			contentTextBox = customControl.getControl();
			contentTextBox.Location = new Point(0, 0);
			contentTextBox.Name = "contentTextBox";
			contentTextBox.TabIndex = 6;
			contentTextBox.Size = new Size(300, 150);

			topicTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   titleLabel, titleTextBox,
																			   createdByLabel, createdByTextBox,
																			   createdOnLabel, createdOnTextBox,
																			   attachmentsLabel, attachmentsTextBox,
																			   modifiedByLabel, modifiedByTextBox,
																			   modifiedOnLabel, modifiedOnTextBox,
																			   contentLabel, contentTextBox
																			   });
			topicTab.Location = new Point(4, 22);
			topicTab.Name = "topicTab";
			topicTab.Size = new Size(656, 374);
			topicTab.TabIndex = 1;
			topicTab.Text = Res.getString(ResIDs.TOPIC_TAB_NAME);

			customControl = new CustomUserListControl(m_itemModel.getItem());
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.RECIPIENT_IDS);
			((CustomUserListControl)customControl).setLengthPropertyAtt(propertyNames.RECIPIENT_COUNT);
			recipientsUserList = customControl.getControl();
			recipientsUserList.Location = new Point(0, 0);
			recipientsUserList.Name = "recipientsUserList";
			recipientsUserList.TabIndex = 0;
			recipientsUserList.Size = new Size(200, 150);

			recipientsGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] { recipientsUserList });
			recipientsGroupBox.Location = new Point(40, 40);
			recipientsGroupBox.Name = "recipientsGroupBox";
			recipientsGroupBox.Size = new Size(200, 75);
			recipientsGroupBox.Text = Res.getString(ResIDs.RECIPIENTS_TITLE_BORDER);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_OPTIONS_PRIORITY_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			priorityLabel = customControl.getControl();
			priorityLabel.Location = new Point(0, 0);
			priorityLabel.Name = "priorityLabel";
			priorityLabel.Size = new Size(80, 16);
			priorityLabel.Text = actionInfo.getText();

			Property name = m_itemModel.getItem().getType().propertyForName(propertyNames.TOPIC_PRIORITY);
			customControl = new CustomComboBoxControl(m_itemModel.getItem(), name, "No");
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.TOPIC_PRIORITY);
			priorityComboBox = customControl.getControl();
			priorityComboBox.Location = new Point(0, 0);
			priorityComboBox.Name = "priorityComboBox";
			priorityComboBox.TabIndex = 1;
			priorityComboBox.Size = new Size(150, 16);

			customControl = new CustomLabelControl();
			actionInfo = Res.getActionInfo(ResIDs.TOPIC_OPTIONS_STATUS_LABEL_ACTION);
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			statusLabel = customControl.getControl();
			statusLabel.Location = new Point(0, 0);
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(80, 16);
			statusLabel.Text = actionInfo.getText();

			name = m_itemModel.getItem().getType().propertyForName(propertyNames.TOPIC_STATUS);
			customControl = new CustomComboBoxControl(m_itemModel.getItem(), name, "No");
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customControl.setPropertyAtt(propertyNames.TOPIC_STATUS);
			statusComboBox = customControl.getControl();
			statusComboBox.Location = new Point(0, 0);
			statusComboBox.Name = "statusComboBox";
			statusComboBox.TabIndex = 1;
			statusComboBox.Size = new Size(150, 16);

			optionsGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] { priorityLabel, priorityComboBox, statusLabel, statusComboBox });
			optionsGroupBox.Location = new Point(40, 40);
			optionsGroupBox.Name = "optionsGroupBox";
			optionsGroupBox.Size = new Size(200, 75);
			optionsGroupBox.Text = Res.getString(ResIDs.OPTIONS_TITLE_BORDER);

			optionsTab.Controls.AddRange(new System.Windows.Forms.Control[] { recipientsGroupBox, optionsGroupBox });
			optionsTab.Location = new Point(4, 22);
			optionsTab.Name = "optionsTab";
			optionsTab.Size = new Size(656, 374);
			optionsTab.TabIndex = 0;
			optionsTab.Text = Res.getString(ResIDs.OPTIONS_TAB_NAME);

			customControl = new CustomPropertyListControl(m_itemModel.getItem());
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			customTable = customControl.getControl();
			customTable.Location = new Point(0, 0);
			customTable.Name = "customTable";
			customTable.TabIndex = 0;
			customTable.Size = new Size(200, 150);

			customTab.Controls.AddRange(new System.Windows.Forms.Control[] { customTable });
			customTab.Location = new Point(4, 22);
			customTab.Name = "customTab";
			customTab.Size = new Size(656, 374);
			customTab.TabIndex = 3;
			customTab.Text = Res.getString(ResIDs.CUSTOM_TAB_NAME);

			customControl = new CustomAttachmentsControl(m_itemModel.getItem());
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			attachmentsControl = customControl.getControl();
			attachmentsControl.Location = new Point(0, 0);
			attachmentsControl.Name = "attachmentsControl";
			attachmentsControl.TabIndex = 0;
			attachmentsControl.Size = new Size(200, 150);

			attachmentsTab.Controls.AddRange(new System.Windows.Forms.Control[] { attachmentsControl });
			attachmentsTab.Location = new Point(4, 22);
			attachmentsTab.Name = "attachmentsTab";
			attachmentsTab.Size = new Size(656, 374);
			attachmentsTab.TabIndex = 4;
			attachmentsTab.Text = Res.getString(ResIDs.ATTACHMENTS_TAB_NAME);

			customControl = new CustomCommentControl(m_itemModel.getItem());
			m_customList.addElement(customControl);
			m_itemModel.addItemBinding(customControl);
			commentControl = customControl.getControl();
			commentControl.Location = new Point(0, 0);
			commentControl.Name = "commentControl";
			commentControl.TabIndex = 0;
			commentControl.Size = new Size(200, 150);

			commentTab.Controls.AddRange(new System.Windows.Forms.Control[] { commentControl });
			commentTab.Location = new Point(4, 22);
			commentTab.Name = "commentTab";
			commentTab.Size = new Size(656, 374);
			commentTab.TabIndex = 5;
			commentTab.Text = Res.getString(ResIDs.COMMENT_TAB_NAME);

			Controls.AddRange(new System.Windows.Forms.Control[] { tabs });
			tabs.ResumeLayout(false);
			topicTab.ResumeLayout(false);
			optionsTab.ResumeLayout(false);
			customTab.ResumeLayout(false);
			attachmentsTab.ResumeLayout(false);
			commentTab.ResumeLayout(false);
			recipientsGroupBox.ResumeLayout(false);
			optionsGroupBox.ResumeLayout(false);
			ResumeLayout(false);
		}
    }
}
