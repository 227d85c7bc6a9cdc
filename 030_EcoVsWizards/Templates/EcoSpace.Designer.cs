namespace $rootnamespace$
{
	// The EcoSpace's persistence: $EcoSpacePersistence$
	public partial class $safeitemname$
	{
	}
}
