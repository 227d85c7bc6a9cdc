/*
 * Shows a group box with an optional title control overlapping its top edge and an optional center
 * control inside it, and sizes the panel to fit both. Each setter swaps the stored control in or
 * out of the right container and calls redisplay, which rebuilds the layout constraints and
 * recomputes the panel size. Enabling applies to the group box and, when allowed and a transmitter
 * is set, is also forwarded to the transmitter's children.
 */
namespace com.elrevia.starteam.gui.util
{
    public class CompTitledPane : System.Windows.Forms.UserControl, StateTransmittable
    {
        public CompTitledPane()
            : base()
        {
            this.m_control = null;
            this.m_transmitter = null;
            this.m_transmittingAllowed = false;
            this.m_centerControl = null;
            // Must run before redisplay, which lays out m_group.
            InitializeComponent();
            redisplay();
        }
        public CompTitledPane(System.Windows.Forms.Control control)
            : base()
        {
            this.m_control = null;
            this.m_transmitter = null;
            this.m_transmittingAllowed = false;
            this.m_centerControl = null;
            InitializeComponent();
            // The title control goes directly on this panel, not inside the group box.
            m_control = control;
            if (m_control != null)
                this.Controls.Add(m_control);
            redisplay();
        }
        /// <summary>
        /// Removes any previous title control first, then lays out again; passing null leaves the
        /// group box filling the panel.
        /// </summary>
        public virtual void setTitleControl(System.Windows.Forms.Control control)
        {
            if (m_control != null)
                this.Controls.Remove(m_control);
            m_control = control;
            if (m_control != null)
                this.Controls.Add(m_control);
            redisplay();
        }
        /// <summary>
        /// The center control lives inside the group box; the previous one is removed before the
        /// new one is added.
        /// </summary>
        public virtual void addCenterControl(System.Windows.Forms.Control control)
        {
            if (m_centerControl != null)
                ((System.Windows.Forms.Control)m_group).Controls.Remove(m_centerControl);
            m_centerControl = control;
            if (m_centerControl != null)
                ((System.Windows.Forms.Control)m_group).Controls.Add(m_centerControl);
            redisplay();
        }
        public virtual void setTransmittingAllowed(bool enable)
        {
            m_transmittingAllowed = enable;
        }
        public virtual bool getTransmittingAllowed()
        {
            return m_transmittingAllowed;
        }
        public virtual void setTransmitter(StateTransmitter transmitter)
        {
            m_transmitter = transmitter;
        }
        public virtual StateTransmitter getTransmitter()
        {
            return m_transmitter;
        }
        /// <summary>
        /// Enables or disables the group box and its contents; the title control sits outside the
        /// group box and is not changed here.
        /// </summary>
        public virtual new void setEnabled(bool enable)
        {
            ((System.Windows.Forms.Control)m_group).Enabled = enable;
            // Both the flag and a transmitter are needed; if either is missing, only the local
            // group box changes.
            if (m_transmittingAllowed && m_transmitter != null)
                m_transmitter.setChildrenEnabled(enable);
        }
        /// <summary>
        /// Rebuilds the layout constraints from the current controls' Name values, so those
        /// controls need distinct names for the constraint strings to address them.
        /// </summary>
        private void redisplay()
        {
            if (m_centerControl != null)
            {
                string name = m_centerControl.Name;
                // Insets the center control 9 units from the group box's left and right edges and
                // 18 from its top and bottom.
                layoutControl(m_group, name + ".right=form.right-9," + name + ".top=form.top+18," + name + ".left=form.left+9," + name + ".bottom=form.bottom-18");
            }
            if (m_control != null)
            {
                string name = m_control.Name;
                // The group box starts a quarter of the title's height below the panel's top, so
                // with a 20-pixel title the frame begins 5 pixels down; the title sits at the top,
                // 6 units right of the group box's left edge.
                int h = m_control.Size.Height / 4;
                layoutControl(this, "m_group.left=form.left,m_group.right=form.right," + "m_group.top=form.top+" + h + ",m_group.bottom=form.bottom," + "m_group.right=form.right," + name + ".top=form.top," + name + ".left=m_group.left+6");
                // Keeps the title drawn above the group box frame it overlaps.
                m_control.BringToFront();
            }
            else
            {
                // Without a title, the group box fills the whole panel.
                layoutControl(this, "m_group.left=form.left,m_group.right=form.right,m_group.top=form.top,m_group.bottom=form.bottom");
            }
            // The base size covers the insets and frame. The width is then widened to the title's
            // width whenever a title control is wider.
            int height = 41;
            int width = 18;
            if (m_centerControl != null)
            {
                height += m_centerControl.Size.Height;
                width += m_centerControl.Size.Width;
            }
            if (m_control != null)
            {
                height += m_control.Size.Height;
                int foo = m_control.Size.Width;
                if (foo > width)
                    width = foo;
            }
            // Example: a 100 by 50 center control and a 150 by 20 title give width max(118, 150) =
            // 150 and height 41 + 50 + 20 = 111.
            this.Size = new System.Drawing.Size(width, height);
        }
        /// <summary>
        /// Creates a fresh FormLayoutEngine on each call, loads it with the constraint string and
        /// enables it for the given control.
        /// </summary>
        private void layoutControl(System.Windows.Forms.Control control, string constraints)
        {
            FormLayoutEngine fle = new FormLayoutEngine();
            fle.setConstraints(constraints);
            ((LayoutEngine)fle).SetEnabled(control, true);
        }
        /// <summary>
        /// Title control placed on the panel itself; null when none is set.
        /// </summary>
        private System.Windows.Forms.Control m_control = null;
        private StateTransmitter m_transmitter = null;
        private bool m_transmittingAllowed = false;
        private System.Windows.Forms.Control m_centerControl = null;
        /// <summary>
        /// Framed box that holds the center control; it is created in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.GroupBox m_group;
        /// <summary>
        /// Creates the group box and names it m_group, the name the constraint strings in redisplay
        /// refer to.
        /// </summary>
        private void InitializeComponent()
        {
            m_group = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            m_group.Name = "m_group";
            this.Controls.Add(m_group);
            this.Name = "CompTitlePane";
            this.ResumeLayout(false);
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
