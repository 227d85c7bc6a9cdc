using System;
using System.CodeDom;
using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
  class GeneratedCodeFile
  {
    internal ModuleHandle module;
    private IDomProvider cdp;
    internal CodeCompileUnit codeDom;
    internal bool needsPosting;
    private string language;

    /// <summary>
    /// The CodeDom is loaded during construction, so a module lacking a provider fails here.
    /// </summary>
    public GeneratedCodeFile(ModuleHandle m, string l)
    {
      if (m==null)
        throw new ArgumentNullException("m");
      this.module = m;
      this.language = l;
      Open();
    }

    /// <summary>
    /// Write the CodeDom back to the file and release it.
    /// </summary>
    public void WriteDom()
    {
      // After writing, codeDom is null, so a later Open reloads it from the file.
      this.cdp.WriteCodeDom();
      this.codeDom=null;
      this.cdp=null;
      this.needsPosting=false;
    }

    /// <summary>
    /// Open the CodeDom in the file, unless it's already open.
    /// </summary>
    public void Open()
    {
      // Does nothing while a CodeDom is loaded, so repeated calls keep any edits not yet written.
      if (codeDom==null)
      {
        cdp = module.IdeFile.GetCodeDomProvider();
        if (cdp==null) throw new Exception("module lacks CodeDomProvider");
        codeDom=cdp.GetCodeDom();
      }
    }
  }
}
