namespace Elrevia.Vcl.Units {
    
    internal sealed partial class ActiveX {
        
        /// <summary>
        /// The task allocator of COM (memory context 1), used by the ADO unit for its buffers.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("ole32.dll", EntryPoint="CoGetMalloc")]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HRESULT()]
        internal static extern int CoGetMalloc(uint dwMemContext, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Elrevia.Vcl.IMalloc ppMalloc);
    }
}
