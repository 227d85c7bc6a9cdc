using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  /// <summary>
  /// This class implements the IFeatureService interface. This is responsible to check for licensing
  /// and that so.
  /// </summary>
  internal sealed class FeatureServiceImpl : IFeatureService
  {
    #region IFeatureService Members

    bool IFeatureService.CheckFeature(string featureName)
    {
      // Every feature is reported as available, and ValidateFeature below never throws.
      return true;
    }

    void IFeatureService.ValidateFeature(string featureName)
    {
    }

    #endregion
  }
}
