namespace Common.Constants
{
    /// <summary>
    /// Expansion card slots of a device; cards are stored with slot 0 for the first slot.
    /// </summary>
    public enum CardSlot
    {
        Slot1 = 0
    }
}
