using System;
using System.CodeDom;

namespace Elrevia.Together.EcoSourceModel
{
	internal class EcoCodeDomUtil
	{
		/// <summary>
		/// Scalar fields are replaced, but custom attributes and comments are appended, so calling
		/// twice duplicates them.
		/// </summary>
		internal static void OverwriteCodeMemberProperty(CodeMemberProperty ccFrom, CodeMemberProperty ccTo)
		{
			ccTo.Name = ccFrom.Name;
			ccTo.Attributes = ccFrom.Attributes;
			ccTo.Type = ccFrom.Type;
			ccTo.CustomAttributes.AddRange(ccFrom.CustomAttributes);
			ccTo.Comments.AddRange(ccFrom.Comments);
		}
		
		/// <summary>
		/// Copies the declaration of a property (name, access, type, accessors, attributes and
		/// comments) into a new one; the statements are left to the caller.
		/// </summary>
		internal static void CopyCodeMemberPropertyToCodeMemberProperty(CodeMemberProperty ccFrom, CodeMemberProperty ccTo)
		{
			OverwriteCodeMemberProperty(ccFrom, ccTo);
			ccTo.HasGet = ccFrom.HasGet;
			ccTo.HasSet = ccFrom.HasSet;
			ccTo.Parameters.AddRange(ccFrom.Parameters);
		}

		/// <summary>
		/// A public class marked as the UML entity of the moniker, e.g. [UmlElement("Package")].
		/// </summary>
		internal static CodeTypeDeclaration CreateUmlEntityForClass(string className, string moniker)
		{
			CodeTypeDeclaration res = CreateElement(className, moniker);
			res.Attributes = MemberAttributes.Public;
			return res;
		}

		/// <summary>
		/// An empty public class with its UmlElement attribute, the UML name as moniker when one
		/// is given.
		/// </summary>
		internal static CodeTypeDeclaration CreateEmptyListClass(string className, string umlname)
		{
			CodeTypeDeclaration res = CreateUmlEntityForClass(className, umlname);
			return res;
		}

		/// <summary>
		/// Create a class with UmlElement attribute with Moniker.
		/// Example: [UmlElement("ThisIsTheAssocisteName")]
		/// </summary>
		internal static CodeTypeDeclaration CreateElement(string elementName, string moniker)
		{
			CodeTypeDeclaration res = new CodeTypeDeclaration(elementName);
			CodeAttributeDeclaration codeAttrDecl = new CodeAttributeDeclaration("UmlElement");
			// A null or empty moniker gives a bare [UmlElement], which IsMoniker rejects and
			// GetNameParameter reads as "".
			if (moniker != null && moniker != "")
				codeAttrDecl.Arguments.Add(
					new CodeAttributeArgument(
						new CodePrimitiveExpression(moniker)));
			res.CustomAttributes.Add(codeAttrDecl);
			res.IsClass = true;
			return res;
		}
	}
}
