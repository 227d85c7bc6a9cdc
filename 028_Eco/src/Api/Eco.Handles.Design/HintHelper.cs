using System.Text;

namespace Eco.Handles.Design
{
	/// <summary>Builds the hint text an inspector shows for a component: one line per setting still missing.</summary>
	public static class HintHelper
	{
		/// <summary>Adds the hint on a line of its own unless the setting it asks for is done (isSet).</summary>
		public static void AddHintString(StringBuilder sb, bool isSet, string hint)
		{
			if (isSet || string.IsNullOrEmpty(hint))
				return;
			if (sb.Length > 0)
				sb.AppendLine();
			sb.Append(hint);
		}
	}
}
