// Stands in for the NPersist framework's O/R mapping model (BraraNia.NPersist.Framework.Mapping): domain, class, property, source, table and column maps.
using System;
using System.Collections;
using System.Data;

namespace BraraNia.NPersist.Framework.Mapping
{
	public interface IMap
	{
		string Name { get; set; }
		object GetMetaData(string key);
		void SetMetaData(string key, object value);
	}

	public interface IDomainMap : IMap
	{
		string RootNamespace { get; set; }
		string Source { get; set; }
		ArrayList ClassMaps { get; }
		ArrayList SourceMaps { get; }
		IClassMap GetClassMap(string name);
		ISourceMap GetSourceMap();
		ISourceMap GetSourceMap(string name);
		void Copy(IDomainMap mapObject);
		object DeepClone();
	}

	public interface ISourceMap : IMap
	{
		IDomainMap DomainMap { get; set; }
		string ConnectionString { get; set; }
		ProviderTypeEnum ProviderType { get; set; }
		SourceTypeEnum SourceType { get; set; }
		string Schema { get; set; }
		ArrayList TableMaps { get; }
		ITableMap GetTableMap(string name);
	}

	public interface ITableMap : IMap
	{
		ISourceMap SourceMap { get; set; }
		ArrayList ColumnMaps { get; }
		IColumnMap GetColumnMap(string name);
		ArrayList GetPrimaryKeyColumnMaps();
	}

	public interface IColumnMap : IMap
	{
		ITableMap TableMap { get; set; }
		DbType DataType { get; set; }
		DbType DbType { get; set; }
		string SpecificDataType { get; set; }
		int Size { get; set; }
		int Precision { get; set; }
		int Scale { get; set; }
		bool AllowNulls { get; set; }
		bool IsPrimaryKey { get; set; }
		bool IsAutoIncrease { get; set; }
		bool IsForeignKey { get; set; }
		string PrimaryKeyTable { get; set; }
		string PrimaryKeyColumn { get; set; }
		ITableMap GetPrimaryKeyTableMap();
	}

	public interface IClassMap : IMap
	{
		IDomainMap DomainMap { get; set; }
		string Source { get; set; }
		string Table { get; set; }
		string TypeColumn { get; set; }
		string TypeValue { get; set; }
		string InheritsClass { get; set; }
		InheritanceTypeEnum InheritanceType { get; set; }
		ArrayList PropertyMaps { get; }
		IPropertyMap GetPropertyMap(string name);
		ArrayList GetAllPropertyMaps();
		ArrayList GetNonInheritedPropertyMaps();
		ArrayList GetIdentityPropertyMaps();
		IClassMap GetInheritedClassMap();
		ISourceMap GetSourceMap();
		ITableMap GetTableMap();
		IColumnMap GetTypeColumnMap();
	}

	public interface IPropertyMap : IMap
	{
		IClassMap ClassMap { get; set; }
		string DataType { get; set; }
		string ItemType { get; set; }
		bool IsCollection { get; set; }
		ReferenceTypeEnum ReferenceType { get; set; }
		AccessibilityEnum Accessibility { get; set; }
		bool IsIdentity { get; set; }
		int IdentityIndex { get; set; }
		bool IsReadOnly { get; set; }
		bool CascadingCreate { get; set; }
		bool CascadingDelete { get; set; }
		string Inverse { get; set; }
		string Table { get; set; }
		string Column { get; set; }
		ArrayList AdditionalColumns { get; }
		string IdColumn { get; set; }
		ITableMap GetTableMap();
		IColumnMap GetColumnMap();
		ArrayList GetAdditionalColumnMaps();
		ArrayList GetAllColumnMaps();
		IColumnMap GetIdColumnMap();
		ArrayList GetAdditionalIdColumnMaps();
		IClassMap GetReferencedClassMap();
		IPropertyMap GetInversePropertyMap();
	}

	/// <summary>Name and meta data shared by every map; maps sort by name.</summary>
	public abstract class MapBase : IMap, IComparable
	{
		private string m_Name = "";
		private Hashtable m_MetaData = new Hashtable();

