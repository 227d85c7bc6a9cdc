/*
 * Fetches catalog entries of one class for a list of IDs. push sends the class ID and the ID
 * array, and pop decodes the reply into the caller's matrix marshaler.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetCatalogSet:CommandMacro
	{
		private int m_classID;

		private int[] m_ids;

		/// <summary> VariantMatrix contains the results.</summary>
		private VariantMatrix_Marshaler m_matrix;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.CAT_SET, CommandType.CAT_GET_SET);

		public CmdGetCatalogSet(int classID, int[] ids, VariantMatrix_Marshaler matrix)
		{
			m_classID = classID;
			m_ids = ids;
			m_matrix = matrix;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_classID);
			// The whole array goes out in one call.
			cmd.writeIntArray(m_ids);
		}

		protected internal override void pop(Command cmd)
		{
			// The results go into the matrix given at construction.
			VariantMatrix_Reader.read(cmd, m_matrix);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
