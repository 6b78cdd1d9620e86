using CylaLia.LabelPrinting.Core.Database;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    /// <summary>
    /// A menu entry as CompaniesViewModel.AddMenu writes it (nothing calls AddMenu). Written from that caller: no
    /// part of the repository defines or installs the menu table, so it has no table name.
    /// </summary>
    public class MenuDefinitionTR : BaseTR
    {
        public string U_Action { get; set; }
        public int U_EnableBatchManagement { get; set; }
        public int U_IsEnabled { get; set; }
        public string U_MenuID { get; set; }
        public string U_Name { get; set; }
        public string U_ParentMenuID { get; set; }
        public string U_NavigationType { get; set; }
    }
}
