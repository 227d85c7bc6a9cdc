using System;
using System.Globalization;
using System.Text;
using Eco.DataRepresentation;

namespace Eco.Persistence
{
	/// <summary>
	/// The id of an object whose key is the value of its key columns (the key mappers other than
	/// the default one): one value, or several for a key of more columns. Key is the value of a
	/// one-column key, else the values joined into one string, so that equal keys give equal ids.
	/// </summary>
	[Serializable]
	public sealed class KeyValueId : ObjectId
	{
		private readonly object[] m_Values;

		public KeyValueId(object[] values, int classId) : base(classId)
		{
			m_Values = values;
		}

		public KeyValueId(object[] values, int classId, int timestamp) : base(classId, timestamp)
		{
			m_Values = values;
		}

		/// <summary>The values of the key columns, in column order.</summary>
		public object[] Values
		{
			get { return m_Values; }
		}

		public override object Key
		{
			get
			{
				if (m_Values.Length == 1)
					return m_Values[0];
				StringBuilder result = new StringBuilder();
				for (int i = 0; i < m_Values.Length; i++)
				{
					if (i > 0)
						result.Append('|');
					result.Append(Convert.ToString(m_Values[i], CultureInfo.InvariantCulture));
				}
				return result.ToString();
			}
		}

		public override bool IsStorable
		{
			get { return true; }
		}

		public override ObjectId CloneWithClassId(int classId)
		{
			return new KeyValueId(m_Values, classId, Timestamp);
		}
	}
}
