using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	// Each class reference keeps its own single instance (the class constructors of ADODB.cs
	// assign it), so one class's reference never replaces another's.

	public partial class TParameters
	{
		public partial class TParametersMeta
		{
			/// <summary>
			/// new hides the base metaclass's Instance. Static fields are not virtual, so code
			/// reading Instance through a base metaclass name gets the base's reference, not this
			/// one.
			/// </summary>
			public static new DelphiClassRef Instance;
		}
	}

	public partial class EADOError
	{
		public partial class EADOErrorMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADOConnection
	{
		public partial class TADOConnectionMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TParameter
	{
		public partial class TParameterMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TCustomADODataSet
	{
		public partial class TCustomADODataSetMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADODataSet
	{
		public partial class TADODataSetMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TRDSConnection
	{
		public partial class TRDSConnectionMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADOBlobStream
	{
		public partial class TADOBlobStreamMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADOTable
	{
		public partial class TADOTableMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADOQuery
	{
		public partial class TADOQueryMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class TADOStoredProc
	{
		public partial class TADOStoredProcMeta
		{
			public static new DelphiClassRef Instance;
		}
	}

	public partial class CoConnection
	{
		public partial class CoConnectionMeta
		{
			/// <summary>
			/// The Co* metaclasses declare Instance without new; each field still belongs to its
			/// own class only.
			/// </summary>
			public static DelphiClassRef Instance;
		}
	}

	public partial class CoCommand
	{
		public partial class CoCommandMeta
		{
			public static DelphiClassRef Instance;
		}
	}

	public partial class CoRecordset
	{
		public partial class CoRecordsetMeta
		{
			public static DelphiClassRef Instance;
		}
	}

	public partial class CoParameter
	{
		public partial class CoParameterMeta
		{
			public static DelphiClassRef Instance;
		}
	}
}
