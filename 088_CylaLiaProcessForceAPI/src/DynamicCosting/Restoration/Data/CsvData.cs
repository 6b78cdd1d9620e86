/*
 * Holds an item code, a revision code and a quantity per warehouse key, all starting empty rather
 * than null.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data
{
    internal class CsvData
    {
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }

        /// <summary>
        ///     Warehouse , quantity
        /// </summary>
        public Dictionary<string, double> Warehouses { get; set; }

        public CsvData()
        {
            ItemCode = "";
            RevisionCode = "";
            // Capacity one only presizes the dictionary; further warehouses still fit.
            Warehouses = new Dictionary<string, double>(1);
        }
    }
}
