using System;
namespace com.quavavio.starteam
{
    /// <summary> This class is used to represent instances of ServerException that report
    /// that a password is required for a foreign PVCS or VSS project or archive
    /// (CStPVCSException, CStVSSException, CStPvcsArchiveException and
    /// CStVssArchiveException).
    /// </summary>
    public class ForeignPasswordException : ServerException
    {
        // These error codes must match the server's definitions, since the client-side
        // code uses them to decide whether the reported condition is this kind of
        // server exception.
        private const int VSS_PROJECT_PASSWORD_REQUIRED = 214;
        private const int PVCS_PROJECT_PASSWORD_REQUIRED = 215;
        private const int VSS_ARCHIVE_PASSWORD_REQUIRED = 216;
        private const int PVCS_ARCHIVE_PASSWORD_REQUIRED = 217;

        /// <summary>
        /// These name fields are never assigned in this class.
        /// </summary>
        private static System.String VSS_PROJECT_PASSWORD_REQUIRED_NAME;
        private static System.String VSS_ARCHIVE_PASSWORD_REQUIRED_NAME;
        private static System.String PVCS_PROJECT_PASSWORD_REQUIRED_NAME;
        private static System.String PVCS_ARCHIVE_PASSWORD_REQUIRED_NAME;

        private System.String m_configPath;
        private int m_projectType;
        private bool m_bIsPVCS;
        private bool m_bIsVSS;

        /// <summary>
        /// Returns a ForeignPasswordException when the class name and error code match one of the
        /// four password-required cases, otherwise null. PVCS is tested before VSS, but the two
        /// tests never overlap, since each pairs a distinct class name with a distinct code.
        /// </summary>
        internal static ForeignPasswordException get(Server server, System.String className, System.String errorSource, int errorCode, System.String errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
        {
            // Does this instance represent a PVCS repository error?
            ForeignPasswordException retValue = forPVCSError(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
            if (retValue != null)
            {
                return retValue;
            }

            // Does this instance represent a VSS repository error?
            retValue = forVSSError(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
            if (retValue != null)
            {
                return retValue;
            }

            // There is no non-default message that we have support to handle for
            // this server exception...
            return null;
        }

        private static ForeignPasswordException forPVCSError(Server server, System.String className, System.String errorSource, int errorCode, System.String errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
        {
            // The && pairs bind tighter than ||, so each code is accepted only with its own
            // exception class; for example, code 215 from a CStVSSException is not a match.
            if (ServerException.isExceptionClass(className, "CStPVCSException") && errorCode == PVCS_PROJECT_PASSWORD_REQUIRED || ServerException.isExceptionClass(className, "CStPvcsArchiveException") && errorCode == PVCS_ARCHIVE_PASSWORD_REQUIRED)
            {
                ForeignPasswordException retValue = new ForeignPasswordException(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
                // m_projectType, m_bIsPVCS and m_bIsVSS are set only here and in forVSSError,
                // after construction, so the constructor itself leaves the project type at 0 and
                // both flags false.
                retValue.m_projectType = server.getPropertyEnums().PROJECT_TYPE_PVCS;
                retValue.m_bIsPVCS = true;
                return retValue;
            }
            return null;
        }

        private static ForeignPasswordException forVSSError(Server server, System.String className, System.String errorSource, int errorCode, System.String errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
        {
            if (ServerException.isExceptionClass(className, "CStVSSException") && errorCode == VSS_PROJECT_PASSWORD_REQUIRED || ServerException.isExceptionClass(className, "CStVssArchiveException") && errorCode == VSS_ARCHIVE_PASSWORD_REQUIRED)
            {
                ForeignPasswordException retValue = new ForeignPasswordException(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
                retValue.m_projectType = server.getPropertyEnums().PROJECT_TYPE_VISUAL_SOURCESAFE;
                retValue.m_bIsVSS = true;
                return retValue;
            }
            return null;
        }

        /// <summary>
        /// Private, so instances come only through get(). auxiliaryData must be non-null, because
        /// it is dereferenced for the "CfgIni" entry.
        /// </summary>
        private ForeignPasswordException(System.String className, System.String errorSource, int errorCode, System.String errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
            : base(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)
        {
            // A missing "CfgIni" entry leaves the config path null and passes null as the format
            // argument.
            m_configPath = (System.String)auxiliaryData.get("CfgIni");
            System.Object[] args = new System.Object[1];
            args[0] = m_configPath;
            // Replaces the server's message with a localized one built around the INI file path.
            setErrorMessage(Res.formatKey(ResIDs.BLANK_FOREIGN_PW_REQUIRED_FMT, args));
        }

        /// <summary> Return the full file name, including its absolute file path, of the
        /// INI file for the underlying foreign repository (if this instance of
        /// ForeignPasswordException is for a PVCS or VSS repository), otherwise
        /// null. This property will be set for both project-level and
        /// archive-level PVCS and VSS exceptions.
        /// </summary>
        public virtual System.String getConfigPath()
        {
            return m_configPath;
        }

        /// <summary> Return the integer-based project type constant that indicates what flavor
        /// of foreign repository (VSS, PVCS), or 0 if neither.
        /// </summary>
        /// <seealso cref="PropertyEnums">
        /// </seealso>
        public virtual int getProjectType()
        {
            return m_projectType;
        }

        /// <summary> Indicates whether or not this exception was for a foreign PVCS
        /// project or archive.
        /// </summary>
        public virtual bool isPVCS()
        {
            return m_bIsPVCS;
        }

        /// <summary> Indicates whether or not this exception was for a foreign VSS
        /// project or archive.
        /// </summary>
        public virtual bool isVSS()
        {
            return m_bIsVSS;
        }
    }
}
