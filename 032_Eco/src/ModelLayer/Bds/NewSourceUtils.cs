using System;
using System.IO;
using System.Text;
using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
  /// <summary>
  /// Utility methods for handling new language files in the BDS.
  /// </summary>
  public class NewSourceUtils
  {
    /// <summary>
    /// Create a new sourcefile for the specified language, with the same default contents as would normally be created by BDS.
    /// </summary>
    /// <param name="ideProject">Project in which ro create the new sourcefile</param>
    /// <param name="fileName">Name of new sourcefile</param>
    /// <param name="namespaceName">Name of namespace (can be <c>null</c> or empty</param>
    /// <returns>New <see cref="IIdeFile"/> object</returns>
    public static IIdeFile AddNewSourceFileWithDefaultContents(IIdeProject ideProject, string fileName, string namespaceName) 
    {
      // The extension of fileName picks the language; for any other extension the content is
      // empty.
      string content = GetDefaultContent(fileName, namespaceName);     
      return ideProject.AddNewSourceFile(fileName, content);
    }

    /// <summary>
    /// Get the default contents as specified by BDS.
    /// </summary>
    /// <param name="fileName">Name of file (determines language)</param>
    /// <param name="namespaceName">Nane of namespace (can be <c>null</c> or empty)</param>
    /// <returns>Default contents</returns>
    private static string GetDefaultContent(string fileName, string namespaceName)
    {
      StringBuilder defaultContent = new StringBuilder();
      // Matching is exact and case-sensitive, so ".CS" or ".Pas" falls through and yields an empty
      // string.
      switch (Path.GetExtension(fileName))
      {
        case ".cs":
          defaultContent.Append(ModelLayerStringRes.sFileCreatedCs(DateTime.Now));
          defaultContent.Append("\r\n"); //No Localization
          foreach (string use in CodeMappingSupport.CSharpUses)
          {
            defaultContent.AppendFormat("using {0};\r\n", use); //No Localization
          }
          defaultContent.Append("\r\n"); //No Localization
          // With a null or empty namespaceName no namespace declaration is written.
          if (!string.IsNullOrEmpty(namespaceName))
          {
            defaultContent.AppendFormat("namespace {0}\r\n", namespaceName); //No Localization
            defaultContent.Append("{\r\n"); //No Localization
            defaultContent.Append("}\r\n"); //No Localization
          }
          break;
        case ".pas":
          defaultContent.Append(ModelLayerStringRes.sFileCreatedPas(DateTime.Now));
          defaultContent.Append("\r\n"); //No Localization
          defaultContent.AppendFormat("unit {0};\r\n", Path.GetFileNameWithoutExtension(fileName));//No Localization
          defaultContent.Append("\r\n"); //No Localization
          defaultContent.Append("interface\r\n"); //No Localization
          defaultContent.Append("\r\n"); //No Localization
          defaultContent.Append("uses\r\n"); //No Localization
          // The first unit gets only an indent and later ones a leading comma and newline, so the
          // list has no trailing comma. For units A and B the output is "  A,\r\n  B;".
          string n = "  {0}"; //No Localization
          foreach (string use in CodeMappingSupport.DelphiUses)
          {
            defaultContent.AppendFormat(n, use);
            n = ",\r\n  {0}"; //No Localization
          }
          // Always written, so if DelphiUses is empty the uses clause is just "uses" followed by
          // ";".
          defaultContent.Append(";\r\n"); //No Localization
          defaultContent.Append("\r\n"); //No Localization
          defaultContent.Append("implementation\r\n"); //No Localization
          defaultContent.Append("\r\n"); //No Localization
          defaultContent.Append("end.\r\n"); //No Localization
          break;
      }
      return defaultContent.ToString();
    }

  }
}
