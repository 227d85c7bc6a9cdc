using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This dialog is a top-level window with an OK and a Cancel button at the bottom.
	/// It's suitable for use as a modal dialog OR a modeless window. It listens for 
	/// when the user clicks the OK button and attempts to validate the contents
	/// of the window by calling the client's InputValidator implementation.
	/// 
	/// <h4>Adding Containment</h4>
	/// Use addCenterControl(System.Windows.Forms.Control) from your client code to
	/// set your container into the center of the window. The size of your container
	/// is used to resize the entire window, and pack() sizes the window to the
	/// preferred size computed by the layout engine.
	/// The OK and Cancel buttons are implemented by this window class and you
	/// do not need to implement them in your container.
	/// <h4>Optional Buttons Under the Center Control</h4>
	/// If the center control implements IButtonExtension and returns a control from
	/// getButtonExtension(), that control is added under the center control, next to
	/// the OK and Cancel buttons.
	/// <h4>Validation</h4>
	/// When OK is clicked, validation calls InputValidator.isValidInput().
	/// </summary>
	public class OkCancelDialog : System.Windows.Forms.Form, OkEnablerListener
	{
		private System.ComponentModel.Container components;

        public System.Windows.Forms.Button okBtn;
        public System.Windows.Forms.Button cancelBtn;

		private bool m_isOK;
		private InputValidator m_validator;
		private Control m_focusControl;
		private bool m_bFirstUpdate;


        public ErrorHandlerImpl m_handler;
		
		/// <summary> 
		/// Layout engine that positions the buttons and the center control.
		/// </summary>
        public FormLayoutEngine engine;

        private Control m_centerControl;
 
		// stores the control that is added to center control as extension
		// or null if center control has no extension
		private Control m_extension;

		/// <summary>
		/// The engine and the error handler are created before InitializeComponent; the engine is
		/// then enabled on the form with constraints for the buttons only.
		/// </summary>
		public OkCancelDialog(System.String title)
		{
			m_bFirstUpdate = true;
			engine = new FormLayoutEngine();
			m_handler = new ErrorHandlerImpl(this);
			InitializeComponent();

			SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = title;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OkCancelDialog_Paint);
			
			// set a layout engine on form to buttons w/ default constraints
			engine.SetEnabled(this, true);
			// Both buttons sit 6 pixels above the bottom edge, with Cancel 6 from the right edge
			// and OK 6 left of Cancel. addCenterControl replaces this whole string.
			engine.setConstraints("cancelBtn.right=form.right-6,cancelBtn.bottom=form.bottom-6,okBtn.right=cancelBtn.left-6,okBtn.bottom=form.bottom-6");
            TabOrder.setTabOrder("okBtn, cancelBtn", this);

			// attach the buttons to the form
			CancelButton = cancelBtn;
			// Enter clicks OK, so validation also runs for Enter, and Escape clicks Cancel.
			AcceptButton = okBtn;

			Icon = UIDefaults.getDefaultTormeLinIcon();

			UIDefaults.configureAsDialog(this);
		}
		
        public virtual System.Drawing.Size getPreferredSize()
		{
			return engine.getPreferredSize(this);
		}
		
		/// <summary>
		/// Packs the window so its client area is resized to the preferred size
		/// computed by the layout engine. This is dependent on having a layout
		/// engine on this container and each of its children otherwise we cannot
		/// do correct calculations.
		/// </summary>
		public virtual void  pack()
		{
			// The result depends on the constraints installed by addCenterControl.
			System.Drawing.Size size = engine.getPreferredSize(this);
			ClientSize = size;
		}
		
        public new System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			// Always pack before showing modal dialog
			pack();
			// Don't let dialog get smaller than the packed size
			MinimumSize = Size;
			// CenterParent needs an owner, so without one the dialog is centered on the screen.
			if (owner == null)
				StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				
			return base.ShowDialog(owner);
		}
		
        public new System.Windows.Forms.DialogResult ShowDialog()
		{
			// Always pack before showing modal dialog
			pack();
			// Don't let dialog get smaller than the packed size
			MinimumSize = Size;
			// This overload has no owner, so it always centers on the screen.
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			return base.ShowDialog();
		}
		
        public virtual InputValidator getInputValidator()
		{
			return m_validator;
		}
		
        public virtual void  setInputValidator(InputValidator value)
		{
			m_validator = value;
		}

        public virtual void addCenterControl(Control control)
		{
			// The name goes into the constraint and tab-order strings. It must be set and must
			// differ from okBtn, cancelBtn and the extension's name.
			String controlName = control.Name;
			
			// Lock out layout processing from each of our adds and subsequent size changes
			this.SuspendLayout();

			// remove old controls, if one was installed
			if (m_centerControl != null)
				this.Controls.Remove(m_centerControl);

			// Only one center control is kept; the previous one and its extension are removed
			// first.
			if (m_extension != null)
				this.Controls.Remove(m_extension);

			// now check if a new control has extension
			Control extension = null;
			if (control is com.elrevia.starteam.gui.model.IButtonExtension)
			{
				System.Object buttonExtension = ((com.elrevia.starteam.gui.model.IButtonExtension)control).getButtonExtension();
				// An extension that is null or is not a Control is ignored.
				if (buttonExtension != null && buttonExtension is Control)
					extension = (Control) buttonExtension;
			}

			// add buttons
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);

			// add new control
			this.Controls.Add(control);

			// add extension, if any.
			if (extension != null)
				this.Controls.Add(extension);

			// remember both
			m_extension = extension;
			m_centerControl = control;

			// jiggle the size of the window since the control changed size
			int height = control.ClientSize.Height;
			int width = control.ClientSize.Width;
			// The extra 30 pixels leave room for the 24 pixel button row and its 6 pixel margin. A
			// 300 by 200 control gives a 300 by 230 client area until pack recomputes it.
			this.ClientSize = new System.Drawing.Size(width, height + 30);
			this.ResumeLayout(false);
			
			// Now add layout constraints
			String constraints = "cancelBtn.right=form.right-6,cancelBtn.bottom=" + "form.bottom-6,okBtn.right=cancelBtn.left" + "-6,okBtn.bottom=form.bottom-6," + controlName + ".top=form.top+6," + controlName + ".left=form.left+6," + controlName + ".right=form.right-6," + controlName + ".bottom=cancelBtn.top-6";

			String exName;
			if (m_extension != null)
			{
				exName = m_extension.Name;
                // The extension sits at the bottom left, 6 pixels from the form edges, and reaches
                // to 6 pixels left of OK.
                constraints = constraints + "," + exName + ".left=form.left+6," + exName + ".bottom=form.bottom-6," + exName + ".right=okBtn.left-6";
			}

			// These constraints replace all earlier ones, including the defaults from the
			// constructor.
			engine.setConstraints(constraints);

			// set the tab order now that we can add our new control
			TabOrder.setTabOrder("okBtn, cancelBtn, " + controlName, this);
		}

        /// <summary>
        /// This runs the same steps as addCenterControl without suspending layout, and the
        /// extension is pinned only by its left and bottom edges.
        /// </summary>
        public virtual void  addCenterControlWithoutSuspending(Control control)
		{
			String controlName = control.Name;

			// remove old controls, if one was installed
			if (m_centerControl != null)
				this.Controls.Remove(m_centerControl);

			if (m_extension != null)
				this.Controls.Remove(m_extension);

			// now check if a new control has extension
			Control extension = null;
			if (control is com.elrevia.starteam.gui.model.IButtonExtension)
			{
				System.Object buttonExtension = ((com.elrevia.starteam.gui.model.IButtonExtension)control).getButtonExtension();
				if (buttonExtension != null && buttonExtension is Control)
					extension = (Control) buttonExtension;
			}

			// add buttons
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);

			// add new control
			this.Controls.Add(control);

			// add extension, if any.
			if (extension != null)
				this.Controls.Add(extension);

			// remember both
			m_extension = extension;
			m_centerControl = control;

			// jiggle the size of the window since the control changed size
			int height = control.ClientSize.Height;
			int width = control.ClientSize.Width;
			this.ClientSize = new System.Drawing.Size(width, height + 30);
			
			// Now add layout constraints
			String constraints = "cancelBtn.right=form.right-6,cancelBtn.bottom=" + "form.bottom-6,okBtn.right=cancelBtn.left" + "-6,okBtn.bottom=form.bottom-6," + controlName + ".top=form.top+6," + controlName + ".left=form.left+6," + controlName + ".right=form.right-6," + controlName + ".bottom=cancelBtn.top-6";

			String exName;
			if (m_extension != null)
			{
				exName = m_extension.Name;
                constraints = constraints + "," + exName + ".left=form.left+6," + exName + ".bottom=form.bottom-6";
			}

			engine.setConstraints(constraints);
			
			// set the tab order now that we can add our new control
			TabOrder.setTabOrder("okBtn, cancelBtn, " + controlName, this);
		}
						
        public virtual void  setOkInvisible(com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
            this.okBtn.Visible = false;
            // Cancel takes the given text and still leaves getIsOK() false.
            this.cancelBtn.Text = info.getText();
		}
		
        public virtual void  setOkText(com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
			this.okBtn.Text = info.getText();
		}
		
        public virtual bool isValidInput()
		{
			if (m_validator == null)
				return true;
			try
			{
				return m_validator.isValidInput();
			}
			catch (System.Exception t)
			{
				// An exception from the validator goes to the error handler and counts as invalid
				// input, so OK leaves the dialog open.
				m_handler.handleError(null, null, t, null, null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
		}
		
        public virtual void  setOKEnabled(bool enable)
		{
			this.okBtn.Enabled = enable;
		}
		
        public virtual void  setOkDefault(bool setDefault)
		{
			// Passing false clears AcceptButton, so Enter no longer clicks OK.
			AcceptButton = !setDefault ? null : okBtn;
		}
		
		/// <summary>
		/// Sets the control that receives the focus when the dialog is
		/// painted for the first time.
		/// </summary>
        public virtual void  setFocusControl(Control control)
		{
			m_focusControl = control;
		}
		
        public virtual bool getIsOK()
		{
			return m_isOK;
		}
		
        protected override void  Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// okBtn
			// 
            this.okBtn.Location = new System.Drawing.Point(160, 232);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(72, 24);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = Res.getActionInfo(ResIDs.OK_BUTTON_ACTION).getText();
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// cancelBtn
			// 
            this.cancelBtn.Location = new System.Drawing.Point(240, 232);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(72, 24);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = Res.getActionInfo(ResIDs.CANCEL_BUTTON_ACTION).getText();
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// OkCancelDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(328, 270);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
			this.Name = "OkCancelDialog";
			this.ResumeLayout(false);
		}
		#endregion
		
		private void  OkCancelDialog_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Focus is set on the first paint only, once the window is shown and the control can
			// take it; later paints leave focus alone.
			if (m_bFirstUpdate)
			{
				m_bFirstUpdate = false;
				if (m_focusControl != null)
					m_focusControl.Focus();
			}
		}
		
		private void  okBtn_Click(System.Object sender, System.EventArgs e)
		{
			if (isValidInput() == true)
			{
				m_isOK = true;
				// The OK result ends the modal loop as Cancel's does; the dialog is not disposed,
				// and the result is read through getIsOK(). On invalid input it stays open with
				// m_isOK false.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
				m_isOK = false;
		}
		
		private void  cancelBtn_Click(System.Object sender, System.EventArgs e)
		{
			m_isOK = false;
			this.Visible = false;
		}
	}

    /// <summary>
    /// A window that logs the item operations reported to the operation listener manager.
    /// </summary>
    public class OperationWatcher : System.Windows.Forms.Form, ItemsOperationListener
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.Container components;

        /// <summary>
        /// This holds the tick count of the last preHook; sub-operation hooks don't reset it.
        /// </summary>
        private long m_laststart;

        public OperationWatcher()
        {
            InitializeComponent();

            // Registration with the shared manager is undone only in Dispose(true).
            OperationListenerManager.getManager().addItemsOperationListener(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                OperationListenerManager.getManager().removeItemsOperationListener(this);
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(292, 266);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button1.Location = new System.Drawing.Point(0, 242);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(292, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "Clear";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // OperationWatcher
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "OperationWatcher";
            this.Text = "OperationWatcher";
            this.ResumeLayout(false);
        }
        #endregion
        public virtual void postHook(PostItemsOpEvent ev)
        {
            System.String cur = textBox1.Text;
            cur = cur + ("Ended: " + ev.getOperation().getID() + " [success: " + ev.getSuccess().size() + ", failed: " + ev.getFailed().size() + ", skipped: " + ev.getSkipped().size() + "]\r\n");
            System.DateTime e_ts = System.DateTime.Now;
            // A tick is 100 ns, so dividing by 10,000 gives milliseconds: 25,000,000 ticks gives
            // 2500 ms. Before any preHook, m_laststart is 0.
            long elapsed = ((e_ts.Ticks - m_laststart) / 10000L);
            cur = cur + ("(elapsed time: " + elapsed + "ms)\r\n");
            textBox1.Text = cur;
        }
        public virtual void preHook(PreItemsOpEvent ev)
        {
            System.DateTime ts = System.DateTime.Now;
            m_laststart = ts.Ticks;
            System.String cur = textBox1.Text;
            cur = cur + ("\r\n" + ts.ToLongDateString() + " " + ts.ToLongTimeString() + "\r\n");
            cur = cur + ("Started: " + ev.getOperation().getID() + " [" + ev.getItems().size() + "]\r\n");
            textBox1.Text = cur;
        }
        public virtual void preSubHook(PreItemsOpEvent ev)
        {
            System.String cur = textBox1.Text;
            cur = cur + ("    Started sub: " + ev.getOperation().getID() + " [" + ev.getItems().size() + "]\r\n");
            textBox1.Text = cur;
        }
        public virtual void postSubHook(PostItemsOpEvent ev)
        {
            System.String cur = textBox1.Text;
            com.quavavio.starteam.Items succ = ev.getSuccess();
            com.quavavio.starteam.Items failed = ev.getFailed();
            com.quavavio.starteam.Items skipped = ev.getSkipped();
            // A null success, failed or skipped list is shown as 0.
            cur = cur + ("    Ended sub: " + ev.getOperation().getID() + " [success: " + (succ != null ? succ.size() : 0) + ", failed: " + (failed != null ? failed.size() : 0) + ", skipped: " + (skipped != null ? skipped.size() : 0) + "]\r\n");
            textBox1.Text = cur;
        }
        private void button1_Click(System.Object sender, System.EventArgs e)
        {
            textBox1.Text = "";
        }
    }

	/// <summary> 
	/// A menu item that runs an operation when it is clicked, handing it the
	/// context and the error handler it was created with.
	/// </summary>
	public partial class OpMenuItem : MenuItem
	{
		
		/// <summary> The operation performed when this item is clicked.
		/// </summary>
		private com.elrevia.starteam.gui.model.action.Operation m_op;
		
		/// <summary> Handler told about errors thrown by the operation.
		/// </summary>
        public com.elrevia.starteam.gui.model.ErrorHandler m_handler;
		
		/// <summary> Context handed to the operation.
		/// </summary>
        public System.Object m_context;
		
		/// <summary> Create a new menu item with the given text,
		/// passing in the operation to do, the context handle for the
		/// menu and the handler that is told about errors of the operation.
		/// </summary>
		public OpMenuItem(System.String text, com.elrevia.starteam.gui.model.action.Operation op, System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h)
		{
			m_op = null;
			m_handler = null;
			m_context = null;
			m_op = op;
			m_context = context;
			m_handler = h;
			this.Click += new System.EventHandler(this.OpMenuItem_Click);
			this.Text = text;
		}
		
		/// <summary> Create a new menu item with the text of the given action,
		/// passing in the operation to do, the context handle for the
		/// menu and the handler that is told about errors of the operation.
		/// </summary>
		public OpMenuItem(com.elrevia.starteam.gui.model.action.ActionInfo info, com.elrevia.starteam.gui.model.action.Operation op, System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h)
		{
			m_op = null;
			m_handler = null;
			m_context = null;
			m_op = op;
			m_context = context;
			m_handler = h;
			this.Click += new System.EventHandler(this.OpMenuItem_Click);
			this.Text = info.getText();
		}

		/// <summary> 
		/// Utility method to cause menu items to update themselves,
		/// walking the given menu and all of its sub-menus and letting
		/// each operation item fix its own enablement.
		/// </summary>
		public static void  fixEnablement(System.Windows.Forms.Menu menu)
		{
			// A null menu is ignored. The walk is depth-first, and each OpMenuItem fixes its own
			// enablement before its children.
			if (menu == null)
				return ;
			if (menu is OpMenuItem)
				((OpMenuItem) menu).fixEnablement();
			System.Windows.Forms.Menu.MenuItemCollection children = menu.MenuItems;
			System.Collections.IEnumerator it = children.GetEnumerator();
			while (it.MoveNext() == true)
			{
				System.Windows.Forms.Menu child = (System.Windows.Forms.Menu) it.Current;
				fixEnablement(child);
			}
		}
	}
}
