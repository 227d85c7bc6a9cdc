using Eco.Handles;
using Eco.Persistence;
using Eco.Services;
using Eco.UmlCodeAttributes;

namespace $rootnamespace$
{
	/// <summary>The application's EcoSpace: the model's package and its persistence.</summary>
[!if=(PackageField,"")]
	[EcoSpace]
[!else]
	[EcoSpace, EcoSpacePackage(typeof($PackageNameSpace$.$PackageName$))]
[!endif]
	public partial class $safeitemname$ : DefaultEcoSpace
	{
		static ITypeSystemService typeSystem;
		$PackageField$

		public $safeitemname$()
		{
[!if=(Persistence,"Xml")]
			// The objects are kept in an XML file in the program's folder.
			PersistenceMapperXml mapper = new PersistenceMapperXml();
			mapper.FileName = "$safeitemname$.xml";
			PersistenceMapper = mapper;
[!endif]
		}

		protected override ITypeSystemService GetTypeSystemProvider()
		{
			return typeSystem ?? (typeSystem = MakeTypeService(typeof($safeitemname$)));
		}
	}
}
