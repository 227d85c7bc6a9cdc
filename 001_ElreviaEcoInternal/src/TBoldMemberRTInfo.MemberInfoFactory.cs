using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	public abstract partial class TBoldMemberRTInfo
	{
		/// <summary>
		/// The class reference of the member infos: the virtual constructors the attribute and
		/// association end infos override. A member info is abstract, so the base creates none.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MemberInfoFactory : DelphiClassRef
		{
			public static MemberInfoFactory Instance;
			public static MemberInfoFactory TheInstance;

			public MemberInfoFactory()
			{
				FInstanceTypeHandle = typeof(TBoldMemberRTInfo).TypeHandle;
			}

			/// <summary>
			/// Instance and TheInstance are the same object. TBoldMemberRTInfo's class constructor
			/// is run here, before the class reference is used.
			/// </summary>
			static MemberInfoFactory()
			{
				Instance = new MemberInfoFactory();
				TheInstance = Instance;
				RuntimeHelpers.RunClassConstructor(typeof(TBoldMemberRTInfo).TypeHandle);
			}

			/// <summary>
			/// Each constructor throws InvalidOperationException naming TBoldMemberRTInfo. Only
			/// class references that override it create member infos.
			/// </summary>
			protected internal virtual object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldAttribute MoldAttribute)
			{
				throw new InvalidOperationException(typeof(TBoldMemberRTInfo).Name);
			}

			public virtual object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole)
			{
				throw new InvalidOperationException(typeof(TBoldMemberRTInfo).Name);
			}

			public virtual object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole, short InnerLinkDummy)
			{
				throw new InvalidOperationException(typeof(TBoldMemberRTInfo).Name);
			}

			public virtual object Create(TBoldClassTypeInfo ClassTypeInfo, TMoldMember moldMember, ChangeableKind Changeability)
			{
				throw new InvalidOperationException(typeof(TBoldMemberRTInfo).Name);
			}
		}
	}
}
