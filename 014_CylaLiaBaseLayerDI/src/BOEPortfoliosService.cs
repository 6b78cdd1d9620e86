/*
 * Service for BOE portfolios: AddBOEPortfolio takes a full record and returns its key object,
 * Update takes the full record, and Get and Delete take the key. The list call yields keys only,
 * so each full record needs its own Get.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEPortfoliosService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns an empty object of the kind the enum value names, typed as object; cast it
        /// before use.
        /// </summary>
        object GetDataInterface(BOEPortfoliosServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEPortfolioParams AddBOEPortfolio(BOEPortfolio pIBOEPortfolio);
        void UpdateBOEPortfolio(BOEPortfolio pIBOEPortfolio);
        void DeleteBOEPortfolio(BOEPortfolioParams pIBOEPortfolioParams);
        BOEPortfolio GetBOEPortfolio(BOEPortfolioParams pIBOEPortfolioParams);
        BOEPortfoliosParams GetBOEPortfolioList();
    }

    public enum BOEPortfoliosServiceDataInterfaces
    {
        boepsBOEPortfolios = 0,
        boepsBOEPortfolio = 1,
        boepsBOEPortfoliosParams = 2,
        boepsBOEPortfolioParams = 3,
    }
}
