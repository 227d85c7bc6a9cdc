/*
 * Retrieves the server's component list and takes no request data. pop reads a count and that many
 * component GUIDs, then a second count and that many primary class IDs.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdGetComponentList:CommandMacro
	{
		internal GUID[] m_ComponentGuids;
		internal int[] m_ClassIDs;
		private static CommandRoute m_route = new CommandRoute(CommandSet.MSC_SET, CommandType.MSC_GET_COMPONENT_LIST);

		public virtual GUID[] getComponentGuids()
		{
			return m_ComponentGuids;
		}

		public virtual int[] getPrimaryClassIDs()
		{
			return m_ClassIDs;
		}

		public CmdGetComponentList()
		{
		}
		
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
		}

		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			int i;
			int guidCount = count;
			// A negative count throws NegativeArraySizeException, as creating an array with a
			// negative size would.
			if (guidCount >= 0)
			{
				m_ComponentGuids = new GUID[guidCount];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			// Both arrays are sized from the first count, so the GUIDs and class IDs line up by
			// index.
			int classIDCount = count;
			if (classIDCount >= 0)
			{
				m_ClassIDs = new int[classIDCount];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			for (i = 0; i < count; i++)
			{
				m_ComponentGuids[i] = cmd.readGUID();
			}
			// The second count controls only how many class IDs are read into the array already
			// sized.
			count = cmd.readInt();
			for (i = 0; i < count; i++)
			{
				m_ClassIDs[i] = cmd.readInt();
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
