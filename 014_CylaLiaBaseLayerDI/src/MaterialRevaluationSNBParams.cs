/*
 * Declares one entry of the kind that MaterialRevaluationSNBService.GetList returns in a
 * collection and that Add returns singly. Of its eight properties, only SnbAbsEntry, NewCost and
 * DebitCredit have setters, while SystemNumber, LotNumber, ManufactureNumber, AdmissionDate and
 * ExpirationDate are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParams", Version = "2.0")]
    public interface MaterialRevaluationSNBParams : System.IDisposable, IBaseSap
    {
        int SnbAbsEntry
        {
            get; set;
        }

        double NewCost
        {
            get; set;
        }

        double DebitCredit
        {
            get; set;
        }

        int SystemNumber
        {
            get;
        }

        string LotNumber
        {
            get;
        }

        string ManufactureNumber
        {
            get;
        }

        DateTime AdmissionDate
        {
            get;
        }

        DateTime ExpirationDate
        {
            get;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
