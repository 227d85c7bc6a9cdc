// The lock types of Item, a nested constant holder whose declaration was lost (CheckoutRequest and the
// .NET wrapper name it; the values are the ones the lock commands send).
namespace com.quavavio.starteam
{
	public partial class Item
	{
		public class LockType
		{
			public const int UNLOCKED = 0;
			public const int EXCLUSIVE = 1;
			public const int NONEXCLUSIVE = 2;
			public const int UNCHANGED = 3;
			/// <summary>Added to a lock type to break another user's lock.</summary>
			public const int BREAK_FLAG = 16;
		}
	}
}
