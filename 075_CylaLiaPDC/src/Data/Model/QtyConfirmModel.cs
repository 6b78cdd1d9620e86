namespace CylaLia.PDC.Data.Model
{
    public partial class QtyConfirmModel
    {
        public enum Mode
        {
            Normal,
            QtyOnly
        }

        public Mode QtyMode { get; set; }

        public QtyConfirmModel(TimeRegistryEntry entry)
        {
        }
    }
}
