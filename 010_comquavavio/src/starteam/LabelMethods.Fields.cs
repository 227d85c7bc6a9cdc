// Fields and members of the partial classes in LabelMethods.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class LabelMethods
	{
		internal View m_view;

		/// <summary>
		/// The items, among the given ones, that carry the label.
		/// </summary>
		/// <returns> their IDs; null if none does, and the given array itself if it is empty </returns>
		public virtual int[] getLabeledItems(int labelID, int[] itemIDs)
		{
			if (itemIDs.Length == 0)
			{
				return itemIDs;
			}
			int[][] result = new int[1][];
			LabelCommand cmd = new GetLabeledItemsCommand(this, labelID, itemIDs, result);
			cmd.execute();
			return (result[0] == null || result[0].Length == 0) ? null : result[0];
		}

		internal abstract partial class LabelCommand
		{
			/// <summary>
			/// A label command runs in the session of the methods' view.
			/// </summary>
			internal LabelCommand(LabelMethods labelMethods) : base(labelMethods.m_view.getServer(), labelMethods.m_view)
			{
				m_labelMethods = labelMethods;
			}
		}
	}

}
