namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class PickPackAttributes
    {
    }
}
