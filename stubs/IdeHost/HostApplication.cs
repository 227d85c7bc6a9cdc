// Stand-in for the IDE host's application object and its licence service. No licence is installed
// here, so the licence service refuses every feature.
using System.ComponentModel;
using Elrevia.Studio.Interop;

namespace IdeHost
{
    public class HostApplication : IInteropHostApplication, IInteropLicenseServices
    {
        public IInteropLicenseServices LicenseServices
        {
            get { return this; }
        }

        public void ValidateFeature(string feature)
        {
            throw new LicenseException(typeof(HostApplication), null, "No licence for " + feature);
        }

        public bool CheckFeature(string feature)
        {
            return false;
        }
    }
}
