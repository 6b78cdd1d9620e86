/*
 * Unit-of-measure record whose Code is marked as its key by the [Key] attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.ItemDetails
{
    public class Uom
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
   
    }
}
