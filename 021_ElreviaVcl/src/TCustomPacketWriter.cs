using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the packet writers (Provider unit): it knows the options of the packet to
    /// write.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TCustomPacketWriter
    {
        public TProviderOptions Options { get; set; }

        public TGetRecordOptions PacketOptions { get; set; }
    }
}
