using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
    public partial class TopicItemEditor
    {
        private TabControl tabs;
        private TabPage topicTab, optionsTab, customTab, attachmentsTab, commentTab;
        private GroupBox recipientsGroupBox, optionsGroupBox;
        private Control titleLabel, titleTextBox, createdByLabel, createdByTextBox, createdOnLabel, createdOnTextBox;
        private Control attachmentsLabel, attachmentsTextBox, modifiedByLabel, modifiedByTextBox, modifiedOnLabel, modifiedOnTextBox;
        private Control contentLabel, contentTextBox, recipientsUserList, priorityLabel, priorityComboBox, statusLabel, statusComboBox;
        private Control customTable, attachmentsControl, commentControl;
        private FormLayoutEngine topicEngine, recipientsEngine, optionsGroupEngine, optionsEngine, attachmentsEngine, customEngine, commentEngine;
    }
}
