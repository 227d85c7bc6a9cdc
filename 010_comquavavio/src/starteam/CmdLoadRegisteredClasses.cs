/*
 * Loads the server's table of registered class names and their numbers into two parallel arrays
 * that share an index: the request is empty and the reply is a count followed by name and number
 * pairs.
 */
using java.lang;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdLoadRegisteredClasses : CommandMacro
	{
		internal string[] m_classNames;

		internal int[] m_classNumbers;

		private static CommandRoute m_route;

		public CmdLoadRegisteredClasses()
		{
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual string[] getClassNames()
		{
			return m_classNames;
		}

		public virtual int[] getClassNumbers()
		{
			return m_classNumbers;
		}

		protected internal override void push(Command cmd)
		{
		}

		protected internal override void pop(Command cmd)
		{
			// A negative count throws before any array is made; a zero count leaves both arrays
			// empty.
			int count = cmd.readInt();
			if (count < 0)
			{
				throw new NegativeArraySizeException();
			}
			m_classNames = new string[count];
			if (count < 0)
			{
				throw new NegativeArraySizeException();
			}
			m_classNumbers = new int[count];
			for (int i = 0; i < count; i++)
			{
				m_classNames[i] = cmd.readString();
				m_classNumbers[i] = cmd.readInt();
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		static CmdLoadRegisteredClasses()
		{
			m_route = new CommandRoute(2, new CommandId(26));
		}
	}
}
