/*
 * Defines service identifiers, each a whole multiple of 65536. Their low 16 bits are zero, so any
 * value below 65536 can be added without changing the service part. For example, MAIL (7 × 65536 =
 * 458752) plus 5 gives 458757, and dividing by 65536 gives 7 back.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam.vts.commands
{
    [JavaFlags(32)]
    class ServiceID
    {
        /// <summary>
        /// The multipliers run 1 to 13 in the order PROFILE, MERGE, COMPONENTSECURITYSERVICE,
        /// except BOOKMARK, which is 16.
        /// </summary>
        public const int NOTIFY = 65536;
        public const int ATTACHMENT = 131072;
        public const int FILTERQUERY = 196608;
        public const int FILTERQUERY2 = 262144;
        public const int CLASSINFO = 327680;
        public const int CLASSCATALOG = 393216;
        public const int MAIL = 458752;
        public const int ITEMDATA = 524288;
        public const int TREEITEMDATA = 589824;
        public const int OBJECTDATA = 655360;
        public const int BOOKMARK = 1048576;
        public const int PROFILE = 720896;
        public const int MERGE = 786432;
        public const int COMPONENTSECURITYSERVICE = 851968;

        public ServiceID()
        {
        }

        /// <summary>
        /// This override is virtual, unlike those in the sealed command classes, so a subclass can
        /// replace it.
        /// </summary>
        [JavaFlags(0x8004)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x8001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
