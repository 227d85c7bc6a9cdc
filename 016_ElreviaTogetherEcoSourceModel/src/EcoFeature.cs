/*
 * Adds to EcoElement a Visibility property that reads and writes the wrapped SCI element's access
 * level through SciUtils.
 */
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;


namespace Elrevia.Together.EcoSourceModel 
{
	public class EcoFeature: EcoElement
	{
		public EcoFeature(SciElement el) : base (el) { }

		public string Visibility 
		{
			get 
			{
				return SciUtils.GetSciElementAccess(GetSciElement());
			}
			set 
			{
				SciUtils.SetSciElementAccess(GetSciElement(), value);
			}
		}
	}
}
