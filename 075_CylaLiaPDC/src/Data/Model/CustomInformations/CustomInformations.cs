namespace CylaLia.PDC.Data.Model.CustomInformations
{
    /// <summary>
    /// The custom information of a task (TimeRegistryEntry.CustomInfo), made new with each entry. The code sets
    /// nothing on it and reads nothing from it; what it shows is the business of the task views, which are missing.
    /// </summary>
    public class CustomInformations
    {
    }
}