		public virtual string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public virtual object GetMetaData(string key)
		{
			return m_MetaData[key];
		}

		public virtual void SetMetaData(string key, object value)
		{
			m_MetaData[key] = value;
		}

		public virtual int CompareTo(object obj)
		{
			return string.Compare(Name, ((IMap)obj).Name, StringComparison.OrdinalIgnoreCase);
		}

		internal void CopyMapBase(MapBase target)
		{
			target.m_Name = m_Name;
			target.m_MetaData = (Hashtable)m_MetaData.Clone();
		}

		internal static object Find(ArrayList maps, string name)
		{
			if (name == null) return null;
			foreach (IMap map in maps)
				if (string.Compare(map.Name, name, true) == 0) return map;
			return null;
		}
	}

	public class DomainMap : MapBase, IDomainMap
	{
		private string m_RootNamespace = "";
		private string m_Source = "";
		private ArrayList m_ClassMaps = new ArrayList();
		private ArrayList m_SourceMaps = new ArrayList();

		public virtual string RootNamespace
		{
			get { return m_RootNamespace; }
			set { m_RootNamespace = value; }
		}

		/// <summary>Name of the domain's default source map.</summary>
		public virtual string Source
		{
			get { return m_Source; }
			set { m_Source = value; }
		}

		public virtual ArrayList ClassMaps
		{
			get { return m_ClassMaps; }
		}

		public virtual ArrayList SourceMaps
		{
			get { return m_SourceMaps; }
		}

		public virtual IClassMap GetClassMap(string name)
		{
			if (name != null && m_RootNamespace != null && m_RootNamespace.Length > 0 && name.StartsWith(m_RootNamespace + "."))
				name = name.Substring(m_RootNamespace.Length + 1);
			return (IClassMap)Find(m_ClassMaps, name);
		}

		/// <summary>The default source map (named by Source); the only one when Source is unset.</summary>
		public virtual ISourceMap GetSourceMap()
		{
			ISourceMap sourceMap = GetSourceMap(m_Source);
			if (sourceMap == null && (m_Source == null || m_Source.Length == 0) && m_SourceMaps.Count == 1)
				sourceMap = (ISourceMap)m_SourceMaps[0];
			return sourceMap;
		}

		public virtual ISourceMap GetSourceMap(string name)
		{
			return (ISourceMap)Find(m_SourceMaps, name);
		}

		/// <summary>Copies this domain's settings, class maps and source maps into mapObject.</summary>
		public virtual void Copy(IDomainMap mapObject)
		{
			DomainMap target = (DomainMap)mapObject;
			CopyMapBase(target);
			target.m_RootNamespace = m_RootNamespace;
			target.m_Source = m_Source;
			target.m_ClassMaps.Clear();
			target.m_SourceMaps.Clear();
			foreach (ClassMap classMap in m_ClassMaps)
				classMap.CloneInto(target);
			foreach (SourceMap sourceMap in m_SourceMaps)
				sourceMap.CloneInto(target);
		}

		public virtual object DeepClone()
		{
			DomainMap clone = new DomainMap();
			Copy(clone);
			return clone;
		}
	}

	public class SourceMap : MapBase, ISourceMap
	{
		private IDomainMap m_DomainMap;
		private string m_ConnectionString = "";
		private ProviderTypeEnum m_ProviderType;
		private SourceTypeEnum m_SourceType;
		private string m_Schema = "";
		private ArrayList m_TableMaps = new ArrayList();

		/// <summary>Setting the domain map adds this source map to it.</summary>
		public virtual IDomainMap DomainMap
		{
			get { return m_DomainMap; }
			set
			{
				if (m_DomainMap == value) return;
				if (m_DomainMap != null) m_DomainMap.SourceMaps.Remove(this);
				m_DomainMap = value;
				if (value != null) value.SourceMaps.Add(this);
			}
		}

		public virtual string ConnectionString
		{
			get { return m_ConnectionString; }
			set { m_ConnectionString = value; }
		}

		public virtual ProviderTypeEnum ProviderType
		{
			get { return m_ProviderType; }
			set { m_ProviderType = value; }
		}

