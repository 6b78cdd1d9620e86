using CylaLia.AppEngine.MOWizard.Models.WizardOrders;

namespace CylaLia.AppEngine.MOWizard.Api.Services
{
    /// <summary>
    /// The manufacturing orders of a wizard job, those generated from posted sales orders, and their rescheduling.
    /// </summary>
    public interface IWizardOrdersService
    {
        WizardOrders GetManufacturingOrders(string WizardJobCode);
        WizardOrders GetManufacturingOrders(WizardOrders wizardOrders);
        WizardOrders RescheduleOrders(WizardOrders wizardOrders);
    }
}
