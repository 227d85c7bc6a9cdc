using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>
	/// The context of one item of what a handle holds: the handle's own context, with the item type
	/// of its static type. Column expressions are written in it.
	/// </summary>
	internal sealed class ItemStaticContext : IStaticContext
	{
		private readonly IStaticContext m_Owner;

		public ItemStaticContext(IStaticContext owner)
		{
			m_Owner = owner;
		}

		IEcoTypeSystem IStaticContext.TypeSystem
		{
			get { return m_Owner.TypeSystem; }
		}

		IClassifier IStaticContext.StaticUmlType
		{
			get { return HandleUtils.ItemType(m_Owner.StaticUmlType); }
		}

		IExternalVariableList IStaticContext.VariableList
		{
			get { return m_Owner.VariableList; }
		}

		IOclTypeService IStaticContext.OclTypeService
		{
			get { return m_Owner.OclTypeService; }
		}

		IOclPsTypeService IStaticContext.OclPsTypeService
		{
			get { return m_Owner.OclPsTypeService; }
		}

		IActionLanguageTypeService IStaticContext.ActionLanguageTypeService
		{
			get { return m_Owner.ActionLanguageTypeService; }
		}
	}
}
