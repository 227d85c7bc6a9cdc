using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The record-level checks of a dataset (Db unit).
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TCheckConstraints : TOwnedCollection
    {
        /// <summary>
        /// Items are made as TCheckConstraint, which the casts in get_Items and Add rely on.
        /// </summary>
        public TCheckConstraints(object Owner) : base(Owner, typeof(TCheckConstraint))
        {
        }

        public new TCheckConstraint this[int Index] { get { return get_Items(Index); } }

        public new TCheckConstraint get_Items(int Index)
        {
            return (TCheckConstraint)base.get_Items(Index);
        }

        public new TCheckConstraint Add()
        {
            return (TCheckConstraint)base.Add();
        }
    }
}
