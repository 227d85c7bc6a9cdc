using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Reads the tip properties of a folder (Folder_Cmd_GetTipProperties) into its Item_Data; the
	/// reply names its single row object 0.
	/// </summary>
	[JavaFlags(32)]
	internal class Folder_Tip_VariantMatrix_Marshaler : TypedResource_VariantMatrix_Marshaler
	{
		public Folder_Tip_VariantMatrix_Marshaler(Type type, java.util.Hashtable oidToItem) : base(type, oidToItem)
		{
		}
	}
}
