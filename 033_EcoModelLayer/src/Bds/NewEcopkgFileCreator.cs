/*
 * Supplies the IDE's module-creation interface with a fixed description of a new module. It
 * reports no ancestor, form or interface file, asks that neither form nor source be shown, and
 * marks the module as new and unnamed. The only per-instance data are the owning project and the
 * file name passed to the constructor, which Owner and ImplFileName return. The implementation
 * source comes from NewImplSource as an EcopkgFile, whose content is empty.
 */
using System;
using System.Windows.Forms;

using Elrevia.Studio.ToolsAPI;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Integration;
using Eco.Ide;
using Eco.Ide.Bds;

using Eco.Design.WebUpdate;

namespace Eco.ModelLayer.Bds
{
  public class NewEcopkgFileCreator : IOTAModuleCreator
  {
    private IOTAModule owningProject;
    private string name;

    #region IOTACreator implementation

    public string CreatorType
    {
      get
      {
        return string.Empty;
      }
    }

    public bool Existing
    {
      get
      {
        return false;
      }
    }

    public string FileSystem
    {
      get
      {
        return string.Empty;
      }
    }

    public IOTAModule Owner
    {
      get
      {
        return owningProject;
      }
    }

    public bool Unnamed
    {
      get
      {
        return true;
      }
    }
    #endregion

    #region IOTAModuleCreator implementation

    public string AncestorName
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Returns the file name given to the constructor unchanged, so a null passed in comes back as
    /// null.
    /// </summary>
    public string ImplFileName
    {
      get
      {
        return name;
      }
    }

    public string IntfFileName
    {
      get
      {
        return string.Empty;
      }
    }

    public string FormName
    {
      get
      {
        return string.Empty;
      }
    }

    public bool MainForm
    {
      get
      {
        return false;
      }
    }

    public bool ShowForm
    {
      get
      {
        return false;
      }
    }

    public bool ShowSource
    {
      get
      {
        return false;
      }
    }



    public IOTAFile NewFormFile(string formIdent, string ancestorIdent)
    {
      return null;
    }

    /// <summary>
    /// The three identifiers are ignored, and each call returns a new EcopkgFile, so the created
    /// file starts with empty text.
    /// </summary>
    public IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
    {
      return new EcopkgFile();
    }

    public IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
    {
      return null;
    }
    #endregion


    public NewEcopkgFileCreator(IOTAModule owner, string fileName)
    {
      owningProject = owner;
      name = fileName;
    }
  }

  public class EcopkgFile : IOTAFile
  {
    public EcopkgFile()
    {
    }


    string IOTAFile.Source
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Reports DateTime.MinValue as the age, the earliest value the type can hold.
    /// </summary>
    DateTime IOTAFile.Age
    {
      get
      {
        return DateTime.MinValue;
      }
    }
  }
  

}
