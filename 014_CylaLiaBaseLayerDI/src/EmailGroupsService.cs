/*
 * Declares the email group service and the enum used to pick its data objects. Get and Delete take
 * an EmailGroupParams key, and Add takes a full EmailGroup and returns such a key. Update takes
 * the full EmailGroup, and GetList returns a collection of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmailGroupsService", "Purchase Opertations Layer", "BO_EmailGroupsService")]
    public interface EmailGroupsService : IDisposable, IBaseSap {
        /// <summary>
        /// The result is typed object, so callers must cast it; an explicit cast to an interface
        /// the result does not implement throws InvalidCastException.
        /// </summary>
        object GetDataInterface(EmailGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        EmailGroup Get(EmailGroupParams pIEmailGroupParams);
        EmailGroupParams Add(EmailGroup pIEmailGroup);
        void Update(EmailGroup pIEmailGroup);
        void Delete(EmailGroupParams pIEmailGroupParams);
        EmailGroupParamsCollection GetList();
    }
    public enum EmailGroupsServiceDataInterfaces
    { 
        egsEmailGroup = 0,
        egsEmailGroupParamsCollection = 1,
        egsEmailGroupParams = 2
    }
}
