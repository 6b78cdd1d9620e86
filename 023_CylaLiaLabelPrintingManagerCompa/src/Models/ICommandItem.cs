/*
 * Bundles header text, a tooltip, an ICommand and its parameter so an item can be bound as one
 * command.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using System.Windows.Input;

    public interface ICommandItem
    {
        string header { get; set; }
        string tooltip { get; set; }
        ICommand command { get; set; }
        object commandparameter { get; set; }

    }
}
