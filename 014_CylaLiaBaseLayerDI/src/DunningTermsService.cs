/*
 * Adds, reads, updates, deletes and lists dunning terms. AddDunningTerm takes a full DunningTerm
 * and returns the DunningTermParams key, which GetDunningTerm and DeleteDunningTerm then take.
 * UpdateDunningTerm takes the full object instead.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTermsService : IDisposable, IBaseSap {
        /// <summary>
        /// Returns object, so the caller has to cast the result to the interface that fits the
        /// requested DunningTermsServiceDataInterfaces member.
        /// </summary>
        object GetDataInterface(DunningTermsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        DunningTermParams AddDunningTerm(DunningTerm pIDunningTerm);
        void UpdateDunningTerm(DunningTerm pIDunningTerm);
        void DeleteDunningTerm(DunningTermParams pIDunningTermParams);
        DunningTerm GetDunningTerm(DunningTermParams pIDunningTermParams);
        DunningTermsParams GetDunningTermList();
    }
}
