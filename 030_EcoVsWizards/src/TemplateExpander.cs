/*
 * Expands text templates into a private temporary directory, either as single files or as every
 * top-level file inside a zip. Expansion replaces $name$ tokens from the variables, a fresh GUID
 * for $UNIQUEGUID$, and the $-delimited template settings. It then resolves [!if=(name, "value")]
 * … [!else] … [!endif] blocks against the variables. Dispose deletes the temporary directory with
 * everything in it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Ionic.Utils.Zip.Eco;

namespace Eco.VsWizards
{
  public class TemplateExpander: IDisposable
  {
    private readonly string expandDirName;
    private readonly string templateFilePath;

    public TemplateExpander(string templateFilePath)
    {
      this.templateFilePath = templateFilePath;
      // A fresh GUID-named folder under the system temp path keeps each expander's output apart.
      expandDirName = System.IO.Path.GetTempPath() + "\\" + Guid.NewGuid().ToString();
      Directory.CreateDirectory(expandDirName);
    }

    public void Dispose()
    {
      Directory.Delete(expandDirName, true);
      GC.SuppressFinalize(this);
    }

    ~TemplateExpander()
    {
      Dispose();
    }

    /// <summary>
    /// Empties the temporary directory by deleting and recreating it.
    /// </summary>
    public void ClearTempDir()
    {
      Directory.Delete(expandDirName, true);
      Directory.CreateDirectory(expandDirName);
    }

    /// <summary>
    /// Removes sections with conditional text
    /// </summary>
    /// <param name="s">Source text</param>
    /// <returns>Resulting text</returns>
    private static string HandleConditionals(string s, string templateName, Dictionary<string, string> variables)
    {
        // Example: with Persistence = "Xml", the text [!if=(Persistence, "Xml")]A[!else]B[!endif]
        // reduces to A; with any other value it reduces to B.
        int i = 0;
        do
        {
            i = s.IndexOf("[!if=(", i);
            if (i != -1)
            {
                // 6 is the length of "[!if=(", so the variable name starts right after it.
                int variableIndex = i + 6;
                int endConditionIndex = s.IndexOf(",", variableIndex);
                string variableName = s.Substring(variableIndex, endConditionIndex - variableIndex);
                int conditionIndex = s.IndexOf("\"", endConditionIndex) + 1;
                int endriteria = s.IndexOf("\"", conditionIndex);
                int endOfConditionalStart = s.IndexOf("]", endriteria);
                string criteria = s.Substring(conditionIndex, endriteria-conditionIndex);
                int endIfIndex = s.IndexOf("[!endif]", endriteria);
                int elseIndex = s.IndexOf("[!else]", endriteria);
                // An [!else] found after this block's [!endif] belongs to a later block and is
                // ignored.
                if (elseIndex > endIfIndex)
                    elseIndex = -1;
                if (!variables.ContainsKey(variableName))
                {
                    System.Windows.Forms.MessageBox.Show("Undefined variable \"" + variableName + "\" in " + templateName);
                    // Turning the tag into "[!!if=(" stops it from matching again, so the loop
                    // moves past an undefined variable instead of repeating it.
                    s = s.Insert(i + 1, "!");
                }
                else if (variables[variableName] == criteria)
                {
                    // The later parts are removed first so that the earlier indices stay valid.
                    // Each end tag is removed along with the two characters that follow it.
                    if (elseIndex != -1)
                        s = s.Remove(elseIndex, endIfIndex - elseIndex + 8 + 2);
                    else
                        s = s.Remove(endIfIndex, 10);
                    s = s.Remove(i, endOfConditionalStart - i + 1);
                }
                else
                {
                    // No match: the if-branch goes, and so does the else-branch tag or the whole
                    // block.
                    if (elseIndex != -1)
                    {
                        // Remove [!endif]
                        s = s.Remove(endIfIndex, 10);
                        // remove section from [if=(..] until [!else]
                        s = s.Remove(i, elseIndex - i + 7 + 2);
                    }
                    else
                    {
                        // remove section from [!if=(..] until [!endif]
                        s = s.Remove(i, endIfIndex - i + 8 + 2);
                    }
                }
            }
        } while (i != -1);
        return s;
    }

    private string ExpandContents(string contents, Dictionary<string, string> settings, Dictionary<string, string> variables, string templateName)
    {
      foreach (string key in variables.Keys)
      {
        contents = contents.Replace("$" + key + "$", variables[key]);
      }
      // One GUID is made per file, so every $UNIQUEGUID$ in that file gets the same value.
      contents = contents.Replace("$UNIQUEGUID$", Guid.NewGuid().ToString());
      foreach (string setting in settings.Keys)
      {
          // Only settings whose keys start and end with '$' and have a name between the two are
          // substituted.
          if (setting.Length > 2 && setting[0] == '$' && setting[setting.Length - 1] == '$')
            contents = contents.Replace(setting, settings[setting]);
      }
      // Conditionals run after substitution, but they test the raw values from the variables
      // dictionary.
      contents = HandleConditionals(contents, templateName, variables);
      return contents;
    }

    private void Expand(string templateName, string tempFilePath, Dictionary<string, string> settings, Dictionary<string, string> variables)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(tempFilePath));

      if (!File.Exists(templateName))
        throw new FileNotFoundException("Template file not found: " + templateName);

      // The whole template is read into memory and written back in one piece.
      StreamReader sr = new StreamReader(templateName);
      StreamWriter sw = new StreamWriter(tempFilePath);
      sw.Write(ExpandContents(sr.ReadToEnd(), settings, variables, templateName));
      sr.Close();
      sw.Close();
    }

    public void ExpandZip(string templateName, string tempFilePath, Dictionary<string, string> settings, Dictionary<string, string> variables)
    {
      // Extracted and expanded files get separate GUID folders, so an expanded file never
      // overwrites its source.
      string unzipDirPath = expandDirName + "\\" + Guid.NewGuid().ToString();
      DirectoryInfo unzipDirInfo = Directory.CreateDirectory(unzipDirPath);
      string resultDirPath = expandDirName + "\\" + Guid.NewGuid().ToString();
      DirectoryInfo resultDirInfo = Directory.CreateDirectory(resultDirPath);

      using (ZipFile resultZip = new ZipFile(tempFilePath))
      {
        using (ZipFile zip = ZipFile.Read(templateName))
        {
          zip.ExtractAll(unzipDirPath);
        }

        string currentDir = Directory.GetCurrentDirectory();
        try
        {
          // With the current directory set to the result folder, AddFile gets a bare file name and
          // the entry is stored without a path; the previous directory is restored even on
          // failure.
          Directory.SetCurrentDirectory(resultDirPath);
          // Only files at the top level of the extracted zip are expanded and added.
          foreach (FileInfo fi in unzipDirInfo.GetFiles())
          {
            Expand(fi.FullName, resultDirPath + "\\" + fi.Name, settings, variables);
            resultZip.AddFile(fi.Name);
          }
          resultZip.Save();
        }
        finally
        {
          Directory.SetCurrentDirectory(currentDir);
        }
      }
    }

    public string ExpandToTempFile(string templateName, string targetFileName, Dictionary<string, string> settings, Dictionary<string, string> variables)
    {
      // The target name is taken relative to the temporary directory; Expand creates any
      // subfolders it names.
      string tempFilePath = expandDirName + "\\" + targetFileName;
      string templateFilePath = this.templateFilePath + "\\" + templateName;
      Expand(templateFilePath, tempFilePath, settings, variables);
      return tempFilePath;
    }

    public string ExpandZipToTempFile(string templateName, string targetFileName, Dictionary<string, string> settings,
      Dictionary<string, string> variables)
    {
      string tempFilePath = expandDirName + "\\" + targetFileName;
      string templateFilePath = this.templateFilePath + "\\" + templateName;
      ExpandZip(templateFilePath, tempFilePath, settings, variables);
      return tempFilePath;
    }
  }
}
