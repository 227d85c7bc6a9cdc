namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public abstract partial class TBoldMember
    {
        /// <summary>
        /// The class reference of TBoldMember.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MemberFactory : DelphiClassRef
        {
            public static readonly MemberFactory Instance = new MemberFactory();

            public MemberFactory()
            {
                FInstanceTypeHandle = typeof(TBoldMember).TypeHandle;
            }

            /// <summary>
            /// Makes the member of the given kind for one owning object.
            /// </summary>
            public virtual object CreateInstance(TBoldObject OwningObject, TBoldMemberRTInfo MemberRTInfo)
            {
                object result = Activator.CreateInstance(InstanceType, new object[] { OwningObject, MemberRTInfo });
                return result;
            }
        }
    }
}
