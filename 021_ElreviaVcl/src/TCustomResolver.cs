using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Applies a delta to the provider's data (Provider unit). For every delta record it runs
    /// InternalBeforeResolve and then DoUpdate, DoInsert or DoDelete by the record's status, all
    /// between BeginUpdate and EndUpdate. A failed record is recorded with its message and counted;
    /// once more than MaxErrors records failed (MaxErrors -1: no limit) the rest is left.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TCustomResolver : TComponent
    {
        [CLSCompliant(false)]
        public class TCustomResolverClass : TComponent.ComponentClass
        {
            /// <summary>
            /// Reference is bound to TCustomResolver itself through the private constructor. The
            /// public constructor binds the type to TCustomResolver too.
            /// </summary>
            public static readonly TCustomResolverClass Reference = new TCustomResolverClass(typeof(TCustomResolver));

            public static new TCustomResolverClass Instance;

            public TCustomResolverClass()
            {
                FInstanceTypeHandle = typeof(TCustomResolver).TypeHandle;
            }

            private TCustomResolverClass(Type AType)
            {
                FInstanceTypeHandle = AType.TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(TDataSetProvider AProvider)
            {
                // InstanceType needs a constructor that takes the provider as its one argument.
                // Without one, Activator throws.
                return Activator.CreateInstance(InstanceType, AProvider);
            }
        }

        private readonly TCustomProvider FProvider;
        private int FErrorCount;
        private readonly List<object> FErrors = new List<object>();

        /// <summary>
        /// The provider is also the owner component.
        /// </summary>
        public TCustomResolver(TCustomProvider AProvider) : base(AProvider)
        {
            FProvider = AProvider;
        }

        public TCustomProvider Provider { get { return FProvider; } }
        public int ErrorCount { get { return FErrorCount; } }

        protected internal virtual void BeginUpdate() { }
        protected internal virtual void EndUpdate() { }
        protected internal virtual void DoUpdate(TUpdateTree Tree) { }
        protected internal virtual void DoInsert(TUpdateTree Tree) { }
        protected internal virtual void DoDelete(TUpdateTree Tree) { }
        protected internal virtual void InitializeConflictBuffer(TUpdateTree Tree) { }
        public virtual void InternalBeforeResolve(TUpdateTree Tree) { }

        /// <summary>
        /// Resolves every record of Delta into Source. Returns the errors as object[] of
        /// { record number, message } pairs (null when none).
        /// </summary>
        public virtual object ApplyUpdates(TPacketDataSet Delta, TDataSet Source, int MaxErrors, out int ErrorCount)
        {
            // Count and list are reset on every call, so the result reflects only this delta.
            FErrorCount = 0;
            FErrors.Clear();
            TUpdateTree tree = new TUpdateTree(null, Delta, Source);
            // A closed delta is opened here and left open afterwards.
            if (!Delta.Active)
            {
                Delta.Open();
            }
            // EndUpdate sits in finally, so it pairs with BeginUpdate even when navigation or a
            // handler throws.
            BeginUpdate();
            try
            {
                Delta.First();
                while (!Delta.Eof)
                {
                    TUpdateStatus status = Delta.UpdateStatus();
                    // Unmodified records skip InternalBeforeResolve and count neither as applied
                    // nor as failed.
                    if (status != TUpdateStatus.usUnmodified)
                    {
                        try
                        {
                            InternalBeforeResolve(tree);
                            switch (status)
                            {
                                case TUpdateStatus.usModified:
                                    DoUpdate(tree);
                                    break;
                                case TUpdateStatus.usInserted:
                                    DoInsert(tree);
                                    break;
                                case TUpdateStatus.usDeleted:
                                    DoDelete(tree);
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            FErrorCount++;
                            // A failure while filling the conflict buffer is swallowed, so the
                            // record's own error is the one reported.
                            try
                            {
                                InitializeConflictBuffer(tree);
                            }
                            catch (Exception)
                            {
                            }
                            Delta.SetRecordError(e.Message);
                            // RecNo is the delta's zero-based record index.
                            FErrors.Add(new object[] { Delta.RecNo, e.Message });
                            // The test is "greater than", so MaxErrors 0 stops at the first
                            // failure and MaxErrors 2 stops at the third. The break skips
                            // Delta.Next, so the delta is left on the failed record.
                            if (MaxErrors != -1 && FErrorCount > MaxErrors)
                            {
                                break;
                            }
                        }
                    }
                    Delta.Next();
                }
            }
            finally
            {
                EndUpdate();
            }
            ErrorCount = FErrorCount;
            // With no failures the result is null, never an empty array.
            return FErrors.Count == 0 ? null : FErrors.ToArray();
        }
    }
}
