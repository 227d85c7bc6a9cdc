/*
 * Fetches the catalog for one class in one view. push sends the class ID and the view ID, and pop
 * decodes the reply into the matrix marshaler the caller passed in.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetCatalog:CommandMacro
	{
		private int m_classID;

		private int m_viewID;

		/// <summary> VariantMatrix contains the results.</summary>
		private VariantMatrix_Marshaler m_matrix;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.CAT_SET, CommandType.CAT_GET);

		public CmdGetCatalog(int classID, int viewID, VariantMatrix_Marshaler matrix)
		{
			m_classID = classID;
			m_viewID = viewID;
			m_matrix = matrix;
		}

		/// <summary>
		/// Retry is allowed unconditionally.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_classID);
			cmd.writeInt(m_viewID);
		}

		protected internal override void pop(Command cmd)
		{
			// The results land in the caller's own matrix object, which the caller reads after
			// pop.
			VariantMatrix_Reader.read(cmd, m_matrix);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
