namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// Field names of the maintenance order's child rows whose changes the rows react to.
    /// </summary>
    internal static class ColumnName
    {
        internal static class Tool
        {
            public const string ItemCode = "U_ItemCode";
            public const string MICode = "U_MICode";
            public const string EquipmentCard = "U_EquipmentCard";
        }
    }
}
