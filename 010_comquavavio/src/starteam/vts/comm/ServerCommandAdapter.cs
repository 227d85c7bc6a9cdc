/*
 * Gives every ServerCommandListener callback (start, end and error) an empty body, so a subclass
 * overrides only the events it cares about. The class is abstract, so it is used only through such
 * subclasses.
 */
using System;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/vts/comm/ServerCommandListener;")]
    public abstract class ServerCommandAdapter : com.quavavio.starteam.vts.comm.ServerCommandListener
    {
		
        public virtual void  start(com.quavavio.starteam.vts.comm.ServerCommandEvent e)
        {
        }
		
        public virtual void  end(com.quavavio.starteam.vts.comm.ServerCommandEvent e)
        {
        }
		
        public virtual void  error(com.quavavio.starteam.vts.comm.ServerCommandEvent e)
        {
        }
		
		public ServerCommandAdapter()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual System.Object MemberwiseClone()
        {
            // ObjectImpl.clone runs first for its check, and its result is discarded. The shallow
            // CLR copy is what gets returned.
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
