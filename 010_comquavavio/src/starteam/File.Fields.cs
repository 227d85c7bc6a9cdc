// Constants of the partial class in File.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class File
	{
		// Modes of the archive conversion command (convertToNativeIIArchive).
		internal const int NATIVEII_CONVERT_ONLY = 0;
		internal const int NATIVEII_CONVERT_AND_DELETE_OLD_ARCHIVES = 1;
	}
}
