/*
 * Declares one layer record with a read-write TransactionSequenceNum and LayerID and a read-only
 * document number, document type, entry date, current cost and open quantity.
 * MaterialRevaluationFIFO exposes these records through its Layers collection, and the XML methods
 * write or load a single layer.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLayer
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLayer", Version = "2.0")]
    public interface Layer : System.IDisposable, IBaseSap
    {
        int TransactionSequenceNum
        {
            get; set;
        }

        int LayerID
        {
            get; set;
        }

        string DocNumber
        {
            get;
        }

        TransTypesEnum DocType
        {
            get;
        }

        DateTime EntryDate
        {
            get;
        }

        double CurrentCost
        {
            get;
        }

        double OpenQty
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
