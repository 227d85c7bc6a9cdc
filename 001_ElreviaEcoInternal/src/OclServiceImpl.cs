namespace Eco.Framework.DefaultImpl
{
	using Eco.Internal;
	using Eco.UmlRt;

	/// <summary>
	/// The OCL service of a default EcoSpace: the evaluator over the space's type system. The space
	/// hands it its extent, external id, version and variable factory services, its cache and its
	/// object representation provider, then registers OclService as IOclService and IOclTypeService.
	/// </summary>
	public class OclServiceImpl : TBoldOcl
	{
		public OclServiceImpl(IEcoTypeSystem typeSystem) : base(typeSystem)
		{
		}
	}
}
