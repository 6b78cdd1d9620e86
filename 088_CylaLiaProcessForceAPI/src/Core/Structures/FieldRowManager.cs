/*
 * Pairs a settable row count with a ChildBeans reference, without logic.
 */
namespace CylaLia.ProcessForce.API.Core.Structures
{
    class FieldRowManager
    {
        internal int RowCount { get; set; }

        internal ChildBeans masterBean { get; set; }
    }
}
