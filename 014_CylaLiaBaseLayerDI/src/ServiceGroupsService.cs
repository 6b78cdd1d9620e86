using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// GetDataInterface returns Object; cast it according to the ServiceGroupsServiceDataInterfaces
    /// value passed. AddServiceGroup returns the params keying the new group, and those params are
    /// what delete and get expect.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access ServiceGroup objects in SAP Business One.
    public interface ServiceGroupsService : IDisposable, IBaseSap
    {
        //Returns a ServiceGroupParams, ServiceGroupsParams, or a ServiceGroup object.
        Object GetDataInterface(ServiceGroupsServiceDataInterfaces enumMSDI);

        //Fills in the ServiceGroup objects with an XML representation of these objects from an XML file.
        Object GetDataInterfaceFromXMLFile(String bstrFileName);

        //Fills in the ServiceGroup objects with an XML representation of these objects from an XML string.
        Object GetDataInterfaceFromXMLString(String bstrXMLString);

        //Adds a new service group to SAP Business One.
        ServiceGroupParams AddServiceGroup(ServiceGroup pIServiceGroup);

        //Updates an existing service group in SAP Business One.
        void UpdateServiceGroup(ServiceGroup pIServiceGroup);

        //Deletes a service group from SAP Business One.
        void DeleteServiceGroup(ServiceGroupParams pIServiceGroupParams);

        //Retrieves a service group from SAP Business One.
        ServiceGroup GetServiceGroup(ServiceGroupParams pIServiceGroupParams);

        //Retrieves a list of service groups from SAP Business One.
        ServiceGroupsParams GetServiceGroupList();
    }
}
