/*
 * Abstract formatter for OLEDate values, with static factories that choose an implementation by
 * platform: OLEDateFormatNative instances on Win32, and elsewhere OLEDateFormatJava wrappers
 * around java.text.DateFormat. The style factories accept only SHORT and LONG and throw
 * IllegalArgumentException for any other value before the platform is checked. The two
 * local-instance factories take no style; off Win32 they fall back to the validating factories
 * with fixed styles.
 */
#region Using Directives




#endregion

using com.ms.vjsharp.cor;
namespace com.quavavio.util
{
    public abstract class OLEDateFormat
    {
        public abstract string format(OLEDate date);
        #region Public Constructors
        /// <summary>
        /// These values equal java.text.DateFormat.SHORT and LONG, which lets OLEDateFormatJava
        /// pass a validated style straight to DateFormat.
        /// </summary>
        public const int SHORT = 3;
        public const int LONG = 1;
        [JavaFlags(4)]
        protected internal OLEDateFormat()
        {
        }
        #endregion Public Constructors

        #region Public Methods

        public static OLEDateFormat getLocalDateTimeInstance()
        {
            // Off Win32 the fallback is a short date with a long time, built through the
            // validating factory.
            if (Platform.isWin32())
            {
                return OLEDateFormatNative.getLocalDateTimeInstanceNative();
            }
            return OLEDateFormat.getDateTimeInstance(OLEDateFormat.SHORT, OLEDateFormat.LONG);
        }

        public static OLEDateFormat getLocalDateInstance()
        {
            if (Platform.isWin32())
            {
                return OLEDateFormatNative.getLocalDateInstanceNative();
            }
            // Off Win32 the fallback is a short date.
            return OLEDateFormat.getDateInstance(OLEDateFormat.SHORT);
        }

        public static OLEDateFormat getTimeInstance(int style)
        {
            // Any style other than 3 or 1 is rejected, including java.text.DateFormat's MEDIUM and
            // FULL values.
            if (style != OLEDateFormat.SHORT && style != OLEDateFormat.LONG)
            {
                object[] objects = new object[]
                {
                    new java.lang.Integer(style)
                };
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_TIME_STYLE_FMT, objects));
            }
            else
            {
                if (Platform.isWin32())
                {
                    return OLEDateFormatNative.getTimeInstanceNative(style);
                }
                return OLEDateFormatJava.getTimeInstanceJava(style);
            }
        }

        public static OLEDateFormat getDateInstance(int style)
        {
            if (style != OLEDateFormat.SHORT && style != OLEDateFormat.LONG)
            {
                object[] objects = new object[]
                {
                    new java.lang.Integer(style)
                };
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_DATE_STYLE_FMT, objects));
            }
            else
            {
                if (Platform.isWin32())
                {
                    return OLEDateFormatNative.getDateInstanceNative(style);
                }
                return OLEDateFormatJava.getDateInstanceJava(style);
            }
        }
        public static OLEDateFormat getDateTimeInstance(int dateStyle, int timeStyle)
        {
            // The date style is checked first, so when both styles are invalid the error names the
            // date style.
            if (dateStyle != OLEDateFormat.SHORT && dateStyle != OLEDateFormat.LONG)
            {
                object[] objects = new object[]
                {
                    new java.lang.Integer(dateStyle)
                };
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_DATE_STYLE_FMT, objects));
            }
            else
            {
                if (timeStyle != OLEDateFormat.SHORT && timeStyle != OLEDateFormat.LONG)
                {
                    object[] objects = new object[]
                    {
                        new java.lang.Integer(timeStyle)
                    };
                    throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_TIME_STYLE_FMT, objects));
                }
                else
                {
                    // Both styles have passed validation before the platform is chosen, so either
                    // implementation receives only SHORT or LONG.
                    if (Platform.isWin32())
                    {
                        return OLEDateFormatNative.getDateTimeInstanceNative(dateStyle, timeStyle);
                    }
                    return OLEDateFormatJava.getDateTimeInstanceJava(dateStyle, timeStyle);
                }
            }
        }

        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        #endregion Public Methods
    }
}
