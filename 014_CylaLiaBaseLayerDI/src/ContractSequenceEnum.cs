/*
 * Contract sequence periods, from cs_Monthly at zero to cs_Yearly.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum ContractSequenceEnum
    {
        cs_Monthly = 0,
        cs_Quarterly = 1,
        cs_SemiAnnually = 2,
        cs_Yearly = 3,
    }
}
