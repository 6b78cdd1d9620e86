/*
 * Declares a landed-cost code record that callers work on directly. They set Code, Name,
 * AllocationBy and LandedCostsAllocationAccount, then call Add or Update, which return int, or
 * load a record by string code with GetByKey, which returns bool. AllocationBy here is a
 * BoAllocationByEnum, not LandedCostAllocationByEnum.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCostsCodes
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCostsCodes", Version = "2.0")]
    public interface LandedCostsCodes : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }

        UserFields UserFields
        {
            get;
        }

        string Code
        {
            get; set;
        }

        string Name
        {
            get; set;
        }

        BoAllocationByEnum AllocationBy
        {
            get; set;
        }

        string LandedCostsAllocationAccount
        {
            get; set;
        }

        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        int Add();
        int Update();
    }

}
