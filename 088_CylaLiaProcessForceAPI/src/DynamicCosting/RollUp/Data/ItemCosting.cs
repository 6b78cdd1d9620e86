/*
 * Groups everything costed for one item: entry identifiers, a saved configuration string, and
 * lists of Detail, CoproductCosting, ScrapCosting and Rolled entries. Clone builds a new
 * ItemCosting and fills its own fresh lists with each element's Clone, so adding, removing or
 * editing Details or Coproducts on the copy leaves the original unchanged.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class ItemCosting
    {
        #region ItemCostingEntryId

        public string ItemCostingEntryId { get; set; }
        #endregion

        #region ItemCostingDocumentEntry

        public int ItemCostingDocumentEntry { get; set; }
        #endregion

        #region SavedCostedBomConfiguration

        public string SavedCostedBomConfiguration { get; set; }
        #endregion

        #region Details

        public List<Detail> Details { get; set; }
        #endregion

        #region Coproducts

        public List<CoproductCosting> Coproducts { get; set; }
        #endregion

        #region Scraps

        public List<ScrapCosting> Scraps { get; set; }
        #endregion

        #region Rolled

        public List<Rolled> Rolled { get; set; }
        #endregion

        /// <summary>
        /// ItemCostingEntryId is not assigned and stays null, and ItemCostingDocumentEntry stays 0,
        /// until a caller sets them.
        /// </summary>
        public ItemCosting()
        {
            SavedCostedBomConfiguration = "";
            Details = new List<Detail>();
            Coproducts = new List<CoproductCosting>();
            Scraps = new List<ScrapCosting>();
            Rolled = new List<Rolled>();
        }


        internal ItemCosting Clone()
        {
            var clonedItemCosting = new ItemCosting();

            clonedItemCosting.ItemCostingEntryId = ItemCostingEntryId;
            clonedItemCosting.ItemCostingDocumentEntry = ItemCostingDocumentEntry;
            clonedItemCosting.SavedCostedBomConfiguration = SavedCostedBomConfiguration;


            // Each list must be non-null here, since a list set to null makes its foreach throw
            // NullReferenceException; element order is kept.
            foreach (var det in Details)
                clonedItemCosting.Details.Add(det.Clone());

            foreach (var cop in Coproducts)
                clonedItemCosting.Coproducts.Add(cop.Clone());

            foreach (var scr in Scraps)
                clonedItemCosting.Scraps.Add(scr.Clone());

            foreach (var rol in Rolled)
                clonedItemCosting.Rolled.Add(rol.Clone());

            return clonedItemCosting;
        }
    }
}
