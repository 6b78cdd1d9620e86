/*
 * Describes an item by its id, name, category and decimal price, plus its list of Uom entries.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.ItemDetails
{
    public class ItemDetails
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public decimal Price { get; set; }
        public List<Uom> Uoms { get; set; }
    }
}
