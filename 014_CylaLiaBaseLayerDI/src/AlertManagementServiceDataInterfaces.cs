/*
 * These are the values passed to GetDataInterface to choose a data object; the explicit int base
 * matches the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlertManagementServiceDataInterfaces : int
    {
        atsdiAlertManagement = 0,
        atsdiAlertManagementParams = 1
    }
}
