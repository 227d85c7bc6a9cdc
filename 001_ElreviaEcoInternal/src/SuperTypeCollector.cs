using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>The list allSuperTypes collects the names into.</summary>
  internal struct SuperTypeCollector {
    public IElementCollection List;
  }
}
