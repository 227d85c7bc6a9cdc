// The property type codes of Property (getTypeCode, the index into PROPERTY_TYPE_CLASSES), a nested
// constant holder whose declaration was lost; the .NET wrapper names it.
namespace com.quavavio.starteam
{
	public partial class Property
	{
		public class Types
		{
			public const int UNKNOWN = 0;
			public const int INT32 = 1;
			public const int ENUMERATED = 2;
			public const int USER_ID = 3;
			public const int OBJECT_ID = 4;
			public const int COMMENT_ID = 5;
			public const int FLOAT64 = 6;
			public const int TIME = 7;
			public const int TEXT = 8;
			public const int BINARY = 9;
			public const int VIEW_ID = 10;
			public const int IDARRAY = 11;
		}
	}
}
