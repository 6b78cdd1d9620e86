namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Control account types of a business partner.
    /// </summary>
    public enum BoBpAccountTypes
    {
        /// <summary>
        /// Values are explicit so the stored integers stay fixed if members are reordered.
        /// </summary>
        bpat_General = 0,
        bpat_DownPayment = 1,
        bpat_AssetsAccount = 2,
        bpat_Receivable = 3,
        bpat_Payable = 4,
        bpat_OnCollection = 5,
        bpat_Presentation = 6,
        bpat_AssetsPayable = 7,
        bpat_Discounted = 8,
        bpat_Unpaid = 9,
        bpat_OpenDebts = 10,
        bpat_Domestic = 11,
        bpat_Foreign = 12,
    }
}
