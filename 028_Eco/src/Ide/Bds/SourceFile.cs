/*
 * Provides in-memory module creators that the IDE uses to add new source modules with given text.
 * SourceFile exposes a string as an IOTAFile. SourceFileCreator reports the file name, owner,
 * creator type and flags, and returns its stored text as the implementation source; it supplies no
 * interface or form file. VclFormSourceFileCreator also supplies form text and names TForm as the
 * ancestor.
 */
using System;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  internal sealed class SourceFile : IOTAFile
  {
    /// <summary>
    /// Starting empty means the parameterless constructor yields a file with no text rather than
    /// null.
    /// </summary>
    private string m_Source = String.Empty;
    public SourceFile() { }
    public SourceFile(string source)
    {
      m_Source = source;
    }

    string IOTAFile.Source
    {
      get { return m_Source; }
    }

    DateTime IOTAFile.Age
    {
      // A fixed minimum age is reported for all generated text.
      get { return DateTime.MinValue; }
    }
  }

  internal class SourceFileCreator : IOTAModuleCreator
  {
    private readonly string m_CreatorType;
    private readonly IOTAModule m_Owner;
    private readonly string m_source;
    private readonly string m_FileName;
    private readonly bool m_Unnamed;
    private readonly bool m_ShowSource;

    public SourceFileCreator() { }
    public SourceFileCreator(string creatorType)
    {
      m_CreatorType = creatorType;
    }

    public SourceFileCreator(string fileName, bool unnamed, bool showSource, string creatorType, IOTAModule owner,
      string source)
    {
      m_FileName = fileName;
      m_Unnamed = unnamed;
      m_CreatorType = creatorType;
      m_Owner = owner;
      m_source = source;
      m_ShowSource = showSource;
    }

    string IOTACreator.CreatorType
    {
      get { return m_CreatorType; }
    }

    string IOTACreator.FileSystem
    {
      get { return String.Empty; }
    }

    IOTAModule IOTACreator.Owner
    {
      get { return m_Owner; }
    }

    /// <summary>
    /// The module is always reported as new, never as an existing file.
    /// </summary>
    bool IOTACreator.Existing
    {
      get { return false; }
    }

    bool IOTACreator.Unnamed
    {
      get { return m_Unnamed; }
    }

    /// <summary>
    /// This and the other virtual members below are overridden by VclFormSourceFileCreator to add
    /// form data.
    /// </summary>
    public virtual string AncestorName
    {
      get { return String.Empty; }
    }

    public virtual string FormName
    {
      get { return String.Empty; }
    }

    string IOTAModuleCreator.ImplFileName
    {
      get { return m_FileName; }
    }

    string IOTAModuleCreator.IntfFileName
    {
      get { return String.Empty; }
    }

    public virtual bool MainForm
    {
      get { return false; }
    }

    public virtual IOTAFile NewFormFile(string formIdent, string ancestorIdent)
    {
      return null;
    }

    /// <summary>
    /// The identifiers are ignored; each call wraps the same stored text in a new SourceFile.
    /// </summary>
    IOTAFile IOTAModuleCreator.NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
    {
      return new SourceFile(m_source);
    }

    /// <summary>
    /// Only an implementation file is produced, so no interface source is returned.
    /// </summary>
    IOTAFile IOTAModuleCreator.NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
    {
      return null;
    }

    bool IOTAModuleCreator.ShowForm
    {
      get { return false; }
    }

    bool IOTAModuleCreator.ShowSource
    {
      get { return m_ShowSource; }
    }
  }

  internal class VclFormSourceFileCreator : SourceFileCreator
  {
    private string m_dfm;
    private string m_formname;
    private bool m_mainform;

    /// <summary>
    /// Returns the form text passed as dfm and ignores the identifiers.
    /// </summary>
    public override IOTAFile NewFormFile(string formIdent, string ancestorIdent)
    {
      return new SourceFile(m_dfm);
    }

    public override bool MainForm
    {
      get { return m_mainform; }
    }

    public override string AncestorName
    {
      get { return "TForm"; }
    }

    public override string FormName
    {
      get { return String.Empty; }
    }


    public VclFormSourceFileCreator(string fileName, bool unnamed, bool showSource, string creatorType, IOTAModule owner,
      string source, string dfm, bool mainform, string formname): 
      base(fileName, unnamed, showSource, creatorType, owner, source)
    {
      m_dfm = dfm;
      m_mainform = mainform;
      m_formname = formname;
    }
  }
}
