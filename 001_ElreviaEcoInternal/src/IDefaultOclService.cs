namespace Eco.Internal.CoreGate
{
	/// <summary>
	/// The OCL service as the space's default implementation wires it: the services the evaluator
	/// uses are handed to it after it is made (see DefaultEcoSpace.Initialize).
	/// </summary>
	public interface IDefaultOclService
	{
		Eco.Services.IVariableFactoryService VariableFactory { get; set; }
		Eco.Services.IExternalIdService ExternalIdService { get; set; }
		Eco.Services.IExtentService ExtentService { get; set; }
		Eco.Services.IVersionService VersionService { get; set; }
		Eco.Cache.ICache Cache { get; set; }
		Eco.Framework.IObjectRepresentationProvider ObjectRepresentationProvider { get; set; }
		Eco.Services.IOclService OclService { get; }
	}
}
