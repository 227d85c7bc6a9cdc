/*
 * Generator factories turn a project and a model element into an AutoFormFileCreator, and the
 * dialog's drop-down shows them through ToString. The WinForms factory picks a C# or Delphi .NET
 * creator from the project's personality. The ASP.NET factory supports only C#. Any other
 * personality raises InvalidOperationException.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Eco.UmlRt;
using Eco.Ide.Bds;

namespace Eco.Handles.Design
{
  public abstract class GeneratorFactory
  {
    public abstract string Description
    {
      get;
    }

    public abstract AutoFormFileCreator CreateGenerator(IOTAProject project, IModelElement element);

    public GeneratorFactory()
    {
    }

    /// <summary>
    /// The combo box calls this to display each factory, so Description is the visible label.
    /// </summary>
    public override string ToString()
    {
      return this.Description;
    }
  }

  public class WinformGeneratorFactory : GeneratorFactory
  {
    public WinformGeneratorFactory()
      : base()
    {
    }

    public override string Description
    {
      get { return BdsStringRes.FactoryTitleWinform; }
    }

    public override AutoFormFileCreator CreateGenerator(IOTAProject project, IModelElement element)
    {
      // Dispatch is by exact personality string; e.g. a C# project gets CSharpAutoFormFileCreator,
      // and any project that is neither C# nor Delphi .NET throws.
      if (project.Personality == OTAIDEPersonalities.sCSharpPersonality)
        return new CSharpAutoFormFileCreator(project, element);
      else if (project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
        return new DelphiAutoFormFileCreator(project, element);
      else
        throw new InvalidOperationException(BdsStringRes.UnsupportedPersonality);
    }
  }

  public class WebformGeneratorFactory : GeneratorFactory
  {
    public WebformGeneratorFactory()
      : base()
    {
    }

    public override string Description
    {
      get { return BdsStringRes.FactoryTitleAsp; }
    }

    public override AutoFormFileCreator CreateGenerator(IOTAProject project, IModelElement element)
    {
      // Only C# projects are accepted here, so a Delphi .NET project throws.
      if (project.Personality == OTAIDEPersonalities.sCSharpPersonality)
        return new CSharpAspAutoFormFileCreator (project, element);
      else
        throw new InvalidOperationException(BdsStringRes.UnsupportedPersonality);
    }
  }
}
