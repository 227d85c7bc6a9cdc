/*
 * Maps a server security exception, given by class name and error code, to a localized message
 * from the resource table; only the two listed codes of either security class get text.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.names
{
    internal class ExceptionUtils
    {
        [JavaFlags(26)]
        private static string SECURITY_EXCEPTION1;
        [JavaFlags(26)]
        private static string SECURITY_EXCEPTION2;

        public static string getServerExceptionMessage(string className, int errorCode)
        {
            if (StringImpl.equals("CStSecurityException", (object) className) || StringImpl.equals("SecurityException", (object) className))
            {
                int num = errorCode;
                switch (num)
                {
                    case 10001:
                        return Res.getString(ResIDs.SERVER_MSG_INVALID_USER_NAME);
                    case 10002:
                        return Res.getString(ResIDs.SERVER_MSG_INVALID_PASSWORD);
                }
            }
            // Any other class name or code gets null, so callers need their own fallback message.
            return null;
        }
    }
}
