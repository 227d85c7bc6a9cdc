using Eco.Persistence;

namespace $rootnamespace$
{
	/// <summary>The persistence mapper provider of $FullEcoSpaceTypeName$.</summary>
	public partial class $safeitemname$ : PersistenceMapperProvider
	{
		public $safeitemname$()
		{
			EcoSpaceType = typeof($FullEcoSpaceTypeName$);
		}
	}
}
