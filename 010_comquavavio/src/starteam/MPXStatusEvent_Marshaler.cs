/*
 * Receives status changes as an integer code, one of the five constants 0 to 4 declared here,
 * together with an exception argument.
 */
namespace com.quavavio.starteam
{
    public interface MPXStatusEvent_Marshaler : MPXEventMarshaler
    {
        public const int EXCEPTION = 0;
        public const int ENABLED = 1;
        public const int DISABLED = 2;
        public const int ONLINE = 3;
        public const int OFFLINE = 4;

        void handleMPXStatusEvent(int type, MPXException ex);
    }
}
