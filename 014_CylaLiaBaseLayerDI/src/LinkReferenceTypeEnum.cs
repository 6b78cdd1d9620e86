namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Link reference type of a document reference.
    /// </summary>
    public enum LinkReferenceTypeEnum
    {
        lrt_00 = 0,
        lrt_01 = 1,
        lrt_02 = 2,
        lrt_03 = 3,
        lrt_04 = 4,
        lrt_05 = 5,
        lrt_06 = 6,
        lrt_07 = 7,
        lrt_08 = 8,
        lrt_MX_08 = 9,
        lrt_MX_09 = 10,
    }
}
