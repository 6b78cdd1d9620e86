/*
 * Line kinds of a costed bill of materials, numbered from 0 to 12 without gaps.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    public enum StaticLineType
    {
        FinalGood                   = 0,
        SemiGood                    = 1,
        RawMaterial                 = 2,
        Coproduct                   = 3,
        Scrap                       = 4,
        Routing                     = 5,
        Operation                   = 6,
        Resource                    = 7,
        /// <summary>
        /// ResourceQueueTime through ResourceStockTime are the ResourceCostType values plus 8; for
        /// example, RunTime 2 corresponds to ResourceRunTime 10.
        /// </summary>
        ResourceQueueTime           = 8,
        ResourceSetupTime           = 9,
        ResourceRunTime             = 10,
        ResourceStockTime           = 11,
        Undefined                   = 12
    }
}
