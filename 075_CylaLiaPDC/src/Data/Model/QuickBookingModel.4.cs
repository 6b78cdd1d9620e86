using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {
    }
}
