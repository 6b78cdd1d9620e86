namespace CylaLia.PDC.Data.Model.Filters
{
    public class FilterManager
    {
    }
}
