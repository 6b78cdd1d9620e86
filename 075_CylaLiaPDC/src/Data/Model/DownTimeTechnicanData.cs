namespace CylaLia.PDC.Data.Model
{
    public partial class DownTimeTechnicanData
    {
    }
}
