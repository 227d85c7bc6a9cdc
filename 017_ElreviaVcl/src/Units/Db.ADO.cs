using System;

namespace Elrevia.Vcl.Units
{
	public sealed partial class Db
	{
		/// <summary>The display name of each field type, indexed by TFieldType ("String" for ftString).</summary>
		public static readonly string[] FieldTypeNames = CreateFieldTypeNames();

		private static string[] CreateFieldTypeNames()
		{
			string[] names = Enum.GetNames(typeof(TFieldType));
			string[] result = new string[names.Length];
			foreach (TFieldType value in Enum.GetValues(typeof(TFieldType)))
			{
				string name = Enum.GetName(typeof(TFieldType), value);
				int index = (int)value;
				// Slots are indexed by value; values outside 0..count-1 are skipped, and a gap in
				// the numbering leaves its slot null.
				if (index >= 0 && index < result.Length)
				{
					result[index] = name.StartsWith("ft", StringComparison.Ordinal) ? name.Substring(2) : name;
				}
			}
			return result;
		}
	}
}
