// Stands in for the NPersist framework's core types (BraraNia.NPersist.Framework: enums, context interfaces, exceptions).
using System;

namespace BraraNia.NPersist.Framework
{
	public enum SourceTypeEnum
	{
		MSSqlServer = 0,
		MSAccess = 1,
		Oracle = 2,
		InterBase = 3,
		Firebird = 4,
		MySql = 5,
		DB2 = 6,
		Sybase = 7,
		MsSqlServer = MSSqlServer,
		Access = MSAccess,
		Interbase = InterBase
	}

	public enum ProviderTypeEnum
	{
		SqlServer = 0,
		OleDb = 1,
		Odbc = 2,
		Bdp = 3
	}

	public enum ReferenceTypeEnum
	{
		None = 0,
		/// <summary>A single reference whose foreign key is in this property's table.</summary>
		OneToOne = 1,
		/// <summary>A single reference to the "one" end; its foreign key is in this class's table.</summary>
		ManyToOne = 2,
		/// <summary>The collection at the "one" end, the inverse of a ManyToOne reference.</summary>
		OneToMany = 3,
		ManyMany = 4,
		Aggregation = 5,
		OneOne = OneToOne,
		OneMany = ManyToOne
	}

	public enum InheritanceTypeEnum
	{
		None = 0,
		SingleTableInheritance = 1,
		ClassTableInheritance = 2
	}

	public enum AccessibilityEnum
	{
		Public = 0
	}

	public interface IContext
	{
	}

	public interface IContextManager
	{
	}

	public class MissingInterfaceException : Exception
	{
		public MissingInterfaceException(string message) : base(message)
		{
		}
	}
}
