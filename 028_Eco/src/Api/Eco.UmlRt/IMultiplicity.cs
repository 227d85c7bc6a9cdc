namespace Eco.UmlRt
{
	public interface IMultiplicity
	{
		int Lower { get; }
		/// <summary>-1 stands for "many".</summary>
		int Upper { get; }
		bool IsSingle { get; }
	}
}
