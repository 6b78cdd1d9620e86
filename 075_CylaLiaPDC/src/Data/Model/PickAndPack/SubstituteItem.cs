/*
 * Plain data record for an alternative item with its revision, names, ratio, warehouse quantity
 * and type; Ratio and RevisionName can only be set within the assembly.
 */
namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public class SubstituteItem
    {
        public string itemCode { get; set; }
        public string Revision { get; set; }
        public string ItemName { get; set; }
        public string AdditionalItemDescription { get; set; }
        public double Ratio { get; internal set; }
        public string RevisionName { get; internal set; }
        public double WhsQty { get; set; }
        public string ItemType { get; set; }
    }
}
