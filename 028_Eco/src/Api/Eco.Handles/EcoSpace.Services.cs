using Eco.Services;

namespace Eco.Handles
{
	/// <summary>The services of an EcoSpace that callers reach as properties.</summary>
	public abstract partial class EcoSpace
	{
		/// <summary>All objects of a class in the space.</summary>
		public IExtentService Extents
		{
			get { return (IExtentService)GetEcoService(typeof(IExtentService)); }
		}

		/// <summary>OCL evaluation over the space.</summary>
		public IOclService Ocl
		{
			get { return (IOclService)GetEcoService(typeof(IOclService)); }
		}
	}
}
