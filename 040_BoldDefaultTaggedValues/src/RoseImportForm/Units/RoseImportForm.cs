/*
 * Converts between multi-line display text and TStringList comma text.
 */
using System;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace RoseImportForm.Units
{
  public sealed class RoseImportForm
  {
    /// <summary>
    /// Example: "a\r\n\r\nb" is trimmed and split with empty entries dropped, giving ["a","b"] and
    /// then comma text "a,b". Lines holding only spaces are kept.
    /// </summary>
    internal static string TextToCommaText(string s)
    {
      string __Result = default(string);
      TStringList D = new TStringList();
      string[] lines;
      // Format list of strings for CommaText property
      lines = s.Trim().Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      // remove empty lines and save the rest
      foreach (string line in lines)
      {
        if (line != "")
          D.Add(line);
      }

      __Result = D.CommaText;
      return __Result;
    }
    /// <summary>
    /// The inverse: "a,b" becomes "a" + NewLine + "b", with no newline after the last item.
    /// </summary>
    internal static string CommaTextToText(string s)
    {
      string __Result = default(string);
      TStringList D = new TStringList();
      System.Text.StringBuilder text;

      D.CommaText = s;
      text = new System.Text.StringBuilder();
      // Format list of strings for display
      for (int i = 0; i <= D.Count - 1; i++)
        {
          text.Append(D[i]);
          if (i != D.Count - 1)
            text.Append(System.Environment.NewLine);
        }

      __Result = text.ToString();
      return __Result;
    }
  }
}
