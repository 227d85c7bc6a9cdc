using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// One level of a delta being resolved (Provider unit): the delta records and the source
    /// dataset they apply to, with the trees of nested details below it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TUpdateTree
    {
        private readonly TPacketDataSet FDelta;
        private readonly TDataSet FSource;
        private readonly TUpdateTree FParent;
        private readonly List<TUpdateTree> FDetails = new List<TUpdateTree>();

        public TUpdateTree(TUpdateTree AParent, TPacketDataSet ADelta, TDataSet ASource)
        {
            FParent = AParent;
            FDelta = ADelta;
            FSource = ASource;
            if (AParent != null)
            {
                AParent.FDetails.Add(this);
            }
        }

        public TPacketDataSet Delta { get { return FDelta; } }
        public TDataSet Source { get { return FSource; } }
        public TUpdateTree Parent { get { return FParent; } }
        public int DetailCount { get { return FDetails.Count; } }
        public TUpdateTree get_Details(int Index) { return FDetails[Index]; }
    }
}
