namespace Eco.DesignTimeAttributes
{
	/// <summary>
	/// The help the designer shows for a component (named by the component's ComponentHelpAttribute):
	/// the tooltip lists what is still to be set.
	/// </summary>
	public abstract class Inspector
	{
		/// <summary>The tooltip for the component; empty when there is nothing to say.</summary>
		public virtual string RetrieveToolTip(object component)
		{
			return string.Empty;
		}
	}
}
