/*
 * Service entry point for inventory postings. GetDataInterface and the XML variants create blank
 * data objects. Add stores an InventoryPosting and returns its InventoryPostingParams key, Get
 * reads a posting back by that key, Update writes changes and GetList returns every key as a
 * collection. SetCopyOption takes the counted-quantity choice.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    public enum InventoryPostingsServiceDataInterfaces
    {
        ipsInventoryPosting = 0,
        ipsInventoryPostingParamsCollection = 1,
        ipsInventoryPostingParams = 2,
        ipsInventoryPostingCopyOption = 3
    }
    [Log]
    [SAP]
    public interface InventoryPostingsService : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class Functions


        /// <summary>
        /// Returns object, so the caller must cast it to the interface the enum value names. For
        /// example, ipsInventoryPostingParams is cast to InventoryPostingParams.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.InventoryPostingsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.InventoryPosting Get(CylaLia.BaseLayer.DI.InventoryPostingParams pIInventoryPostingParams);
        CylaLia.BaseLayer.DI.InventoryPostingParams Add( CylaLia.BaseLayer.DI.InventoryPosting pIInventoryPosting);
        void Update(CylaLia.BaseLayer.DI.InventoryPosting pIInventoryPosting);
        CylaLia.BaseLayer.DI.InventoryPostingParamsCollection GetList();
        void SetCopyOption(CylaLia.BaseLayer.DI.InventoryPostingCopyOption pIInventoryPostingCopyOption);
        #endregion
    }//class
}//namespace
