using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised for every dataset and field error (Db unit).
    /// </summary>
    public class EDatabaseError : Exception
    {
        /// <summary>
        /// The class reference of EDatabaseError; the references of its descendants derive from
        /// it and override the virtual constructors.
        /// </summary>
        [CLSCompliant(false)]
        public class __n39a486dc23cae4b577812dc3 : DelphiClassFactoryBase
        {
            public static DelphiClassRef Instance;

            public static readonly __n39a486dc23cae4b577812dc3 __nb235c1e93c71e7796b98d39c = new __n39a486dc23cae4b577812dc3(typeof(EDatabaseError));

            public __n39a486dc23cae4b577812dc3()
            {
                FInstanceTypeHandle = typeof(EDatabaseError).TypeHandle;
            }

            private __n39a486dc23cae4b577812dc3(Type AType)
            {
                FInstanceTypeHandle = AType.TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return Activator.CreateInstance(InstanceType);
            }

            public virtual object __n44d8890f883820620ec58307(string Msg)
            {
                return Activator.CreateInstance(InstanceType, Msg);
            }

            public virtual object __n44d8890f883820620ec58307(string Msg, Exception InnerException)
            {
                return Activator.CreateInstance(InstanceType, Msg, InnerException);
            }
        }

        /// <summary>
        /// The same class reference under the name other parts use.
        /// </summary>
        [CLSCompliant(false)]
        public class DatabaseErrorFactoryBase : __n39a486dc23cae4b577812dc3
        {
            /// <summary>
            /// The class reference of EDatabaseError (the parent descendants' references name).
            /// </summary>
            public static new DelphiClassRef Instance = __nb235c1e93c71e7796b98d39c;
        }

        public EDatabaseError() : base()
        {
        }

        public EDatabaseError(string Msg) : base(Msg)
        {
        }

        public EDatabaseError(string Msg, Exception InnerException) : base(Msg, InnerException)
        {
        }
    }
}
