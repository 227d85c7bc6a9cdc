/*
 * Sends a view's set properties to the server as one command that may be retried. The static
 * execute builds a command for the view and runs it. When the command is sent, push keeps only the
 * properties of the view's type for which the view holds a value, and writes the view with them
 * through TypedResource_Marshaler. pop reads nothing back from the reply.
 */
using System;
namespace com.quavavio.starteam
{
	using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    [com.ms.vjsharp.cor.JavaFlags(32)]
	partial class View_Cmd_SetProperties : CmdMacroProjectSpecificCommand
	{
		private View m_view;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
		public static void  execute(Server s, Project p, View v)
		{
            new View_Cmd_SetProperties(s, p, v).execute();
		}

        public View_Cmd_SetProperties(Server s, Project p, View v)
            : base(s, v)
        {
            // initFields sets m_view to null, so it must run before the assignment below or the
            // view would be lost.
            this.initFields();
            m_view = v;        
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			Type viewType = m_view.getType();
			Property[] curProps = viewType.getProperties();
			
			java.util.Vector theSetProps = new java.util.Vector();
			// Keeps only properties the view holds a value for; a view with none set sends an
			// empty property array.
			for (int i = 0; i < curProps.Length; i++)
			{
				if (m_view.hasValue(curProps[i].getName()))
				{
					theSetProps.addElement(curProps[i]);
				}
			}
			
			// The array is sized to the number of kept properties, so copyInto fills it exactly.
			Property[] theProperties = new Property[theSetProps.size()];
			theSetProps.copyInto(theProperties);
			
			TypedResource_Marshaler marshaler = new TypedResource_Marshaler();
			marshaler.writeItem(cmd, m_view, theProperties);
		}
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
            m_view = null;
		}

	}
}
