// Stands in for the Elrevia Data Provider's (BDP) parameter and parameter collection (Elrevia.Data.Common.BdpParameter).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Elrevia.Data.Common
{
	/// <summary>A command parameter; BdpType/BdpSubType carry the provider's own type on top of DbType.</summary>
	public class BdpParameter : DbParameter, ICloneable
	{
		private DbType m_DbType = DbType.String;
		private bool m_DbTypeSet;
		private object m_Value;

		public BdpParameter()
		{
			Direction = ParameterDirection.Input;
			SourceColumn = string.Empty;
			ParameterName = string.Empty;
		}

		public BdpParameter(string parameterName, object value) : this()
		{
			ParameterName = parameterName;
			Value = value;
		}

		public BdpType BdpType { get; set; }

		public BdpType BdpSubType { get; set; }

		public override DbType DbType
		{
			get { return m_DbType; }
			set { m_DbType = value; m_DbTypeSet = true; }
		}

		/// <summary>Whether DbType was set (else the served provider infers it from the value).</summary>
		internal bool DbTypeSet
		{
			get { return m_DbTypeSet; }
		}

		public override ParameterDirection Direction { get; set; }

		public override bool IsNullable { get; set; }

		public override string ParameterName { get; set; }

		public override int Size { get; set; }

		public override string SourceColumn { get; set; }

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; }

		public override object Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public override void ResetDbType()
		{
			m_DbType = DbType.String;
			m_DbTypeSet = false;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>The parameters of a BdpCommand, found by name (with or without a leading marker) or position.</summary>
	public class BdpParameterCollection : DbParameterCollection
	{
		private readonly List<BdpParameter> m_Items = new List<BdpParameter>();

		private static BdpParameter Cast(object value)
		{
			BdpParameter parameter = value as BdpParameter;
			if (parameter == null)
				throw new InvalidCastException("Only BdpParameter objects can be added.");
			return parameter;
		}

		private static string Bare(string name)
		{
			return name != null && name.Length > 0 && (name[0] == '@' || name[0] == ':' || name[0] == '?') ? name.Substring(1) : name;
		}

		public override int Count
		{
			get { return m_Items.Count; }
		}

		public override object SyncRoot
		{
			get { return ((ICollection)m_Items).SyncRoot; }
		}

		public override int Add(object value)
		{
			m_Items.Add(Cast(value));
			return m_Items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
				Add(value);
		}

		public override void Clear()
		{
			m_Items.Clear();
		}

		public override bool Contains(object value)
		{
			return m_Items.Contains(value as BdpParameter);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) != -1;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)m_Items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		protected override DbParameter GetParameter(int index)
		{
			return m_Items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index == -1)
				throw new IndexOutOfRangeException(parameterName);
			return m_Items[index];
		}

		public override int IndexOf(object value)
		{
			return m_Items.IndexOf(value as BdpParameter);
		}

		public override int IndexOf(string parameterName)
		{
			string bare = Bare(parameterName);
			for (int i = 0; i < m_Items.Count; i++)
				if (string.Equals(Bare(m_Items[i].ParameterName), bare, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		public override void Insert(int index, object value)
		{
			m_Items.Insert(index, Cast(value));
		}

		public override void Remove(object value)
		{
			m_Items.Remove(value as BdpParameter);
		}

		public override void RemoveAt(int index)
		{
			m_Items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index != -1)
				m_Items.RemoveAt(index);
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			m_Items[index] = Cast(value);
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			int index = IndexOf(parameterName);
			if (index == -1)
				throw new IndexOutOfRangeException(parameterName);
			m_Items[index] = Cast(value);
		}
	}
}
