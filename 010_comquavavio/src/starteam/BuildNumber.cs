namespace com.quavavio.starteam
{
	using System;
	using com.ms.vjsharp.lang;
	
	/// <summary>
	/// Manages build and release numbers automatically.
	/// </summary>
	public class BuildNumber
	{
		private static string PRODUCT_NAME;
		
		/// <summary>
		/// These constants match the values returned by the getters below, which return literals,
		/// so a version change must update both.
		/// </summary>
		private const int MAJOR_VERSION = 7;
		
		private const int MINOR_VERSION = 0;
		
		private const int DOT_VERSION = 0;
		
		/// <summary>
		/// An incrementing integer.  Record the build number for any release.
		/// </summary>
		private const int BUILD_NUMBER = 128;
		
		/// <summary>
		/// Record the release number for the project of this class.
		/// </summary>
		private static string PRODUCT_RELEASE;
		
		private BuildNumber()
		{
		}
		
		/// <summary>
		/// Returns the product name of the StarTeam core.
		/// </summary>
		/// <returns>"StarTeam SDK"</returns>
		public static string getProductName()
		{
			return "StarTeam SDK";
		}
		
		/// <summary>
		/// Returns the major version number.
		/// </summary>
		/// <returns>the major version number</returns>
		public static int getMajorVersion()
		{
			return 7;
		}
		
		/// <summary>
		/// Returns the minor version number.
		/// </summary>
		/// <returns>the minor version number</returns>
		public static int getMinorVersion()
		{
			return 0;
		}
		
		/// <summary>
		/// Returns the dot release number.
		/// </summary>
		/// <returns>the dot release number</returns>
		public static int getDotRelease()
		{
			return 0;
		}
		
		/// <summary>
		/// Returns the build number.
		/// </summary>
		/// <returns>the build number</returns>
		public static int getBuildNumber()
		{
			return BUILD_NUMBER;
		}
		
		/// <summary>
		/// Major and minor versions (and the dot release version if it's nonzero.) 
		/// </summary>
		private static string MAJORMINOR_STRING;
		
		private static string MAJORMINORDOT_STRING;
		
		private static string USER_VERSION_STRING;
		
		/// <summary>
		/// Returns the user version.
		/// </summary>
		/// <returns>
		/// the user version
		/// <p>
		/// <code>
		///  e.g. "1.0"
		/// </code>
		/// </p>
		/// </returns>
		public static string getVersionString()
		{
			return USER_VERSION_STRING;
		}
		
		/// <summary>
		/// A formatted string including all relevant build info. 
		/// </summary>
		private static string FULL_VERSION_STRING;
		
		/// <summary>
		/// Returns the build string.
		/// </summary>
		/// <returns>
		/// the build string
		/// <p>
		/// <code>
		/// e.g. "1.1.1-builtMMM d yyyy"
		/// </code>
		/// </p>
		/// </returns>
		public static string getBuildString()
		{
			return FULL_VERSION_STRING;
		}
		
		/// <summary>
		/// Same as getVersionBuildString(), but with some more comments.
		/// </summary>
		/// <returns>
		/// the display string
        /// <p>
        /// <code>
        /// e.g. "StarTeam 6.2 (build 321262 Jul 12 2006)"
        /// </code>
        /// </p>
		/// </returns>
		public static string getDisplayString()
		{
			// We'd have used getVersionBuildString(),
			// but that's in another package.
			System.String ver = getProductName() + ' ' + USER_VERSION_STRING;
			// The format resource receives the product name with the version string as argument 0
			// and the build number as argument 1.
			java.lang.Integer buildNumber = new java.lang.Integer(BUILD_NUMBER);
			System.String key = ResIDs.BUILD_NUMBER_DISPLAY_FMT;
            object[] args = new object[2];
			args[0] = ver;
			args[1] = buildNumber;
			return Res.formatKey(key, args);
		}
		
		/// <summary>
		/// The current build of StarTeam core code. 
		/// </summary>
		private static string CURRENT_BUILD;
		
		/// <summary>
		/// Used only by the toplevel Version class.
		/// </summary>
		[System.ObsoleteAttribute]
		public static string currentBuild()
		{
			// Returns whatever CURRENT_BUILD holds; the field is static and is not assigned in
			// this class.
			return CURRENT_BUILD;
		}
		
		/// <summary>
		/// Used only by the toplevel Version class.
		/// 
		/// <para>
		/// The current release of StarTeam core code.
		/// </para>
		/// </summary>
		/// <returns>
		/// the product release
		/// <p>
		/// <code>
		/// e.g. "July, 2006"
		/// </code>
		/// </p>
		/// </returns>
		[System.ObsoleteAttribute]
		public static string currentRelease()
		{
			return PRODUCT_RELEASE;
		}
		
		/// <summary>
		/// Metadata cloning method.
		/// </summary>
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Metadata toString() method.
		/// </summary>
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
