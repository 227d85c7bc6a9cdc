namespace Elrevia.Vcl.Units {
    
    internal sealed partial class Windows {
        
        /// <summary>
        /// The predefined registry root for class registrations.
        /// </summary>
        internal const uint HKEY_CLASSES_ROOT = 0x80000000;
        
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegDeleteValue", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegDeleteValue([Elrevia.Vcl.HKEY()] uint hKey, string lpValueName);
    }
}
