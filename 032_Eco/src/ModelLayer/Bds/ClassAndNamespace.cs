/*
 * Bundles a generated class declaration, the CodeDom namespace holding it and its
 * GeneratedCodeFile, each stored by the constructor as given.
 */
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
  class ClassAndNamespace
  {
    internal CodeTypeDeclaration codeClass;
    internal CodeNamespace codeNamespace;
    internal GeneratedCodeFile generatedCodeFile;

    public ClassAndNamespace(CodeTypeDeclaration ctd, CodeNamespace ns, GeneratedCodeFile gcf)
    {
      codeClass = ctd;
      codeNamespace = ns;
      generatedCodeFile = gcf;
    }
  }
}
