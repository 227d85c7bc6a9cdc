using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A constant of an OCL expression.</summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public abstract class TBoldSqlLiteral : TBoldSqlNode
	{
		protected TBoldSqlLiteral(int Position) : base(Position)
		{
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			// The base visit runs first, so a visitor sees each node as a TBoldSqlLiteral before
			// its own kind. The same order holds in every subclass.
			base.AcceptVisitor(V);
			V.VisitTBoldSqlLiteral(this);
		}
	}

	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlStrLiteral : TBoldSqlLiteral
	{
		private readonly string fStrValue;

		public TBoldSqlStrLiteral(int Position, string StrValue) : base(Position)
		{
			fStrValue = StrValue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlStrLiteral(this);
		}

		public string StrValue
		{
			get { return fStrValue; }
		}
	}

	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlFloatLiteral : TBoldSqlLiteral
	{
		/// <summary>
		/// The node maker puts every double, float and decimal here, and whole numbers that do not
		/// fit in an int.
		/// </summary>
		private readonly double fFloatValue;

		public TBoldSqlFloatLiteral(int Position, double FloatValue) : base(Position)
		{
			fFloatValue = FloatValue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlFloatLiteral(this);
		}

		public double FloatValue
		{
			get { return fFloatValue; }
		}
	}

	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlIntLiteral : TBoldSqlLiteral
	{
		/// <summary>
		/// The node maker also stores booleans here, as 1 for true and 0 for false.
		/// </summary>
		private readonly int fIntValue;

		public TBoldSqlIntLiteral(int Position, int IntValue) : base(Position)
		{
			fIntValue = IntValue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlIntLiteral(this);
		}

		public int IntValue
		{
			get { return fIntValue; }
		}
	}

	/// <summary>An enumeration value: its name and its number (-1 when it has none), as stored.</summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlEnumLiteral : TBoldSqlLiteral
	{
		private readonly string fName;
		private readonly int fIntvalue;

		/// <summary>
		/// Both the name and the number are kept, as the node maker gives them.
		/// </summary>
		public TBoldSqlEnumLiteral(int Position, string Name, int Intvalue) : base(Position)
		{
			fName = Name;
			fIntvalue = Intvalue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlEnumLiteral(this);
		}

		public string Name
		{
			get { return fName; }
		}

		public int Intvalue
		{
			get { return fIntvalue; }
		}
	}

	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlDateLiteral : TBoldSqlLiteral
	{
		private readonly DateTime fDateValue;

		public TBoldSqlDateLiteral(int Position, DateTime DateValue) : base(Position)
		{
			fDateValue = DateValue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlDateLiteral(this);
		}

		public DateTime DateValue
		{
			get { return fDateValue; }
		}
	}

	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlTimeLiteral : TBoldSqlLiteral
	{
		private readonly TimeSpan fTimeValue;

		public TBoldSqlTimeLiteral(int Position, TimeSpan TimeValue) : base(Position)
		{
			fTimeValue = TimeValue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlTimeLiteral(this);
		}

		public TimeSpan TimeValue
		{
			get { return fTimeValue; }
		}
	}
}
