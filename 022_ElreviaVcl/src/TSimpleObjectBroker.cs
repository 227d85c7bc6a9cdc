/*
 * Implements the broker contract over a TServerCollection. The GUID and ProgID lookups ignore
 * their argument and hand out the next server name, taken in turn or balanced depending on
 * LoadBalanced. The port lookup and connect-status update find the server item by computer name.
 * ServerData moves the whole list as one variant byte array, by writing the collection to a memory
 * stream with TWriter and reading it back with TReader. The MetaClass record uses
 * TCustomObjectBroker's record as its parent.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.ObjBrkr")]
    public partial class TSimpleObjectBroker : TCustomObjectBroker, IDisposable
    {
        /// <summary>
        /// Assign is called on the existing FServers, so the broker keeps its own collection object
        /// and the one passed in is never stored.
        /// </summary>
        internal void SetServers(TServerCollection Value) => 
            ((TCollection) this.FServers).Assign(Value);

        /// <summary>
        /// stored_Servers returns this value, so it is false for an empty list and true once a
        /// single server is added.
        /// </summary>
        internal bool IsServersStored() => 
            (((TCollection) this.Servers).Count > 0);

        internal string GetNextComputer()
        {
            // With LoadBalanced false, the constructor's setting, names come from GetNextName;
            // otherwise they come from GetBalancedName.
            return (this.LoadBalanced ? this.Servers.GetBalancedName() : this.Servers.GetNextName());
        }

        [return: OleVariant]
        internal object GetServerData()
        {
            TMemoryStream Stream = new TMemoryStream();
            try
            {
                this.SaveToStream(Stream);
                // A negative size yields an empty array; otherwise that many bytes are copied from
                // the stream's buffer, so a 40-byte stream gives a 40-element array.
                byte[] Data = new byte[(Stream.Size >= 0L) ? ((int) Stream.Size) : 0];
                Array.Copy(Stream.Memory, Data, Data.Length);
                return (OleVariantHelper) Data;
            }
            finally
            {
                Stream.Free();
            }
        }

        internal void SetServerData([In, OleVariant] object Value)
        {
            // A Null or empty variant clears the list instead of being read as bytes.
            if (Variants.VarIsNull(Value) || Variants.VarIsClear(Value))
            {
                ((TCollection) this.Servers).Clear();
            }
            else
            {
                TMemoryStream Stream = new TMemoryStream();
                try
                {
                    byte[] AValue = (OleVariantHelper) Value;
                    // A null byte array is treated as length 0 for both Size and Write.
                    Stream.Size = (AValue == null) ? 0 : AValue.Length;
                    Stream.Write(AValue, (AValue == null) ? 0 : AValue.Length);
                    // Writing leaves Position at the end, so it must be reset to 0 for
                    // LoadFromStream to read the bytes just written.
                    Stream.Position = 0L;
                    this.LoadFromStream(Stream);
                }
                finally
                {
                    Stream.Free();
                }
            }
        }

        public TSimpleObjectBroker(Component AOwner) : base(AOwner)
        {
            this.FLoadBalanced = false;
            this.FServers = new TServerCollection(this);
        }

        public virtual void Dispose()
        {
            // Disposed_ makes a second call a no-op, so the collection is not freed twice.
            if (!this.Disposed_)
            {
                ((TCollection) this.FServers).Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        public void SaveToStream(TStream Stream)
        {
            TWriter Writer = new TWriter(Stream, 0x400);
            try
            {
                Writer.WriteCollection((TCollection) this.Servers);
            }
            finally
            {
                Writer.Free();
            }
        }

        /// <summary>
        /// The list is cleared before reading, so the loaded items replace the old ones rather than
        /// being added to them.
        /// </summary>
        public void LoadFromStream(TStream Stream)
        {
            ((TCollection) this.Servers).Clear();
            TReader Reader = new TReader(Stream, 0x400);
            try
            {
                // ReadValue consumes the marker that WriteCollection writes ahead of the items, so
                // ReadCollection starts at the first item.
                Reader.ReadValue();
                Reader.ReadCollection((TCollection) this.Servers);
            }
            finally
            {
                Reader.Free();
            }
        }

        [Browsable(false)]
        public object ServerData
        {
            [return: OleVariant]
            get => 
                this.GetServerData();
            [param: In, OleVariant]
            set => 
                this.SetServerData(value);
        }

        public override void SetConnectStatus(string ComputerName, bool Success)
        {
            // Unknown names are ignored; otherwise Success false sets HasFailed to true and
            // Success true clears it.
            TServerItem item = this.Servers.FindServer(ComputerName);
            if (item != null)
            {
                item.HasFailed = !Success;
            }
        }

        public override string GetComputerForGUID(Guid GUID) => 
            this.GetNextComputer();

        public override string GetComputerForProgID([In] object ProgID) => 
            this.GetNextComputer();

        public override int GetPortForComputer([In] string ComputerName)
        {
            TServerItem item = this.Servers.FindServer(ComputerName);
            if (item != null)
            {
                return item.Port;
            }
            return 0;
        }

        public TServerCollection Servers
        {
            get => 
                this.FServers;
            set => 
                this.SetServers(value);
        }

        public bool stored_Servers() => 
            this.IsServersStored();

        [DefaultValue((short) 0), Browsable(true)]
        public bool LoadBalanced
        {
            get => 
                this.FLoadBalanced;
            set => 
                this.FLoadBalanced = value;
        }

        static TSimpleObjectBroker()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ObjBrkr).TypeHandle);
        }

        public TSimpleObjectBroker()
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public new partial class MetaClass : TCustomObjectBroker.MetaClass
        {
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TSimpleObjectBroker).TypeHandle;
                // Reading TCustomObjectBroker.MetaClass.Instance triggers that record's static
                // constructor if it has not run yet, so the parent exists when it is linked.
                this.FClassParent = TCustomObjectBroker.MetaClass.Instance;
            }

            static MetaClass()
            {
                // The shared record Instance is created before the TSimpleObjectBroker class constructor
                // is forced to run.
                Instance = new Elrevia.Vcl.TSimpleObjectBroker.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TSimpleObjectBroker).TypeHandle);
            }

            /// <summary>
            /// These overrides replace the base record's factories, so this record builds
            /// TSimpleObjectBroker instances.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) => 
                new TSimpleObjectBroker(AOwner);

            public override object __n44d8890f883820620ec58307() => 
                new TSimpleObjectBroker();
        }
    }
}
