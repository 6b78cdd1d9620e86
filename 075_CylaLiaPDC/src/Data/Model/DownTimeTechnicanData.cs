namespace CylaLia.PDC.Data.Model
{
    // What EmployeePanelModel.LoadAvailableDownTimeTechnican reads of a technician (OHEM) for the downtime
    // screen's technician list (DownTimeConfirmation.Technicans).
    public partial class DownTimeTechnicanData
    {
        public int EmplID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
