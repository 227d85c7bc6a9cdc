namespace Eco.Internal {

  /// <summary>The error code an OCL error can carry; the errors raised here carry none.</summary>
  public enum ErrorCode {
    None = 0
  }
}
