namespace CylaLia.PDC.Data.Model
{
    public partial class PropertyLine
    {
    }
}
