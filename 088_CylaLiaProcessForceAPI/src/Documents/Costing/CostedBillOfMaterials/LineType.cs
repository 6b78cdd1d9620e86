/*
 * Lists the kinds of costed BOM rows, from goods and materials through routing, operation and
 * resource to four resource time kinds.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    /// <summary>
    /// The two arrays line up by index, so 7 pairs with RSC for Resource; the last argument, 12, is
    /// Undefined's value.
    /// </summary>
    [EnumType(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }, new string[] { "FG", "SG", "RM", "CPR", "SCR", "RTG", "OPR", "RSC", "QUEUE", "SETUP", "RUN", "STOCK", "UNDEFINED" }, 12)]
    public enum LineType
    {
        FinalGood = 0,

        SemiGood = 1,

        RawMaterial = 2,

        Coproduct = 3,

        Scrap = 4,

        Routing = 5,

        Operation = 6,

        Resource = 7,

        ResourceQueueTime = 8,

        ResourceSetupTime = 9,

        ResourceRunTime = 10,

        ResourceStockTime = 11,

        Undefined = 12
    }
}
