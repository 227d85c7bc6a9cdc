using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The index files a table keeps open (xBase tables). While the table is open, a file added
    /// to the list is opened at once and a file taken out is closed.
    /// </summary>
    public class TIndexFiles : TStringList
    {
        private readonly TTable FOwner;

        public TIndexFiles(TTable AOwner)
        {
            FOwner = AOwner;
        }

        public override int AddObject(string S, object AObject)
        {
            int result = base.AddObject(S, AObject);
            if (FOwner != null && FOwner.Active)
            {
                FOwner.OpenIndexFile(S);
            }
            return result;
        }

        public override void Clear()
        {
            if (FOwner != null && FOwner.Active)
            {
                for (int i = 0; i < Count; i++)
                {
                    FOwner.CloseIndexFile(get_Strings(i));
                }
            }
            base.Clear();
        }
    }
}
