/*
 * Abstract base for the generic attribute mappers that adds no members of its own and passes the
 * UML class, owning object mapper, member index and structural feature straight to the member
 * persistence mapper constructor.
 */
namespace Eco.Internal
{
	using Elrevia.Delphi;
	using Eco.DataRepresentation;
	using Eco.UmlRt;
	using System.Runtime.InteropServices;
	using Eco.Internal.Units;
	
	[TUnitName("Eco.Internal.BoldPMappers")]
	abstract public class TBoldAbstractGenericAttributeMapper : TBoldMemberPersistenceMapper
	{
		public TBoldAbstractGenericAttributeMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IStructuralFeature StructuralFeature)
			: base(umlClass, Owner, MemberIndex, StructuralFeature)
		{
		}
	}
}
