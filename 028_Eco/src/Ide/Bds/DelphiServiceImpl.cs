using System;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi;

namespace Eco.Ide.Bds
{
  /// <summary>
  /// This class implements the DelphiSupportService class (an instance of it is being set to
  /// EcoIdeIntegration).
  /// </summary>
  internal sealed class DelphiServiceImpl : IDelphiSupportService
  {
    #region IDelphiSupportService Members

    bool IDelphiSupportService.ProjectIsDelphi(IIdeProject project)
    {
      IdeProjectImpl p = (IdeProjectImpl)project;
      // Throws if the project is not an IdeProjectImpl, since a direct cast is used.
      return p.OtaProject.Personality.Equals(OTAIDEPersonalities.sDelphiDotNetPersonality);
    }

    bool IDelphiSupportService.AssemblyIsDelphi(System.Reflection.Assembly asm)
    {
      // Either marker counts as Delphi: a package attribute on the assembly, or the Delphi runtime
      // class type it defines.
      if (Attribute.GetCustomAttribute(asm, typeof(TPackageAttribute)) != null)
        return true;
      return asm.GetType("Elrevia.Delphi.@TClass") != null;
    }

    #endregion IDelphiSupportsService Members
  }
}
