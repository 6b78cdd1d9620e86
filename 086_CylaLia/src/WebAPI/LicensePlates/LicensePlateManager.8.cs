namespace CylaLia.WebAPI.LicensePlates
{
    public partial class LicensePlateManager
    {
    }
}
