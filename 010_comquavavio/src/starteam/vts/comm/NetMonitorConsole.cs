/*
 * Writes network-monitor text to standard output. Each piece is flushed immediately so it appears
 * at once. showVM and destroy do nothing.
 */
using System;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/vts/comm/NetMonitorImpl;")]
    internal class NetMonitorConsole:com.quavavio.starteam.vts.comm.NetMonitorImpl
    {
		
        public virtual void  display(string info)
        {
            // print adds no line break, so callers must include their own. The flush that follows
            // pushes out partial lines right away.
            java.lang.System.@out.print(info);
			java.lang.System.@out.flush();
        }
		
        public virtual void  showVM()
        {
        }
		
        public virtual void  destroy()
        {
        }
  
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal NetMonitorConsole()
        {
        }
		
		[com.ms.vjsharp.cor.JavaFlags(32772)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual System.Object MemberwiseClone()
        {
            // ObjectImpl.clone runs first for its check, and its result is discarded. Only that
            // call can raise the declared CloneNotSupportedException. The copy returned is the
            // CLR's shallow one.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.String ToString()
		{
			// Formats the object through ObjectImpl.jloToString instead of the CLR default.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}
