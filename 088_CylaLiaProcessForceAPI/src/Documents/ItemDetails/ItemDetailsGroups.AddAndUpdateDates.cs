/*
 * Exposes an item details group's add and update dates as typed properties kept in the shared
 * field dictionary, and declares change events for those dates and for production orders.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using CylaLia.ProcessForce.API.Core;
    using System;

    internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups
    {
        #region Properties

        public event EventHandler U_AddDateChanged;

        public System.DateTime U_AddDate
        {
            get
            {
                // The cast unboxes the stored value, so a null or non-DateTime entry throws
                // instead of returning a default date.
                return ((System.DateTime)(this.FieldDictionary["U_AddDate"].Value));
            }
            set
            {
                this.FieldDictionary["U_AddDate"].Value = value;
            }
        }

        public event EventHandler U_UpdateDateChanged;

        public System.DateTime U_UpdateDate
        {
            get
            {
                return ((System.DateTime)(this.FieldDictionary["U_UpdateDate"].Value));
            }
            set
            {
                this.FieldDictionary["U_UpdateDate"].Value = value;
            }
        }

        public event EventHandler U_ProdOrdersChanged;

        #endregion Properties
    }
}
