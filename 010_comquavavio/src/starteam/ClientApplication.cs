/*
 * Keeps a single process-wide application name in a static field and builds a client description
 * from it. getDescription joins the name, an "SDK " plus build string part, a Java runtime part
 * and an OS part with "; ". The private helpers read JVM system properties and fall back to other
 * properties or fixed text when a value is missing or empty. The private constructor means the
 * class is used only through its static methods.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using System;
    
    public partial class ClientApplication
    {
        /// <summary>
        /// Shared by every caller in the process; getName returns null until setName has been
        /// called.
        /// </summary>
        private static string m_name;

        private ClientApplication()
        {
        }

        /// <summary>
        /// Returns the name of the application.
        /// </summary>
        /// <returns>A string containing the name of the application.</returns>
        /// <seealso cref="ClientApplication.setName"/>
        public static string getName()
        {
            return ClientApplication.m_name;
        }

        /// <summary>
        /// Sets the name of the application.
        /// </summary>
        /// <param name="name">The name of the application</param>
        /// <seealso cref="ClientApplication.getName"/>
        public static void setName(string name)
        {
            // A null name is reported through Assert.nullArgument before any assignment is made.
            if (name == null)
            {
                com.quavavio.util.Assert.nullArgument("String", "name");
            }
            ClientApplication.m_name = name;
        }

        /// <summary>
        /// Returns a string containing information about the client application.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The returned string contains, separated by <c>"; "</c>:
        /// </para>
        /// <list type="bullet">
        /// <item>
        /// <description>The application name.</description>
        /// </item>
        /// <item>
        /// <description>The SDK version.</description>
        /// </item>
        /// <item>
        /// <description>The runtime version.</description>
        /// </item>
        /// <item>
        /// <description>The OS version.</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <returns>A string containing info about the client application.</returns>
        /// <seealso cref="ClientApplication.getName"/>
        public static string getDescription()
        {
            // For a name "Sync" the result begins "Sync; SDK " plus the build string, followed by
            // "; ", the Java part, "; " and the OS name.
            string separator = "; ";
            java.lang.StringBuffer description = new java.lang.StringBuffer();
            description.append(ClientApplication.getName());
            description.append(separator);
            description.append(ClientApplication.getSDKDescription());
            description.append(separator);
            description.append(ClientApplication.getJavaDescription());
            description.append(separator);
            description.append(ClientApplication.getOSName());
            return description.ToString();
        }

        private static string getSDKDescription()
        {
            java.lang.StringBuffer description = new java.lang.StringBuffer("SDK ");
            description.append(BuildNumber.getBuildString());
            return description.ToString();
        }

        private static string getJavaName()
        {
            // A missing or empty java.vm.name becomes "Java", so callers always get a non-empty
            // name.
            string name = java.lang.System.getProperty("java.vm.name");
            if (name == null || StringImpl.length(name) == 0)
            {
                name = "Java";
            }
            return name;
        }

        private static bool isHotspotClientVM()
        {
            string name = StringImpl.toLowerCase(ClientApplication.getJavaName());
            int hotspotIndex = StringImpl.indexOf(name, "hotspot");
            int clientIndex = StringImpl.indexOf(name, "client");
            int result;
            // "client" must come after "hotspot" in the lowercased name. For "java hotspot(tm)
            // client vm", hotspot is at 5 and client at 17, giving true; "client hotspot" gives
            // false.
            if (hotspotIndex >= 0 && clientIndex > hotspotIndex)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result != 0;
        }

        private static string getJavaVendor()
        {
            // java.vm.vendor is tried first, then java.vendor, then the empty string, so isSunVM
            // never lowercases null.
            string vendor = java.lang.System.getProperty("java.vm.vendor");
            if (vendor == null || StringImpl.length(vendor) == 0)
            {
                vendor = java.lang.System.getProperty("java.vendor");
            }
            if (vendor == null)
            {
                vendor = "";
            }
            return vendor;
        }

        private static bool isSunVM()
        {
            string vendor = StringImpl.toLowerCase(ClientApplication.getJavaVendor());
            // Lowercasing first makes this prefix test ignore case.
            return StringImpl.startsWith(vendor, "sun microsystems");
        }

        private static string getJavaVersion()
        {
            // Same fallback chain as getJavaVendor: java.vm.version, then java.version, then the
            // empty string.
            string version = java.lang.System.getProperty("java.vm.version");
            if (version == null || StringImpl.length(version) == 0)
            {
                version = java.lang.System.getProperty("java.version");
            }
            if (version == null)
            {
                version = "";
            }
            return version;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
