namespace Eco.Ide.VS2005
{
    /// <summary>
    /// This class hold version information about Eco. You can update version information here.
    /// 
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Editing these values changes the version information the class describes.
        /// </summary>
        public const string CompanyName = "RalleVex AB";
        public const string ProductName = "ECO";
        public const string ProductVersion = "4.0";
    }
}
