// Stands in for the NPersist framework's attributes namespace (BraraNia.NPersist.Framework.Attributes); the code imports it but calls none of its types.
namespace BraraNia.NPersist.Framework.Attributes
{
	internal sealed class AttributesNamespace
	{
	}
}
