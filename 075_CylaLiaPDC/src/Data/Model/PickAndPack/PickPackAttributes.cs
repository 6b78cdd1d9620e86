namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public class PickPackAttributes
    {
    }
}
