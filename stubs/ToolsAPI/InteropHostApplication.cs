// Stand-in for the IDE host's interop API (Elrevia.Studio.Interop): the host application object
// that the add-in packages ask for host services; the host program sets it when it starts.
namespace Elrevia.Studio.Interop
{
    public interface IInteropHostApplication
    {
        IInteropLicenseServices LicenseServices { get; }
    }

    /// <summary>The host's licence service: whether a product feature is licensed.</summary>
    public interface IInteropLicenseServices
    {
        /// <summary>Throws when the feature is not licensed.</summary>
        void ValidateFeature(string feature);

        bool CheckFeature(string feature);
    }

    public static class InteropHostApplication
    {
        public static IInteropHostApplication HostApplication { get; set; }
    }
}
