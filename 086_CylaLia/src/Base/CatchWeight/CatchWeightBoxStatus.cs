namespace CylaLia.Base.CatchWeight
{
    /// <summary>
    /// U_Status of a catch-weight box and its log rows (@CT_CW_OBTN/@CT_CW_OBTR): the values 085's installer declares
    /// (0 Close … 4 Counting); Transfer marks a box moved by a stock transfer.
    /// </summary>
    public enum CatchWeightBoxStatus
    {
        Close = 0,
        Open = 1,
        Production = 2,
        PickAndPack = 3,
        Counting = 4,
        Transfer = 5,
    }
}
