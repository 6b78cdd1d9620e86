namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Status of a value mapping communication record.
    /// </summary>
    public enum VMCommunicationStatusEnum
    {
        vmcs_Pending = 0,
        vmcs_Error = 1,
        vmcs_Successful = 2,
        vmcs_New = 3,
        vmcs_Rejected = 4,
    }
}
