using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Reads the properties of one folder revision (Folder_Cmd_GetRevisionProperties) into the
	/// folder item itself, through its property setters; the reply names its single row object 0.
	/// </summary>
	[JavaFlags(32)]
	internal class Folder_Revision_VariantMatrix_Marshaler : TypedResource_VariantMatrix_Marshaler
	{
		public Folder_Revision_VariantMatrix_Marshaler(Type type, java.util.Hashtable oidToItem) : base(type, oidToItem)
		{
		}

		public override void setProperty(object item, int index, object value)
		{
			if (item != null)
			{
				((TypedResource) item).putByPropertyID(m_pids[index], value);
			}
		}
	}
}
