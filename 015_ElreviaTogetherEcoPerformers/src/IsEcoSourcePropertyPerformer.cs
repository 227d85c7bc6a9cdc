/*
 * Reports a single property, "$isSourceCode", whose value is always the text "True" and which can
 * never be changed.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.EcoPerformers
{
	public class IsEcoSourcePropertyPerformer : Elrevia.Together.ModelPerformers.Properties.SciPropertyPerformer
	{
		/// <summary>
		/// Built once by the static constructor and shared by every instance; propertyNames hands
		/// out an enumerator over it.
		/// </summary>
		private static IList propertyNameList;

		static IsEcoSourcePropertyPerformer()
		{
			propertyNameList = new ArrayList();
			propertyNameList.Add("$isSourceCode");
		}

		public IsEcoSourcePropertyPerformer()
		{
		}

		protected override string GetValue(Element element, string propertyName)
		{
			return bool.TrueString;
		}

		protected override bool CanSetValue(Element element, string propertyName, string propertyValue)
		{
			return false;
		}

		protected override IEnumerator propertyNames()
		{
			return propertyNameList.GetEnumerator();
		}
	}
}
