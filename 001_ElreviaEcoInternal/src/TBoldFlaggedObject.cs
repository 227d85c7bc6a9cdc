namespace Eco.Internal
{
    using Elrevia.Delphi;

    /// <summary>
    /// Base of the elements that keep boolean flags and small state fields packed into one 32-bit
    /// bank. A flag is a bit mask (4, 8, 128, ...); a state is a field selected by a mask and
    /// stored at a shift (the member persistence state lives at mask 0x03000000, shift 24).
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldBase")]
    public abstract class TBoldFlaggedObject
    {
        internal uint stateAndFlagBank;

        protected TBoldFlaggedObject()
        {
        }

        protected internal bool GetElementFlag(int Flag)
        {
            bool result = (this.stateAndFlagBank & (uint)Flag) != 0;
            return result;
        }

        protected internal void SetElementFlag(int Flag, bool Value)
        {
            if (Value)
            {
                this.stateAndFlagBank = this.stateAndFlagBank | (uint)Flag;
            }
            else
            {
                this.stateAndFlagBank = this.stateAndFlagBank & ~(uint)Flag;
            }
        }

        protected internal uint GetInternalState(uint Mask, uint Shift)
        {
            uint result = (this.stateAndFlagBank & Mask) >> (int)Shift;
            return result;
        }

        protected internal void SetInternalState(uint Mask, uint Shift, uint Value)
        {
            // The value is moved into place and clipped to the field, so a value wider than the
            // field cannot spill into the neighbouring flags.
            this.stateAndFlagBank = (this.stateAndFlagBank & ~Mask) | ((Value << (int)Shift) & Mask);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
