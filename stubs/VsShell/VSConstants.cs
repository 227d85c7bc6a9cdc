// Stands in for the shell's constants (Microsoft.VisualStudio.VSConstants in the shell framework library), whose package does not compile beside the product.
namespace Microsoft.VisualStudio
{
	/// <summary>Result codes and the special item ids of a hierarchy.</summary>
	public static class VSConstants
	{
		public const int S_OK = 0;
		public const int S_FALSE = 1;
		public const int E_NOTIMPL = unchecked((int)0x80004001);
		public const int E_FAIL = unchecked((int)0x80004005);
		public const int E_NOINTERFACE = unchecked((int)0x80004002);
		public const int E_INVALIDARG = unchecked((int)0x80070057);

		/// <summary>No item: ends a walk of children or siblings.</summary>
		public const uint VSITEMID_NIL = 0xFFFFFFFF;
		/// <summary>The hierarchy's own root item.</summary>
		public const uint VSITEMID_ROOT = 0xFFFFFFFE;

		/// <summary>The logical view an editor opens in when no other is asked for.</summary>
		public static readonly System.Guid LOGVIEWID_Primary = new System.Guid("{7651A700-06E5-11D1-8EBD-00A0C90F26EA}");

		public enum VSITEMID : uint
		{
			Root = 0xFFFFFFFE,
		}
	}
}
