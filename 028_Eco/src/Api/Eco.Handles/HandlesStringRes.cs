using Eco.Globalization;

namespace Eco.Handles
{
	/// <summary>
	/// The handles' localized strings (and the owner type of their resource keys for the
	/// localizable attributes). A key that no resource holds resolves to the key itself.
	/// </summary>
	public sealed class HandlesStringRes
	{
		private HandlesStringRes()
		{
		}

		public static string sOwnerNotSet
		{
			get { return ResManager.GetString(typeof(HandlesStringRes), "sOwnerNotSet"); }
		}

		public static string sProjectNeedsRebuild
		{
			get { return ResManager.GetString(typeof(HandlesStringRes), "sProjectNeedsRebuild"); }
		}

		public static string sNameNotUnique(string name)
		{
			return ResManager.GetString(typeof(HandlesStringRes), "sNameNotUnique", name);
		}
	}
}
