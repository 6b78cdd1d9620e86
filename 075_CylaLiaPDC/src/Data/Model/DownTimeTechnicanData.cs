namespace CylaLia.PDC.Data.Model
{
    public class DownTimeTechnicanData
    {
    }
}
