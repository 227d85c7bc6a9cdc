namespace Eco.UmlRt
{
	public interface IMultiplicity
	{
		int Lower { get; }
		/// <summary>int.MaxValue stands for "many".</summary>
		int Upper { get; }
		bool IsSingle { get; }
	}
}
