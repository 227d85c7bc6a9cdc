/*
 * Builds a form that shows an editable name and a multi-line description, plus read-only creator
 * and creation-time labels, with an optional caller-supplied label/value row at the bottom.
 * InitializeComponent creates and names the child controls. The constructor then hands
 * FormLayoutEngine a constraint string that refers to those controls by their Name, so it must run
 * after them. Callers fill the fields through the set methods and read them back through the get
 * methods. verifySTName warns about an empty name and rejects it.
 */
namespace com.elrevia.starteam.gui
{
	public class NamePropertiesControl : System.Windows.Forms.UserControl
	{
		private const string EMPTY = "";
		private System.Windows.Forms.TextBox m_name = null;
		private System.Windows.Forms.TextBox m_description = null;
		private System.Windows.Forms.Label  by = null;
		private System.Windows.Forms.Label  on = null;
		private System.Windows.Forms.Label nameLabel = null;
		private System.Windows.Forms.Label descLabel = null;
		private System.Windows.Forms.Label byLabel = null;
		private System.Windows.Forms.Label onLabel = null;
		/// <summary>
		/// Places the child controls from the constraint strings set in the constructor. Their
		/// designer locations are all (0,0), so this engine does the real positioning.
		/// </summary>
		private FormLayoutEngine engine = new FormLayoutEngine();

		public NamePropertiesControl()
			: this(null, null)
		{
		}

