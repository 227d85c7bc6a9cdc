namespace Eco.Ide
{
	/// <summary>An item of the ECO menu, as its popup handler sees it (the sender).</summary>
	public interface IMenuItem
	{
		string Name { get; set; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
	}
}
