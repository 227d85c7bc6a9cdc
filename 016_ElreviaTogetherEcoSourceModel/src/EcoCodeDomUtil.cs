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