		public virtual SourceTypeEnum SourceType
		{
			get { return m_SourceType; }
			set { m_SourceType = value; }
		}

		public virtual string Schema
		{
			get { return m_Schema; }
			set { m_Schema = value; }
		}

		public virtual ArrayList TableMaps
		{
			get { return m_TableMaps; }
		}

		public virtual ITableMap GetTableMap(string name)
		{
			return (ITableMap)Find(m_TableMaps, name);
		}

		internal void CloneInto(IDomainMap domainMap)
		{
			SourceMap clone = new SourceMap();
			CopyMapBase(clone);
			clone.m_ConnectionString = m_ConnectionString;
			clone.m_ProviderType = m_ProviderType;
			clone.m_SourceType = m_SourceType;
			clone.m_Schema = m_Schema;
			clone.DomainMap = domainMap;
			foreach (TableMap tableMap in m_TableMaps)
				tableMap.CloneInto(clone);
		}
	}

	public class TableMap : MapBase, ITableMap
	{
		private ISourceMap m_SourceMap;
		private ArrayList m_ColumnMaps = new ArrayList();

		/// <summary>Setting the source map adds this table map to it.</summary>
		public virtual ISourceMap SourceMap
		{
			get { return m_SourceMap; }
			set
			{
				if (m_SourceMap == value) return;
				if (m_SourceMap != null) m_SourceMap.TableMaps.Remove(this);
				m_SourceMap = value;
				if (value != null) value.TableMaps.Add(this);
			}
		}

		public virtual ArrayList ColumnMaps
		{
			get { return m_ColumnMaps; }
		}

		public virtual IColumnMap GetColumnMap(string name)
		{
			return (IColumnMap)Find(m_ColumnMaps, name);
		}

		public virtual ArrayList GetPrimaryKeyColumnMaps()
		{
			ArrayList result = new ArrayList();
			foreach (IColumnMap columnMap in m_ColumnMaps)
				if (columnMap.IsPrimaryKey) result.Add(columnMap);
			return result;
		}

		internal void CloneInto(ISourceMap sourceMap)
		{
			TableMap clone = new TableMap();
			CopyMapBase(clone);
			clone.SourceMap = sourceMap;
			foreach (ColumnMap columnMap in m_ColumnMaps)
				columnMap.CloneInto(clone);
		}
	}

	public class ColumnMap : MapBase, IColumnMap
	{
		private ITableMap m_TableMap;
		private DbType m_DataType = DbType.AnsiString;
		private string m_SpecificDataType = "";
		private int m_Size;
		private int m_Precision;
		private int m_Scale;
		private bool m_AllowNulls;
		private bool m_IsPrimaryKey;
		private bool m_IsAutoIncrease;
		private bool m_IsForeignKey;
		private string m_PrimaryKeyTable = "";
		private string m_PrimaryKeyColumn = "";

		/// <summary>Setting the table map adds this column map to it.</summary>
		public virtual ITableMap TableMap
		{
			get { return m_TableMap; }
			set
			{
				if (m_TableMap == value) return;
				if (m_TableMap != null) m_TableMap.ColumnMaps.Remove(this);
				m_TableMap = value;
				if (value != null) value.ColumnMaps.Add(this);
			}
		}

		public virtual DbType DataType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		/// <summary>The same setting as DataType.</summary>
		public virtual DbType DbType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		public virtual string SpecificDataType
		{
			get { return m_SpecificDataType; }
			set { m_SpecificDataType = value; }
		}

		public virtual int Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		public virtual int Precision
		{
			get { return m_Precision; }
			set { m_Precision = value; }
		}

		public virtual int Scale
		{
			get { return m_Scale; }
			set { m_Scale = value; }
		}

		public virtual bool AllowNulls
		{
			get { return m_AllowNulls; }
			set { m_AllowNulls = value; }
		}

		public virtual bool IsPrimaryKey
		{
			get { return m_IsPrimaryKey; }
			set { m_IsPrimaryKey = value; }
		}

