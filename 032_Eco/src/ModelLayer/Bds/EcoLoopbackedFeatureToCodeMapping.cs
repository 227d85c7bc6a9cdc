/*
 * Shared base for features whose values are reached through numbered loopback slots. Each mapping
 * names a public int constant, chained to the previous mapping's constant so the indices run on
 * from Eco_FirstMember. It also generates get and set calls on eco_Content that pass that
 * constant. PreviousFeatureMapping must be set before CreateLoopbackIndexField runs, because it
 * decides the constant's start value.
 */
using System.CodeDom;

using Eco.ModelLayer;
using Eco.Handles;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	public abstract class EcoLoopbackedFeatureToCodeMapping : EcoFeatureToCodeMapping
	{
		internal EcoClassToCodeMapping classMapping;
		private EcoLoopbackedFeatureToCodeMapping m_previousFeatureMapping;

		internal abstract string NewName();

		public EcoLoopbackedFeatureToCodeMapping()
		{}

		internal string getLoopbackIndexFieldName(string name)
		{
			// Returns the name unchanged, so the field declaration and its references use the same
			// identifier.
			return name;
		}

		public EcoLoopbackedFeatureToCodeMapping PreviousFeatureMapping
		{
			get { return this.m_previousFeatureMapping; }
			set { this.m_previousFeatureMapping = value; }
		}

		internal virtual int LoopbackIndicesUsed()
		{
			return 1;
		}

		protected CodeExpression CreateLoopBackIndexReference()
		{
			return new CodeFieldReferenceExpression(
				new CodeTypeReferenceExpression("Eco_LoopbackIndices"),
				this.getLoopbackIndexFieldName(NewName()));
		}

		/// <summary>
		/// For "get" this builds this.eco_Content.get_MemberByIndex(Eco_LoopbackIndices.X); for
		/// "set" it also passes the property's value cast to object.
		/// </summary>
		protected CodeMethodInvokeExpression MemberAccess(string getset)
		{
			CodePropertyReferenceExpression contentExpression = new CodePropertyReferenceExpression(new
				CodeThisReferenceExpression(), "eco_Content");
			string methodName = getset + "_MemberByIndex";
			CodeMethodInvokeExpression contentMemberRef = new
				CodeMethodInvokeExpression(contentExpression, methodName, CreateLoopBackIndexReference());
			if (getset == "set")
				contentMemberRef.Parameters.Add(new CodeCastExpression(typeof(object), new CodePropertySetValueReferenceExpression()));

			return contentMemberRef;
		}

		protected CodeMemberField CreateLoopbackIndexField()
		{
			CodeMemberField field = new CodeMemberField(typeof(int),
				getLoopbackIndexFieldName(NewName()));
			field.Attributes = MemberAttributes.Const | MemberAttributes.Public;
			// The first mapping starts at Eco_FirstMember, and each later one is the previous
			// constant plus the slots that mapping used; for example, a previous "Name" using 1
			// slot gives Name + 1.
			if (this.PreviousFeatureMapping == null)
				field.InitExpression = new CodeFieldReferenceExpression(null, "Eco_FirstMember");
			else
			{
				CodeTypeReferenceExpression className = null;
				// Only Delphi qualifies the previous constant with the Eco_LoopbackIndices type;
				// other languages reference it unqualified.
				if (this.classMapping.codeGenerator.Language == TypeDictionary.Delphi)
					className = new CodeTypeReferenceExpression("Eco_LoopbackIndices");
                field.InitExpression = new CodeBinaryOperatorExpression(
                    new CodeFieldReferenceExpression(className,
                    getLoopbackIndexFieldName(PreviousFeatureMapping.NewName())),
                    CodeBinaryOperatorType.Add, 
					new CodePrimitiveExpression(PreviousFeatureMapping.LoopbackIndicesUsed()));
			}

			return field;
		}

		/// <summary>
		/// Compares base type, array rank and argument count, then the type arguments recursively,
		/// so List&lt;int&gt; and List&lt;string&gt; differ only at the argument step.
		/// </summary>
		protected bool TypesEqual(CodeTypeReference type1, CodeTypeReference type2)
		{
			if (type1.BaseType == type2.BaseType
				&& type1.TypeArguments.Count == type2.TypeArguments.Count
				&& type1.ArrayRank == type2.ArrayRank)
			{
				for (int i = 0; i < type1.TypeArguments.Count; i++)
				{
					if (!this.TypesEqual(type1.TypeArguments[i], type2.TypeArguments[i]))
						return false;
				}
				return true;
			}
			else
				return false;
		}

		protected CodeTypeReference MakeGeneric(string baseType, string argumentType)
		{
			CodeTypeReference typeRef = new CodeTypeReference(baseType);
			typeRef.TypeArguments.Add(new CodeTypeReference(argumentType));
			return typeRef;
		}
	}
}
