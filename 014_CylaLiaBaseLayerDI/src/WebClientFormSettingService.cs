/*
 * Manages form settings through params objects. Add takes a WebClientFormSetting and returns
 * WebClientFormSettingParams, the same type Get and Delete accept, so the result of Add can be
 * passed straight back in. Update takes the full setting, and GetList lists params.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientFormSettingService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// GetDataInterface and its two XML variants return object, so the caller casts the result.
        /// The enum below numbers its three members 0, 1 and 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientFormSettingServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientFormSetting Get(CylaLia.BaseLayer.DI.WebClientFormSettingParams pIWebClientFormSettingParams);

        CylaLia.BaseLayer.DI.WebClientFormSettingParams Add(CylaLia.BaseLayer.DI.WebClientFormSetting pIWebClientFormSetting);

        void Update(CylaLia.BaseLayer.DI.WebClientFormSetting pIWebClientFormSetting);

        void Delete(CylaLia.BaseLayer.DI.WebClientFormSettingParams pIWebClientFormSettingParams);

        CylaLia.BaseLayer.DI.WebClientFormSettingParamsCollection GetList();
    }
    
    public enum WebClientFormSettingServiceDataInterfaces
    {
        
        wcfssWebClientFormSetting = 0,
        
        wcfssWebClientFormSettingParamsCollection = 1,
        
        wcfssWebClientFormSettingParams = 2,
    }
}
