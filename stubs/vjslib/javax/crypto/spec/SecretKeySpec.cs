// Stand-in for the J# runtime's javax.crypto.spec.SecretKeySpec (vjslib): the namespace javax.crypto.spec, which the code imports; raw key bytes.
namespace javax.crypto.spec
{
	public class SecretKeySpec : SecretKey
	{
		private readonly sbyte[] key;
	}
}
