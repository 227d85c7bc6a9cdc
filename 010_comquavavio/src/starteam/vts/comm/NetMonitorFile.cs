/*
 * Writes network-monitor text to a file given at construction, one line per display call. If the
 * file cannot be opened, m_writer stays null and every method quietly does nothing. destroy closes
 * the writer and clears it, so later display and destroy calls are no-ops. showVM has no effect.
 */
using System;
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/vts/comm/NetMonitorImpl;")]
    internal class NetMonitorFile:com.quavavio.starteam.vts.comm.NetMonitorImpl
    {
		
        private java.io.PrintWriter m_writer;
		
        public NetMonitorFile(java.io.File file)
        {
            initFields();
			try
			{
				// The true argument turns on autoflush, so each println is pushed through the
				// buffer without an explicit flush.
				m_writer = new java.io.PrintWriter(new java.io.BufferedOutputStream(new java.io.FileOutputStream(file)), true);
			}
			catch (java.io.IOException)
			{
				// The open failure is swallowed. The null writer is the only trace of it.
				m_writer = null;
			}
        }
		
        public virtual void  showVM()
        {
        }
		
        public virtual void  display(string info)
        {
            if (m_writer != null)
			{
				// println appends a line separator, unlike the console monitor's print.
				m_writer.println(info);
			}
        }
		
        public virtual void  destroy()
        {
            if (m_writer != null)
			{
				m_writer.close();
				// Clearing the field makes a second destroy, or a later display, do nothing
				// instead of touching a closed writer.
				m_writer = null;
			}
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void  initFields()
		{
			m_writer = null;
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
