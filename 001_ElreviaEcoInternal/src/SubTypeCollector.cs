using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>The list allSubClasses collects the names into.</summary>
  internal struct SubTypeCollector {
    public IElementCollection List;
  }
}
