/*
 * Declares the partner setup service: Add takes a setup and returns its params object, Get and
 * Delete take that params object, Update takes the full setup, and GetList returns a key list.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PartnersSetupsService : IDisposable, IBaseSap
    {
        object GetDataInterface(PartnersSetupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        PartnersSetupParams Add(PartnersSetup pIPartnersSetup);
        void Update(PartnersSetup pIPartnersSetup);
        void Delete(PartnersSetupParams pIPartnersSetupParams);
        PartnersSetup Get(PartnersSetupParams pIPartnersSetupParams);
        PartnersSetupsParams GetList();
    }
}
