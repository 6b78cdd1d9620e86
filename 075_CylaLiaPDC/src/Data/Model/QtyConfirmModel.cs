namespace CylaLia.PDC.Data.Model
{
    public partial class QtyConfirmModel
    {
        public QtyConfirmModel(TimeRegistryEntry entry)
        {
        }
    }
}
