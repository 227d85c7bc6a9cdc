// Fields of the partial classes in CheckOutStream.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class CheckOutStream
	{
		internal File m_File;
	}

}