		public virtual bool IsAutoIncrease
		{
			get { return m_IsAutoIncrease; }
			set { m_IsAutoIncrease = value; }
		}

		public virtual bool IsForeignKey
		{
			get { return m_IsForeignKey; }
			set { m_IsForeignKey = value; }
		}

		public virtual string PrimaryKeyTable
		{
			get { return m_PrimaryKeyTable; }
			set { m_PrimaryKeyTable = value; }
		}

		public virtual string PrimaryKeyColumn
		{
			get { return m_PrimaryKeyColumn; }
			set { m_PrimaryKeyColumn = value; }
		}

		/// <summary>The table a foreign key column points to, in the same source map.</summary>
		public virtual ITableMap GetPrimaryKeyTableMap()
		{
			if (m_TableMap == null || m_TableMap.SourceMap == null) return null;
			return m_TableMap.SourceMap.GetTableMap(m_PrimaryKeyTable);
		}

		internal void CloneInto(ITableMap tableMap)
		{
			ColumnMap clone = (ColumnMap)MemberwiseClone();
			CopyMapBase(clone);
			clone.m_TableMap = null;
			clone.TableMap = tableMap;
		}
	}

	public class ClassMap : MapBase, IClassMap
	{
		private IDomainMap m_DomainMap;
		private string m_Source = "";
		private string m_Table = "";
		private string m_TypeColumn = "";
		private string m_TypeValue = "";
		private string m_InheritsClass = "";
		private InheritanceTypeEnum m_InheritanceType;
		private ArrayList m_PropertyMaps = new ArrayList();

		/// <summary>Setting the domain map adds this class map to it.</summary>
		public virtual IDomainMap DomainMap
		{
			get { return m_DomainMap; }
			set
			{
				if (m_DomainMap == value) return;
				if (m_DomainMap != null) m_DomainMap.ClassMaps.Remove(this);
				m_DomainMap = value;
				if (value != null) value.ClassMaps.Add(this);
			}
		}

		/// <summary>Name of the source map; empty means the domain's.</summary>
		public virtual string Source
		{
			get { return m_Source; }
			set { m_Source = value; }
		}

		public virtual string Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		public virtual string TypeColumn
		{
			get { return m_TypeColumn; }
			set { m_TypeColumn = value; }
		}

		public virtual string TypeValue
		{
			get { return m_TypeValue; }
			set { m_TypeValue = value; }
		}

		public virtual string InheritsClass
		{
			get { return m_InheritsClass; }
			set { m_InheritsClass = value; }
		}

		public virtual InheritanceTypeEnum InheritanceType
		{
			get { return m_InheritanceType; }
			set { m_InheritanceType = value; }
		}

		public virtual ArrayList PropertyMaps
		{
			get { return m_PropertyMaps; }
		}

		/// <summary>A property of this class or, failing that, of a superclass.</summary>
		public virtual IPropertyMap GetPropertyMap(string name)
		{
			IPropertyMap propertyMap = (IPropertyMap)Find(m_PropertyMaps, name);
			if (propertyMap == null)
			{
				IClassMap super = GetInheritedClassMap();
				if (super != null) propertyMap = super.GetPropertyMap(name);
			}
			return propertyMap;
		}

		/// <summary>Inherited properties first; a property declared again here replaces the inherited one.</summary>
		public virtual ArrayList GetAllPropertyMaps()
		{
			ArrayList result = new ArrayList();
			IClassMap super = GetInheritedClassMap();
			if (super != null)
			{
				foreach (IPropertyMap propertyMap in super.GetAllPropertyMaps())
					if (Find(m_PropertyMaps, propertyMap.Name) == null) result.Add(propertyMap);
			}
			result.AddRange(m_PropertyMaps);
			return result;
		}

		public virtual ArrayList GetNonInheritedPropertyMaps()
		{
			return new ArrayList(m_PropertyMaps);
		}

