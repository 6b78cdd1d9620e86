using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
    }
}
