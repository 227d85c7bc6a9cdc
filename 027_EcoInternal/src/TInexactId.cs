/*
 * Identifier for an object whose exact class may not be known yet. It wraps an object id together
 * with a key definition and the system mapper, and two instances are equal when key definition,
 * key and timestamp agree and their classes are related by inheritance in either direction. The
 * hash leaves out the class so that equal instances share a bucket when used as Hashtable keys.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Eco.Internal.Units;

namespace Eco.Internal
{
	using Eco.Persistence;
	using Eco.DataRepresentation;
    using Eco.Persistence.ORMapping;
    
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TInexactId
	{
		private TBoldSystemPersistenceMapper fSystemMapper;
		private KeyDefinition fKeyDef;
		private ObjectId fInnerId;

		public TInexactId(ObjectId InnerId, KeyDefinition KeyDef, TBoldSystemPersistenceMapper SystemMapper)
		{
			fSystemMapper = SystemMapper;
			fInnerId = InnerId;
			fKeyDef = KeyDef;
		}

		override public bool Equals(object obj)
		{
			bool result;
			TInexactId inexactId;
			TBoldObjectPersistenceMapper Mapper;
			TBoldObjectPersistenceMapper OtherMapper;
			if (obj is TInexactId)
			{
				inexactId = (TInexactId) obj;
				result = object.Equals(inexactId.KeyDef, KeyDef);
				result = result && inexactId.InnerId.Key.Equals(InnerId.Key);
				result = result && inexactId.InnerId.Timestamp == InnerId.Timestamp;
				if (result)
				{
					// Class ids are resolved to object mappers so that the inheritance test can be
					// made.
					Mapper = fSystemMapper.ObjectPersistenceMappers[InnerId.ClassId];
					OtherMapper = fSystemMapper.ObjectPersistenceMappers[inexactId.InnerId.ClassId];
					// Example: ids with equal key and timestamp, one of class A and one of a
					// subclass of A, are equal; if the classes are siblings with neither deriving
					// from the other, they are not.
					result = result && (Mapper.BoldIsA(OtherMapper) || OtherMapper.BoldIsA(Mapper));
				}
			}
			else
				result = false;
			return result;
		}

		override public int GetHashCode()
		{
			int result;
			// Class id is left out on purpose: ids that Equals treats as the same can carry
			// different class ids, and they must still hash alike.
			result = InnerId.Key.GetHashCode() ^ InnerId.Timestamp;
			return result;
		}

		[System.ComponentModel.Browsable(false)]
		public ObjectId InnerId
		{
			get
			{
				return fInnerId;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public KeyDefinition KeyDef
		{
			get
			{
				return fKeyDef;
			}
		}
	}
}
