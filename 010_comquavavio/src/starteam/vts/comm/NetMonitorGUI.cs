/*
 * Shows network-monitor text in an AWT window. A text area gathers everything passed to display,
 * and a text field shows the value from NetMonitor.getVMEM. The constructor builds and shows the
 * window. showVM refreshes the field from the same source, and destroy hides and disposes the
 * frame. m_UIstarted keeps the window from being built twice within one instance.
 */
using System;
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/vts/comm/NetMonitorImpl;")]
    internal class NetMonitorGUI:com.quavavio.starteam.vts.comm.NetMonitorImpl
    {
		
        private java.awt.TextArea m_Text;
		
        private java.awt.Frame m_Frame;
		
        private java.awt.TextField m_vmuse;
		
        private bool m_UIstarted;
		
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal NetMonitorGUI()
        {
            this.initFields();
			initGUI();
        }
		
        private void  initGUI()
		{
			// The guard means initGUI builds the window at most once per instance, even if called
			// again.
			if (!m_UIstarted)
			{
				m_UIstarted = true;
				// The text area is 10 rows by 80 columns, and it holds everything display appends.
				m_Text = new java.awt.TextArea(10, 80);
				// The field starts with the getVMEM value at construction time. It changes only
				// when showVM is called.
				m_vmuse = new java.awt.TextField(com.quavavio.starteam.vts.comm.NetMonitor.getVMEM());
				m_Frame = new java.awt.Frame();
				// BorderLayout places the text area in the centre and the memory field along the
				// bottom. The panel then fills the frame's centre.
				java.awt.Panel panel = new java.awt.Panel(new java.awt.BorderLayout());
				((java.awt.Container) panel).add((java.awt.Component) m_Text, (System.Object) java.awt.BorderLayout.CENTER);
				((java.awt.Container) panel).add((java.awt.Component) m_vmuse, (System.Object) java.awt.BorderLayout.SOUTH);
				((java.awt.Container) m_Frame).add((java.awt.Component) panel, (System.Object) java.awt.BorderLayout.CENTER);
				((java.awt.Component) m_Frame).setSize(700, 300);
				((java.awt.Window) m_Frame).show();
			}
		}
		
        public virtual void  display(string info)
        {
            // append adds no line break, so callers supply their own.
            m_Text.append(info);
        }
		
        public virtual void  showVM()
        {
            ((java.awt.TextComponent) m_vmuse).setText(com.quavavio.starteam.vts.comm.NetMonitor.getVMEM());
        }
		
        public virtual void  destroy()
        {
            if (m_Frame != null)
			{
				((java.awt.Component) m_Frame).setVisible(false);
				m_Frame.dispose();
				// Clearing m_Frame makes a repeated destroy a no-op. m_Text and m_vmuse are left
				// as they are.
				m_Frame = null;
			}
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void  initFields()
		{
			m_Text = null;
			m_Frame = null;
			m_vmuse = null;
			m_UIstarted = false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32772)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}
