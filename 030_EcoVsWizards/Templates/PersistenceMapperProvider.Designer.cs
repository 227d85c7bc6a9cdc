namespace $rootnamespace$
{
	public partial class $safeitemname$
	{
	}
}
