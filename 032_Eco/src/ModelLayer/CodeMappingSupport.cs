/*
 * Static helpers that build CodeDOM members for generated code. Region markers are written as raw
 * snippet text in C# or Delphi syntax, chosen by comparing the language string with the
 * TypeDictionary constants. The method, property and field factories layer their overloads: the
 * typed overloads call the untyped one, then set the return or field type. The uses properties
 * join fixed namespace lists for each target language, and the attribute helper keeps argument
 * names unique when it adds an argument.
 */
using System;
using System.Windows.Forms;
using System.CodeDom;

namespace Eco.ModelLayer
{


	public class CodeMappingSupport
	{
		/// <summary>
		/// Namespaces needed only by C# output. CSharpUses puts them before the common list, so
		/// "System" comes first.
		/// </summary>
		static string[] requiredCSharpUses = {
												 "System" };
		static string[] requiredCommonUses = {
												 "System.Collections", 
												 "System.Collections.Generic", 
												 "Eco.Services",
												 "Eco.UmlRt",
												 "Eco.UmlCodeAttributes",
												 "Eco.ObjectImplementation", 
												 "Eco.ObjectRepresentation"};
		/// <summary>
		/// Empty, so DelphiUses holds exactly the seven common namespaces.
		/// </summary>
		static string[] requiredDelphiUses = {};
		public const string Eco_LoopbackIndicesClassName = "Eco_LoopbackIndices";


		/// <summary>
		/// Any language other than the C# or Delphi constant leaves Text unset, so the snippet adds
		/// no region marker.
		/// </summary>
		public static CodeSnippetTypeMember CreateStartRegion(string language, string text)
		{
			CodeSnippetTypeMember snippet = new CodeSnippetTypeMember();

			if( language == TypeDictionary.CSharp )
				snippet.Text = "#region " + text;
			else if( language == TypeDictionary.Delphi )
				snippet.Text = "{$REGION '" + text + "'}";
			return snippet;
		}
		public static CodeSnippetTypeMember CreateEndRegion(string language, string text)
		{
			CodeSnippetTypeMember snippet = new CodeSnippetTypeMember();

			if( language == TypeDictionary.CSharp )
				snippet.Text = "#endregion " + text;
			else if( language == TypeDictionary.Delphi )
				snippet.Text = "{$ENDREGION '" + text + "'}";
			return snippet;
		}


		/// <summary>
		/// For a constructor, methodname is ignored and no name is set, since a CodeConstructor
		/// takes its name from the declaring type.
		/// </summary>
		public static CodeMemberMethod CreateMethod(string methodname, MemberAttributes attributes, bool isConstructor)
		{
			CodeMemberMethod method = null;
			if( isConstructor )
				method = new CodeConstructor();
			else
			{
				method = new CodeMemberMethod();
				method.Name = methodname;
			}

			method.Attributes = attributes;
			return method;
		}

		public static CodeMemberMethod CreateMethod(string methodname, MemberAttributes attributes)
		{
			return CreateMethod(methodname, attributes, false);
		}

		
		
		public static CodeMemberMethod CreateMethod(string methodname, MemberAttributes attributes, string returntype)
		{
			CodeMemberMethod method = CreateMethod(methodname, attributes);
			method.ReturnType = new CodeTypeReference(returntype);
			return method;
		}
		
		public static CodeMemberMethod CreateMethod(string methodname, MemberAttributes attributes, Type returntype)
		{
			CodeMemberMethod method = CreateMethod(methodname, attributes);
			method.ReturnType = new CodeTypeReference(returntype);
			return method;
		}

		/// <summary>
		/// A pos of -1 appends the property. Any other value is passed to Members.Insert, so it
		/// must be a valid index into the existing member list.
		/// </summary>
		public static CodeMemberProperty AddProperty(CodeTypeDeclaration td, int pos, string propertyname, MemberAttributes attributes)
		{
			CodeMemberProperty prop = new CodeMemberProperty();
			prop.Name = propertyname;
			prop.Attributes = attributes;
						
			if( pos==-1 )
				td.Members.Add(prop);
			else
				td.Members.Insert(pos, prop);
			return prop;
		}

		/// <summary>
		/// Creates and places the property through the untyped overload, then sets its type.
		/// </summary>
		public static CodeMemberProperty AddProperty(CodeTypeDeclaration td, int pos, string propertyname, MemberAttributes attributes, Type returntype)
		{
			CodeMemberProperty prop = AddProperty(td, pos, propertyname, attributes);
			prop.Type = new CodeTypeReference(returntype);
			return prop;
		}

		public static CodeMemberProperty AddProperty(CodeTypeDeclaration td, int pos, string propertyname, MemberAttributes attributes, string returntype)
		{
			CodeMemberProperty prop = AddProperty(td, pos, propertyname, attributes);
			prop.Type = new CodeTypeReference(returntype);
			return prop;
		}
			
		
		/// <summary>
		/// Uses the same placement rule as AddProperty: -1 appends, and any other value inserts at
		/// that index.
		/// </summary>
		public static CodeMemberField AddField(CodeTypeDeclaration td, int pos, string fieldname, MemberAttributes attributes)
		{
			CodeMemberField field = new CodeMemberField();
			field.Name = fieldname;
			field.Attributes = attributes;
						
			if( pos==-1 )
				td.Members.Add(field);
			else
				td.Members.Insert(pos, field);
			return field;
		}

		public static CodeMemberField AddField(CodeTypeDeclaration td, int pos, string fieldname, MemberAttributes attributes, Type type)
		{
			CodeMemberField field = AddField(td, pos, fieldname, attributes);
			field.Type = new CodeTypeReference(type);
			return field;
		}

		public static CodeMemberField AddField(CodeTypeDeclaration td, int pos, string fieldname, MemberAttributes attributes, string type)
		{
			CodeMemberField field = AddField(td, pos, fieldname, attributes);
			field.Type = new CodeTypeReference(type);
			return field;
		}

		/// <summary>
		/// Returns a new array with arr1's items first, then arr2's, so the static lists are never
		/// handed out and cannot be changed by a caller.
		/// </summary>
		private static string[] MergeArrays(string[] arr1, string[] arr2)
		{
			string[] ret = new string[arr1.Length + arr2.Length];
			Array.Copy(arr1, ret, arr1.Length);
			Array.Copy(arr2, 0, ret, arr1.Length, arr2.Length);
			return ret;
		}

		public static string[] DelphiUses
		{
			get	
			{
				return MergeArrays(requiredCommonUses, requiredDelphiUses);
			}
		}

		/// <summary>
		/// Yields 8 entries: "System" followed by the 7 common namespaces.
		/// </summary>
		public static string[] CSharpUses
		{
			get	
			{
				return MergeArrays(requiredCSharpUses, requiredCommonUses);
			}
		}
		
		/// <summary>
		/// Names are compared with ==, which is case-sensitive.
		/// </summary>
		public static void AddReplaceAttributeArgument(CodeAttributeArgumentCollection args, CodeAttributeArgument arg)
		{
			int argindex=-1;
			// Scans backwards without stopping, so the final argindex is the lowest matching
			// index. If args holds "A" at 1 and 4, only index 1 is replaced. With no match, the
			// argument is appended.
			for(int i=args.Count-1;i>=0;i--)
				if( args[i].Name==arg.Name )
					argindex = i;
			if( argindex==-1 )
				args.Add(arg);
			else
				args[argindex]=arg;
		}

	}
}