		public NamePropertiesControl(System.Windows.Forms.Control label, System.Windows.Forms.Control value)
		{
			InitializeComponent();
			engine.SetEnabled(this, true);
			// The extra row is added only when both controls are supplied. If either is null,
			// neither is added and the four-row layout is used.
			if ((label != null) && (value != null))
			{
				this.Controls.AddRange(new System.Windows.Forms.Control[]
				{
					label, value
				});
				// The constraints refer to these controls by their Name property, so the caller
				// must set it before passing them in.
				string labelName = label.Name;
				string valueName = value.Name;
				// The result is spliced in as a control name, so every value control starts 6
				// pixels right of that control's right edge. The extra label is in the list, so
				// its caption also takes part in choosing that column.
				string largest = UIUtils.largestLength(new System.Windows.Forms.Control[]
				{
					this.nameLabel,descLabel,byLabel,onLabel,label
				});
				// Rows stack 6 pixels apart. For example, descLabel.top is m_name.bottom+6, and
				// because m_description is 100 high, byLabel sits 6 pixels below the description's
				// bottom edge.
				engine.setConstraints("nameLabel.left=form.left, nameLabel.top=form.top, "
					+"m_name.top=form.top, m_name.right=form.right, descLabel.left=form.left, "
					+"descLabel.top=m_name.bottom+6, m_description.top=descLabel.top, m_description.right=form.right, "
					+"byLabel.left=form.left, byLabel.top=m_description.bottom+6, by.top=byLabel.top, "
					+"onLabel.left=form.left, onLabel.top=by.bottom+6, on.top=onLabel.top, "
					+"m_name.left="+largest+".right+6, m_description.left="+largest+".right+6, "
					+"by.left="+largest+".right+6, on.left="+largest+".right+6, "
					+labelName+".left=form.left, "+labelName+".top=on.bottom+6, "
					+valueName+".left="+largest+".right+6, "+valueName+".top=on.bottom+6");
				TabOrder.setTabOrder("nameLabel, m_name, descLabel, m_description, byLabel, by, onLabel, on, "
					+labelName+", "+valueName, this);
			}
			else
			{
				string largest = UIUtils.largestLength(new System.Windows.Forms.Control[]
				{
					this.nameLabel,descLabel,byLabel,onLabel
				});
				engine.setConstraints("nameLabel.left=form.left, nameLabel.top=form.top, "
					+"m_name.top=form.top, m_name.right=form.right, descLabel.left=form.left, "
					+"descLabel.top=m_name.bottom+6, m_description.top=descLabel.top, m_description.right=form.right, "
					+"byLabel.left=form.left, byLabel.top=m_description.bottom+6, by.top=byLabel.top, "
					+"onLabel.left=form.left, onLabel.top=by.bottom+6, on.top=onLabel.top, "
					+"m_name.left="+largest+".right+6, m_description.left="+largest+".right+6, "
					+"by.left="+largest+".right+6, on.left="+largest+".right+6");
				TabOrder.setTabOrder("nameLabel, m_name, descLabel, m_description, byLabel, by, onLabel, on", this);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		public virtual void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo nameInfo = Res.getActionInfo(ResIDs.NAME_PROPS_NAME_LABEL_ACTION);
			nameLabel.Text = nameInfo.getText();
			nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			nameLabel.Name = "nameLabel";
			nameLabel.Location = new System.Drawing.Point(0, 0);
			nameLabel.Size = new System.Drawing.Size(80, 16);
			// 
			// m_name
			// 
			this.m_name = new System.Windows.Forms.TextBox();
			m_name.Name = "m_name";
			m_name.Location = new System.Drawing.Point(0, 0);
			m_name.Size = new System.Drawing.Size(200, 16);
			// 
			// descLabel
			// 
			this.descLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo descInfo = Res.getActionInfo(ResIDs.NAME_PROPS_DESCRIPTION_LABEL_ACTION);
			descLabel.Text = descInfo.getText();
			descLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			descLabel.Name = "descLabel";
			descLabel.Location = new System.Drawing.Point(0, 0);
			descLabel.Size = new System.Drawing.Size(80, 16);
			// 
			// m_description
			// 
			this.m_description = new System.Windows.Forms.TextBox();
			m_description.Name = "m_description";
			m_description.Location = new System.Drawing.Point(0, 0);
			m_description.Size = new System.Drawing.Size(200, 100);
			m_description.Multiline = true;
			m_description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			m_description.AcceptsReturn = true;
			m_description.AcceptsTab = false;
			m_description.WordWrap = true;
			// 
			// byLabel
			// 
			this.byLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo byInfo = Res.getActionInfo(ResIDs.NAME_PROPS_CREATED_BY_LABEL_ACTION);
			byLabel.Text = byInfo.getText();
			byLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			byLabel.Name = "byLabel";
			byLabel.Location = new System.Drawing.Point(0, 0);
			byLabel.Size = new System.Drawing.Size(80, 16);
			// 
			// by
			// 
			this.by = new System.Windows.Forms.Label();
			by.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			by.Name = "by";
			by.Location = new System.Drawing.Point(0, 0);
			by.Size = new System.Drawing.Size(200, 16);
			// 
			// onLabel
			// 
			this.onLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo onInfo = Res.getActionInfo(ResIDs.NAME_PROPS_CREATED_ON_LABEL_ACTION);
			onLabel.Text = onInfo.getText();
			onLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			onLabel.Name = "onLabel";
			onLabel.Location = new System.Drawing.Point(0, 0);
			onLabel.Size = new System.Drawing.Size(80, 16);
			// 
			// on
			// 
			this.on = new System.Windows.Forms.Label();
			on.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			on.Name = "on";
			on.Location = new System.Drawing.Point(0, 0);
			on.Size = new System.Drawing.Size(200, 16);
			// 
			// NamePropertiesControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[]
			{
				this.nameLabel, this.m_name, this.descLabel,
				this.m_description, this.byLabel,
				this.by, this.onLabel, this.on
			});
			this.Name = "NamePropertiesControl";
			this.ResumeLayout(false);
			
		} //InitializeComponent

		public virtual string getSTName()
		{
			return m_name.Text;
		}

		public virtual string getSTDescription()
		{
			return m_description.Text;
		}

		public virtual void setSTName(com.quavavio.starteam.Property prop, string text)
		{
			m_name.MaxLength = prop.getMaxLength();
			m_name.Text = text;
		}

		public virtual void setSTDescription(com.quavavio.starteam.Property prop, string text)
		{
			m_description.MaxLength = prop.getMaxLength();
			m_description.Text = text;
		}

		public virtual void setCreated(string createdBy, string createdOn)
		{
			by.Text = createdBy;
			on.Text = createdOn;
		}

		public virtual bool verifySTName()
		{
			// Only a zero-length name fails, so a name made only of spaces passes.
			if (getSTName() is string)
			{
				string name = getSTName();
				if (name.Equals(EMPTY))
				{
					ErrorHandlerImpl errorHandler = new ErrorHandlerImpl(this);
					errorHandler.handleMessage(null, Res.getString(ResIDs.ENTER_PROJECT_NAME_WARNING_MSG), null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.WARNING);
					return false;
				}
			}
			return true;
		}

		public virtual void setControlsEnabled(bool enabled)
		{
			// Only the two text boxes change; the creator and date labels are left as they are.
			m_name.Enabled = enabled;
			m_description.Enabled = enabled;
		}
	}
}
