using Microsoft.Practices.Prism.Mvvm;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// The base of the request details' view models (ParametersViewModel).
    /// </summary>
    public abstract class BaseViewModel : BindableBase
    {
    }
}
