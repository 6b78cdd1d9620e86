/*
 * Adds to the partial BillOfMaterial class a nested interface for routing, operation and resource
 * codes with count and default values, plus a private enum of item types.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, UIBillOfMaterial
    {

        #region Interface IRSCInfo

        public interface IRSCInfo
        {
            string OprCode { get; set; }
            string RtgCode { get; set; }
            int RtgOptrCode { get; set; }
            int Count { get; set; }
            int Default { get; set; }
            int RtgOprRscCode { get; set; }
            string RscCode { get; set; }
        }

        #endregion

        /// <summary>
        /// Values are pinned explicitly, so casting between int and ItemType always maps 0 to
        /// Coproduct and 1 to Scrap.
        /// </summary>
        private enum ItemType : int
        {
            Coproduct = 0,
            Scrap = 1,
        }

    }
}
