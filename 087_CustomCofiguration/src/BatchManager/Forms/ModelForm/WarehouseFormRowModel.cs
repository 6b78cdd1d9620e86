/*
 * Holds one warehouse row of the selection grid: its code and name, the selection and bin flags,
 * and the settings edited for that warehouse.
 */
namespace CustomCofiguration.BatchManager.Forms.ModelForm
{
    public class WarehouseFormRowModel
    {
        public string WhsCode { get; set; }
        public string WhsName { get; set; }
        public bool Selected { get; set; }
        public bool BinEnabled { get; set; }
        public bool AllBin { get; set; }
        public bool CopyDefaultSettings { get; set; }
        public CylaLia.Tools.BatchManager.Settings.SettingBatchManager Settings { get; set; }
    }
}