		/// <summary>The identity properties, in IdentityIndex order.</summary>
		public virtual ArrayList GetIdentityPropertyMaps()
		{
			ArrayList result = new ArrayList();
			foreach (IPropertyMap propertyMap in GetAllPropertyMaps())
				if (propertyMap.IsIdentity) result.Add(propertyMap);
			IPropertyMap[] sorted = (IPropertyMap[])result.ToArray(typeof(IPropertyMap));
			int[] keys = new int[sorted.Length];
			for (int i = 0; i < sorted.Length; i++) keys[i] = sorted[i].IdentityIndex;
			Array.Sort(keys, sorted);
			return new ArrayList(sorted);
		}

		public virtual IClassMap GetInheritedClassMap()
		{
			if (m_InheritsClass == null || m_InheritsClass.Length == 0 || m_DomainMap == null) return null;
			return m_DomainMap.GetClassMap(m_InheritsClass);
		}

		public virtual ISourceMap GetSourceMap()
		{
			if (m_DomainMap == null) return null;
			if (m_Source != null && m_Source.Length > 0) return m_DomainMap.GetSourceMap(m_Source);
			return m_DomainMap.GetSourceMap();
		}

		/// <summary>The class's table; a subclass naming none shares its superclass's.</summary>
		public virtual ITableMap GetTableMap()
		{
			if (m_Table == null || m_Table.Length == 0)
			{
				IClassMap super = GetInheritedClassMap();
				return super == null ? null : super.GetTableMap();
			}
			ISourceMap sourceMap = GetSourceMap();
			return sourceMap == null ? null : sourceMap.GetTableMap(m_Table);
		}

		public virtual IColumnMap GetTypeColumnMap()
		{
			string typeColumn = m_TypeColumn;
			IClassMap super = GetInheritedClassMap();
			if ((typeColumn == null || typeColumn.Length == 0) && super != null)
				return super.GetTypeColumnMap();
			if (typeColumn == null || typeColumn.Length == 0) return null;
			ITableMap tableMap = GetTableMap();
			return tableMap == null ? null : tableMap.GetColumnMap(typeColumn);
		}

		internal void CloneInto(IDomainMap domainMap)
		{
			ClassMap clone = (ClassMap)MemberwiseClone();
			CopyMapBase(clone);
			clone.m_DomainMap = null;
			clone.m_PropertyMaps = new ArrayList();
			clone.DomainMap = domainMap;
			foreach (PropertyMap propertyMap in m_PropertyMaps)
				propertyMap.CloneInto(clone);
		}
	}

	public class PropertyMap : MapBase, IPropertyMap
	{
		private IClassMap m_ClassMap;
		private string m_DataType = "";
		private string m_ItemType = "";
		private bool m_IsCollection;
		private ReferenceTypeEnum m_ReferenceType;
		private AccessibilityEnum m_Accessibility;
		private bool m_IsIdentity;
		private int m_IdentityIndex;
		private bool m_IsReadOnly;
		private bool m_CascadingCreate;
		private bool m_CascadingDelete;
		private string m_Inverse = "";
		private string m_Table = "";
		private string m_Column = "";
		private ArrayList m_AdditionalColumns = new ArrayList();
		private string m_IdColumn = "";
		private ArrayList m_AdditionalIdColumns = new ArrayList();

		/// <summary>Setting the class map adds this property map to it.</summary>
		public virtual IClassMap ClassMap
		{
			get { return m_ClassMap; }
			set
			{
				if (m_ClassMap == value) return;
				if (m_ClassMap != null) m_ClassMap.PropertyMaps.Remove(this);
				m_ClassMap = value;
				if (value != null) value.PropertyMaps.Add(this);
			}
		}

		public virtual string DataType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		/// <summary>Element type of a collection property.</summary>
		public virtual string ItemType
		{
			get { return m_ItemType; }
			set { m_ItemType = value; }
		}

		public virtual bool IsCollection
		{
			get { return m_IsCollection; }
			set { m_IsCollection = value; }
		}

		public virtual ReferenceTypeEnum ReferenceType
		{
			get { return m_ReferenceType; }
			set { m_ReferenceType = value; }
		}

		public virtual AccessibilityEnum Accessibility
		{
			get { return m_Accessibility; }
			set { m_Accessibility = value; }
		}

