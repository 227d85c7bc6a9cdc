using System.Web.Services;

namespace $rootnamespace$
{
	/// <summary>The application's web service.</summary>
	[WebService(Namespace = "http://tempuri.org/")]
	public class $safeitemname$ : WebService
	{
	}
}
