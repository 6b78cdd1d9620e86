/*
 * Declares one settable flag about choosing a printer at each new login.
 */
namespace CylaLia.WebAPI.Model.Interfaces
{
    public interface IWMSSettting
    {
        bool ChoosePrinterEachTimeNewUserLogin { get; set; }
    }
}