		public virtual bool IsIdentity
		{
			get { return m_IsIdentity; }
			set { m_IsIdentity = value; }
		}

		public virtual int IdentityIndex
		{
			get { return m_IdentityIndex; }
			set { m_IdentityIndex = value; }
		}

		public virtual bool IsReadOnly
		{
			get { return m_IsReadOnly; }
			set { m_IsReadOnly = value; }
		}

		public virtual bool CascadingCreate
		{
			get { return m_CascadingCreate; }
			set { m_CascadingCreate = value; }
		}

		public virtual bool CascadingDelete
		{
			get { return m_CascadingDelete; }
			set { m_CascadingDelete = value; }
		}

		/// <summary>Name of the property at the other end of the reference.</summary>
		public virtual string Inverse
		{
			get { return m_Inverse; }
			set { m_Inverse = value; }
		}

		/// <summary>Table of the property; empty means the class's.</summary>
		public virtual string Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		public virtual string Column
		{
			get { return m_Column; }
			set { m_Column = value; }
		}

		public virtual ArrayList AdditionalColumns
		{
			get { return m_AdditionalColumns; }
		}

		/// <summary>Column in the property's own table holding the owner's id (collections in a separate table).</summary>
		public virtual string IdColumn
		{
			get { return m_IdColumn; }
			set { m_IdColumn = value; }
		}

		public virtual ITableMap GetTableMap()
		{
			if (m_ClassMap == null) return null;
			if (m_Table == null || m_Table.Length == 0) return m_ClassMap.GetTableMap();
			ISourceMap sourceMap = m_ClassMap.GetSourceMap();
			return sourceMap == null ? null : sourceMap.GetTableMap(m_Table);
		}

		public virtual IColumnMap GetColumnMap()
		{
			return GetColumn(m_Column);
		}

		public virtual ArrayList GetAdditionalColumnMaps()
		{
			return GetColumns(m_AdditionalColumns);
		}

		public virtual ArrayList GetAllColumnMaps()
		{
			ArrayList result = new ArrayList();
			IColumnMap columnMap = GetColumnMap();
			if (columnMap != null) result.Add(columnMap);
			result.AddRange(GetAdditionalColumnMaps());
			return result;
		}

		public virtual IColumnMap GetIdColumnMap()
		{
			return GetColumn(m_IdColumn);
		}

		public virtual ArrayList GetAdditionalIdColumnMaps()
		{
			return GetColumns(m_AdditionalIdColumns);
		}

		/// <summary>The class a reference or collection property points to (ItemType for collections).</summary>
		public virtual IClassMap GetReferencedClassMap()
		{
			if (m_ClassMap == null || m_ClassMap.DomainMap == null) return null;
			string typeName = m_IsCollection && m_ItemType != null && m_ItemType.Length > 0 ? m_ItemType : m_DataType;
			return m_ClassMap.DomainMap.GetClassMap(typeName);
		}

		public virtual IPropertyMap GetInversePropertyMap()
		{
			if (m_Inverse == null || m_Inverse.Length == 0) return null;
			IClassMap refClassMap = GetReferencedClassMap();
			return refClassMap == null ? null : refClassMap.GetPropertyMap(m_Inverse);
		}

		private IColumnMap GetColumn(string name)
		{
			if (name == null || name.Length == 0) return null;
			ITableMap tableMap = GetTableMap();
			return tableMap == null ? null : tableMap.GetColumnMap(name);
		}

		private ArrayList GetColumns(ArrayList names)
		{
			ArrayList result = new ArrayList();
			foreach (string name in names)
			{
				IColumnMap columnMap = GetColumn(name);
				if (columnMap != null) result.Add(columnMap);
			}
			return result;
		}

		internal void CloneInto(IClassMap classMap)
		{
			PropertyMap clone = (PropertyMap)MemberwiseClone();
			CopyMapBase(clone);
			clone.m_ClassMap = null;
			clone.m_AdditionalColumns = new ArrayList(m_AdditionalColumns);
			clone.m_AdditionalIdColumns = new ArrayList(m_AdditionalIdColumns);
			clone.ClassMap = classMap;
		}
	}
}
