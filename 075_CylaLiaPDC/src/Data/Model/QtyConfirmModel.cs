namespace CylaLia.PDC.Data.Model
{
    public class QtyConfirmModel
    {
        public QtyConfirmModel(TimeRegistryEntry entry)
        {
        }
    }
}
