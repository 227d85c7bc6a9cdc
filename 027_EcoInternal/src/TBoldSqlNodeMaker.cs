using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.DataRepresentation;

namespace Eco.Internal
{
	/// <summary>
	/// Turns the lightweight OCL tree of a condition (the TBoldOLW nodes the OCL service made)
	/// into SQL nodes: RootNode for the expression, SQLVarBindings for its external variables
	/// (self and the variables given with the query).
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlNodeMaker")]
	public class TBoldSqlNodeMaker : TBoldOLWNodeVisitor
	{
		private readonly TBoldOclCondition fCondition;
		private readonly TBoldSqlNodeList fSQLVarBindings = new TBoldSqlNodeList();
		private readonly Dictionary<TBoldOLWVariableBinding, TBoldSqlVariableBinding> fBindings = new Dictionary<TBoldOLWVariableBinding, TBoldSqlVariableBinding>();
		private TBoldSqlNode fRootNode;
		private TBoldSqlNode fMade;

		public TBoldSqlNodeMaker(TBoldOclCondition Condition)
		{
			fCondition = Condition;
		}

		/// <summary>Makes the SQL nodes of the condition.</summary>
		public void Execute()
		{
			if (fCondition == null)
				return;
			// Every binding of Env is made first, so the external ones are listed in
			// SQLVarBindings in Env order, even when the expression never uses them.
			foreach (TBoldOLWVariableBinding binding in fCondition.Env)
				BindingFor(binding);
			fRootNode = Make(fCondition.RootNode);
		}

		public TBoldSqlNode RootNode
		{
			get { return fRootNode; }
		}

		/// <summary>The external variables (TBoldSqlVariableBinding) of the expression.</summary>
		public TBoldSqlNodeList SQLVarBindings
		{
			get { return fSQLVarBindings; }
		}

		private TBoldSqlNode Make(TBoldOLWNode node)
		{
			if (node == null)
				return null;
			// fMade is cleared before and after, so a visit that makes nothing yields null and is
			// refused instead of returning a child's node. Nested calls for args leave it null
			// too.
			fMade = null;
			node.AcceptVisitor(this);
			TBoldSqlNode result = fMade;
			fMade = null;
			if (result == null)
				throw new NotSupportedException("The expression cannot be evaluated in the database");
			return result;
		}

		private TBoldSqlVariableBinding BindingFor(TBoldOLWVariableBinding binding)
		{
			TBoldSqlVariableBinding result;
			// There is one SQL binding per OCL binding, so every reference to a variable shares
			// the same node.
			if (fBindings.TryGetValue(binding, out result))
				return result;
			object value = binding.IsObjectValued ? (object)binding.ObjectIds : binding.Value;
			result = new TBoldSqlVariableBinding(binding.Position, binding.VariableName, binding.ClassIndex, binding.IsExternal, value);
			fBindings.Add(binding, result);
			if (binding.IsExternal)
				fSQLVarBindings.Add(result);
			return result;
		}

		public override void VisitTBoldOLWOperation(TBoldOLWOperation N)
		{
			TBoldSqlOperation result = new TBoldSqlOperation(N.Position, N.SymbolName);
			foreach (TBoldOLWNode arg in N.Args)
				result.Args.Add(Make(arg));
			fMade = result;
		}

		public override void VisitTBoldOLWIteration(TBoldOLWIteration N)
		{
			TBoldSqlIteration result = new TBoldSqlIteration(N.Position, N.SymbolName, BindingFor(N.LoopVar));
			foreach (TBoldOLWNode arg in N.Args)
				result.Args.Add(Make(arg));
			fMade = result;
		}

		public override void VisitTBoldOLWMember(TBoldOLWMember N)
		{
			fMade = new TBoldSqlMember(N.Position, Make(N.MemberOf), N.MemberIndex);
		}

		public override void VisitTBoldOLWLiteral(TBoldOLWLiteral N)
		{
			object value = N.Value;
			if (value is string)
				fMade = new TBoldSqlStrLiteral(N.Position, (string)value);
			else if (value is Enum)
				fMade = new TBoldSqlEnumLiteral(N.Position, value.ToString(), Convert.ToInt32(value));
			else if (value is bool)
				fMade = new TBoldSqlIntLiteral(N.Position, (bool)value ? 1 : 0);
			else if (value is int || value is short || value is byte || value is sbyte || value is ushort)
				fMade = new TBoldSqlIntLiteral(N.Position, Convert.ToInt32(value));
			else if (value is long || value is uint || value is ulong || value is double || value is float || value is decimal)
			{
				double d = Convert.ToDouble(value);
				// Only long, uint and ulong values can become int literals: 5L gives int 5, and
				// 3000000000L gives a float literal. A double 5.0 always stays a float literal.
				if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue && !(value is double || value is float || value is decimal))
					fMade = new TBoldSqlIntLiteral(N.Position, (int)d);
				else
					fMade = new TBoldSqlFloatLiteral(N.Position, d);
			}
			else if (value is DateTime)
				fMade = new TBoldSqlDateLiteral(N.Position, (DateTime)value);
			else if (value is TimeSpan)
				fMade = new TBoldSqlTimeLiteral(N.Position, (TimeSpan)value);
			else
				throw new NotSupportedException(string.Format("A constant of type {0} cannot be evaluated in the database", value == null ? "null" : value.GetType().Name));
		}

		public override void VisitTBoldOLWTypeNode(TBoldOLWTypeNode N)
		{
			fMade = new TBoldSqlTypeNode(N.Position, N.ClassIndex);
		}

		public override void VisitTBoldOLWVariableBinding(TBoldOLWVariableBinding N)
		{
			fMade = BindingFor(N);
		}

		public override void VisitTBoldOLWVariableReference(TBoldOLWVariableReference N)
		{
			fMade = new TBoldSqlVariableReference(N.Position, BindingFor(N.Binding));
		}
	}
}
