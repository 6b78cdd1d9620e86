/*
 * Lists the resource time kinds, valued 0 to 4, each paired by index with a text code; the
 * trailing 4 is Undefined's value.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    [EnumType(new int[] { 0, 1, 2, 3, 4 }, new string[] { "QUEUE", "SETUP", "RUN", "STOCK", "UNDFND" }, 4)]
    public enum ResourceTimeType
    {
        Queue = 0,

        Setup = 1,

        Run = 2,

        Stock = 3,

        Undefined = 4
    }
}
