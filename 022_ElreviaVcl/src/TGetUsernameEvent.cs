namespace Elrevia.Vcl
{
    /// <summary>
    /// Lets a handler supply the user name before a remote login.
    /// </summary>
    public delegate void TGetUsernameEvent(object Sender, ref string Username);
}
