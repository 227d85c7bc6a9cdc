namespace Eco.ModelLayer
{
	/// <summary>Told by the model layer about the packages of a model: new ones, renamed ones and ones about to be deleted.</summary>
	public interface INewPackageGrabber
	{
		void NewPackage(Package p);
		void Renamed(Package p, string oldName);
		void Deleting(Package p);
	}
}
