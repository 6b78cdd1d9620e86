/*
 * Keeps four pairs of running counters, an ID and a line number each for costing details,
 * coproducts, scrap and rolled-costs-precision lines, and hands out the next value on request.
 * Each GetNext method raises only its own counter, so every counter advances separately.
 */
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data
{
    class LineData
    {
        /// <summary>
        /// Public setters let a caller seed a counter; after setting 5, GetNextCostingDetailsLineId
        /// returns 6.
        /// </summary>
        public int CostingDetailsLineId { get; set; }
        public int CostingDetailsLineNo { get; set; }

        public int CoproductsLineId { get; set; }
        public int CoproductsLineNo { get; set; }

        public int ScrapLineId { get; set; }
        public int ScrapLineNo { get; set; }

        public int RolledCostsPrecisionLineId { get; set; }
        public int RolledCostsPrecisionLineNo { get; set; }
        /// <summary>
        /// All counters start at zero, so the first GetNext call on any returns 1.
        /// </summary>
        public LineData()
        {
            CostingDetailsLineId = 0;
            CostingDetailsLineNo = 0;
            CoproductsLineId = 0;
            CoproductsLineNo = 0;
            ScrapLineId = 0;
            ScrapLineNo = 0;
            RolledCostsPrecisionLineId = 0;
            RolledCostsPrecisionLineNo = 0;
        }

        public int GetNextCostingDetailsLineId()
        {
            // Increments before returning, so the stored value is always the last one issued.
            CostingDetailsLineId++;
            return CostingDetailsLineId;
        }
        public int GetNextCostingDetailsLineNo()
        {
            CostingDetailsLineNo++;
            return CostingDetailsLineNo;
        }

        public int GetNextCoproductLineId()
        {
            CoproductsLineId++;
            return CoproductsLineId;
        }
        public int GetNextCoproductLineNo()
        {
            CoproductsLineNo++;
            return CoproductsLineNo;
        }

        public int GetNextScrapLineId()
        {
            ScrapLineId++;
            return ScrapLineId;
        }

        public int GetNextScrapLineNo()
        {
            ScrapLineNo++;
            return ScrapLineNo;
        }

        public int GetNextRolledCostsPrecisionLineId()
        {
            RolledCostsPrecisionLineId++;
            return RolledCostsPrecisionLineId;
        }
        /// <summary>
        /// Advances only the number, never the matching ID.
        /// </summary>
        public int GetNextRolledCostsPrecisionLineNo()
        {
            RolledCostsPrecisionLineNo++;
            return RolledCostsPrecisionLineNo;
        }
    }
}
