/*
 * Extends a counted line with the target document entry and line number, plus seven flags that
 * name which header, line, serial or batch records to create or delete. Each flag starts false, so
 * a fresh delta requests no change.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class StockCountingLineDelta : StockCountingLine
    {

        public int OINCDocEntry { get; set; }
        public int OINCLineNum { get; set; }
        public bool CreateNewHeader { get; set; }
        public bool CreateNewLine { get; set; }
        public bool CreateNewSerial { get; set; }
        public bool CreateNewBatch { get; set; }
        public bool DeleteExistingLine { get; set; }
        public bool DeleteExistingSerial { get; set; }
        public bool DeleteExistingBatch { get; set; }
        /// <summary>
        /// The base constructor has already set DbAction to None by the time this runs.
        /// </summary>
        public StockCountingLineDelta()
        {
            this.CreateNewHeader = false;
            this.CreateNewLine = false;
            this.CreateNewSerial = false;
            this.CreateNewBatch = false;
            this.DeleteExistingBatch = false;
            this.DeleteExistingLine = false;
            this.DeleteExistingSerial = false;
        }
    }

}
