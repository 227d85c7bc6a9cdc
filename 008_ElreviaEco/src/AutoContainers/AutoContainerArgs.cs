using Eco.Handles;

namespace Eco.AutoContainers
{
	/// <summary>How an auto container is made: the EcoSpace its element lives in, whether it is shown modal and which members it shows.</summary>
	public sealed class AutoContainerArgs
	{
		private readonly EcoSpace m_EcoSpace;
		private readonly bool m_Modal;
		private readonly AutoContainerMemberVisibility m_MemberVisibility;

		public AutoContainerArgs(EcoSpace ecoSpace) : this(ecoSpace, false, AutoContainerMemberVisibility.ProtectedOrHigher)
		{
		}

		public AutoContainerArgs(EcoSpace ecoSpace, bool modal, AutoContainerMemberVisibility memberVisibility)
		{
			m_EcoSpace = ecoSpace;
			m_Modal = modal;
			m_MemberVisibility = memberVisibility;
		}

		public EcoSpace EcoSpace
		{
			get { return m_EcoSpace; }
		}

		public bool Modal
		{
			get { return m_Modal; }
		}

		public AutoContainerMemberVisibility MemberVisibility
		{
			get { return m_MemberVisibility; }
		}
	}
}
