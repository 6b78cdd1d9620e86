/*
 * Holds an item code and revision for MRP, set directly or copied from a fields line's U_ItemCode
 * and U_RevisionCode values.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations
{
    public class ItemInfo : CylaLia.ProcessForce.API.Tools.MRP.Obj.IItem
    {
        public string ItemCode { get; set; }
        public string Revision { get; set; }

        /// <summary>
        /// Leaves both properties null until a caller sets them.
        /// </summary>
        public ItemInfo()
        {

        }

        public ItemInfo(CylaLia.Core.DI.Database.ICTFields line)
        {
            ItemCode = line.Item("U_ItemCode").Value;
            Revision = line.Item("U_RevisionCode").Value;
        }
    }
}
