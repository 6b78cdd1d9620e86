/*
 * Declares the operations on alerts. GetDataInterface returns an untyped object that the caller
 * must cast. AddAlertManagement returns a params object, which GetAlertManagement and
 * GetAlertManagementList both accept. UpdateAlertManagement returns nothing.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementService : IDisposable, IBaseSap
    {

        object GetDataInterface(AlertManagementServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        AlertManagement GetAlertManagement(AlertManagementParams pAlertManagementParams);

        void UpdateAlertManagement(AlertManagement pIAlertManagement);

        AlertManagementParams AddAlertManagement(AlertManagement pAlertManagement);

        AlertManagementParamsCollection GetAlertManagementList(AlertManagementParams pAlertManagementParams);
    }
}
