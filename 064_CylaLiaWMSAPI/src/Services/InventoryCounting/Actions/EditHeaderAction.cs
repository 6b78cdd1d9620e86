/*
 * Renames the cached counting header and, when a status is given, stores that status as its enum
 * name string.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting;
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class EditHeaderAction : InventoryCountingAction
    {
        private string newHeaderName;
        private BusinessObjects.InventoryCounting.Header.StatusType? newStatus;
        public EditHeaderAction(string newHeaderName, BusinessObjects.InventoryCounting.Header.StatusType? newStatus = null)
        {
            this.newHeaderName = newHeaderName;
            this.newStatus = newStatus;
        }

        public override void Execute()
        {
            InventoryCountingCacheObject model = GetModel();
            // A fresh Guid is assigned on every run, even when the header is null and nothing else
            // changes.
            this.Guid = System.Guid.NewGuid();
            if (model.HeaderInformation == null) return;
            model.HeaderInformation.InventoryCountingName = newHeaderName;
            // A null status leaves the current status untouched, so a rename alone keeps it.
            if (newStatus != null) model.HeaderInformation.InventoryCountingStatus = newStatus.Value.ToString();
        }
    }
}
