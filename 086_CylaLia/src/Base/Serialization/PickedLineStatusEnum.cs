namespace CylaLia.Base.Serialization
{
    /// <summary>
    /// The logistic status (U_LStatus, 038's values 0–7) in which a serial may be received by a goods receipt PO:
    /// shipped to us internally (from a pick list) or externally.
    /// </summary>
    public enum PickedLineStatusEnum
    {
        PickList = 1,
        GRPOPickListDlg = 7,
    }
}
