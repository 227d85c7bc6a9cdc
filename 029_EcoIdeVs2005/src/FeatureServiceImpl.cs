/*
 * Feature service that accepts every feature name: CheckFeature always returns true, and
 * ValidateFeature never throws.
 */
namespace Eco.Ide.VS2005
{
    public sealed class FeatureServiceImpl : IFeatureService
    {
        public FeatureServiceImpl()
        {
        }

        public bool CheckFeature(string featureName)
        {
            return true;
        }

        public void ValidateFeature(string featureName)
        {
        }
    }
}
