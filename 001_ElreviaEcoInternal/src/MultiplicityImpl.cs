using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.UmlRt.Impl
{
	/// <summary>A multiplicity read from its text ("0..1", "1", "0..*", "*", "1..5").</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class MultiplicityImpl : IMultiplicity
	{
		private int lower;
		/// <summary>
		/// -1 stands for "many"; Upper reports it as int.MaxValue.
		/// </summary>
		private int upper;

		public MultiplicityImpl(string Multiplicity)
		{
			Eco.Internal.TMoldRole.ParseMultiplicity(Multiplicity, out lower, out upper);
		}

		public static IMultiplicity GetMultiplicity(string Multiplicity)
		{
			return new MultiplicityImpl(Multiplicity);
		}

		public int Lower
		{
			get { return lower; }
		}

		/// <summary>int.MaxValue for "many".</summary>
		public int Upper
		{
			get { return upper == -1 ? int.MaxValue : upper; }
		}

		public bool IsSingle
		{
			// A multiplicity of 0 also counts as single, while "many" (-1) never does.
			get { return upper == 1 || upper == 0; }
		}

		public override string ToString()
		{
			// A lower bound of 1 gives "1..*"; bare "*" prints as "0..*".
			if (upper == -1)
				return lower == 0 ? "0..*" : lower + "..*";
			// 1..1 prints as "1", and 1..5 as "1..5".
			return lower == upper ? lower.ToString() : lower + ".." + upper;
		}
	}
}
