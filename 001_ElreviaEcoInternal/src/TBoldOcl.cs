namespace Eco.Internal
{
	using System;
	using Elrevia.Delphi;
	using Eco.ObjectRepresentation;
	using Eco.UmlRt;

	public partial class TBoldOcl
	{
		/// <summary>The class reference (metaclass) of TBoldOcl.</summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class ObjectHandle : DelphiClassRef
		{
			public ObjectHandle()
			{
				this.FInstanceTypeHandle = typeof(TBoldOcl).TypeHandle;
			}
		}

		public IElement Evaluate(string expression)
		{
			return Evaluate(expression, null, null, null, null);
		}

		/// <summary>An empty expression gives the root itself (as an empty expression of a handle does).</summary>
		public IElement Evaluate(IElement root, string expression)
		{
			if (root != null && (expression == null || expression.Trim().Length == 0))
				expression = "self";
			return Evaluate(expression, root, null, null, null);
		}

		public IElement Evaluate(IElement root, IClassifier context, IExternalVariableList variables, string expression)
		{
			return Evaluate(expression, root, context, null, variables);
		}

		/// <summary>
		/// Finds the parsed form of an expression. A parsed expression is kept in ValueTable and lent
		/// to one evaluation at a time; while it is lent, the expression is parsed again into a private
		/// entry. Every fetch asks for a new semantics pass, because the tree binds the variables of
		/// the environment it is checked in (self, external variables), and these are new for each
		/// call. A syntax error raises EBoldOCLError with the position of the fault; nothing is kept.
		/// </summary>
		internal void ParseExpression(string Expression, bool forceFirstPass, ref TBoldOclEntry te, IClassifier Context)
		{
			if (Expression == null)
			{
				te = null;
				return;
			}
			TBoldOclEntry cached = (TBoldOclEntry) ValueTable[Expression];
			if ((cached != null) && !cached.UsedByOtherEvaluation)
			{
				te = cached;
			}
			else
			{
				te = new TBoldOclEntry(Expression);
				te.Ocl = new TBoldOclParser(Expression, GetLexTable(), GetYaccTable()).Parse();
				te.Model = TypeSystem;
				if (cached == null)
				{
					te.OwnedByDictionary = true;
					ValueTable[Expression] = te;
				}
			}
			te.UsedByOtherEvaluation = te.OwnedByDictionary;
			te.firstSemanticPass = true;
		}
	}
}
