using Elrevia.Delphi;

namespace Eco.Vcl
{
	/// <summary>A handle that hangs on a root handle.</summary>
	[TUnitName("Eco.Vcl.RootedHandle")]
	public interface IRooted
	{
		/// <summary>Whether the handle is the root, or the root of a root, and so on.</summary>
		bool IsRootLinkedTo(IVclHandle Handle);
	}
}
