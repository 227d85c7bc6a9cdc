using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavavio.starteam
{
    /// <java-name>
    /// com/quavavio/starteam/ProductCodes
    /// </java-name>
    public class ProductCodes
    {
        /// <summary>
        /// Included in Standard edition.
        /// </summary>
        public const int STANDARD = 31;
        
        /// <summary>
        /// Included in Enterprise edition.
        /// </summary>
        public const int ENTERPRISE = 36;
        
        /// <summary>
        /// The ID of the 'StarDisk' feature.
        /// </summary>
        public const int STARDISK = 35;
        
        /// <summary>
        /// The ID of the 'Customization' feature.
        /// </summary>
        public const int CUSTOMIZATION = 37;
        
        /// <summary>
        /// The ID of the 'Taskmaster' feature (new for 3.0)
        /// </summary>
        public const int TASKS = 38;
        
        /// <summary>
        /// The ID of the 'Requirements' feature (new for 4.2)
        /// </summary>
        public const int REQUIREMENTS = 39;
        
        /// <summary>
        /// The ID of the 'Elite' feature (new for 5.0)
        /// </summary>
        public const int ELITE = 40;
        
        /// <summary>
        /// The ID of the 'MPX' feature.
        /// </summary>
        public const int MPX = 42;
        
        /// <summary>
        /// Only constants; not meant to be instantiated.
        /// </summary>
        private ProductCodes()
        {
        }

        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(32769)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
