namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Kind of a value mapping communication: master data or transaction.
    /// </summary>
    public enum VMCommunicationTypeEnum
    {
        vmct_MasterData = 0,
        vmct_Transaction = 1,
    }
}
