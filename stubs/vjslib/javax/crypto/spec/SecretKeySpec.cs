// Stand-in for the `vjslib` runtime's javax.crypto.spec.SecretKeySpec: the namespace javax.crypto.spec, which the code imports; raw key bytes.
namespace javax.crypto.spec
{
	public class SecretKeySpec : SecretKey
	{
		private readonly sbyte[] key;
	}
}
