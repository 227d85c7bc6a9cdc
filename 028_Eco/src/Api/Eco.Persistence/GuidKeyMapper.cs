using System;
using Eco.DataRepresentation;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
	/// <summary>
	/// A key of one column holding a GUID that the mapper makes for each new object before it is
	/// written; no table or round trip to the database is needed.
	/// </summary>
	public class GuidKeyMapper : AttributeKeyMapper
	{
		public override IdAllocationMode GetIdAllocationMode()
		{
			return IdAllocationMode.amReserved;
		}

		public override void ReserveId()
		{
		}

		public override ObjectId NewIdPreUpdate(IDatabase database, ObjectId oldId)
		{
			return new KeyValueId(new object[] { Guid.NewGuid() }, oldId.ClassId);
		}

		/// <summary>A column that holds the GUID as text or binary gives the same Guid back.</summary>
		public override ObjectId IdFromFields(IField[] fields, System.Collections.ArrayList attributemappings, int classId, int timeStamp)
		{
			KeyValueId id = (KeyValueId)base.IdFromFields(fields, attributemappings, classId, timeStamp);
			object value = id.Values[0];
			if (value is string)
				id.Values[0] = new Guid((string)value);
			else if (value is byte[])
				id.Values[0] = new Guid((byte[])value);
			return id;
		}
	}
}
