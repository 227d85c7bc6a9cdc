// Fields of the partial classes in Label.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Label
	{
		internal View m_view;
		internal Label_Data m_newData;
		internal LabelMethods m_labelMethods;
		internal int m_cloneID;
		internal int m_owningProjectID;
		internal int m_owningViewID;

		/// <summary>
		/// Reads the label's fields from a label report; the report protocol number the server
		/// sent does not change the fields, which follow the connection's revision level.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void readGuts(com.quavavio.starteam.vts.comm.Command store, int serverProtocol)
		{
			getData().readGuts(store);
		}
	}

}
