/*
 * Holds the resource key names used by this package; Res inherits them and reads the matching
 * strings.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    public class ResIDs
    {
        public ResIDs()
            : base()
        {
        }
        /// <summary>
        /// GROUP_NAME is filled with a property name and a value, and INVALID_PROPERTY_TYPE with a
        /// numeric type code.
        /// </summary>
        public static readonly string GROUP_NAME = "GroupName";
        public static readonly string INVALID_PROPERTY_TYPE = "InvalidPropertyType";
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
