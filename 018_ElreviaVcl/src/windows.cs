namespace Elrevia.Vcl {
namespace Units {


/// <summary>
/// Holds no members.
/// </summary>
internal sealed class Windows
{
} // Windows

} // Units
} // Elrevia.Vcl
