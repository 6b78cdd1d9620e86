/*
 * One counter with read-only DocumentEntry, CounterName and CounterVisualOrder and settable
 * CounterID, CounterType and CounterNumber, plus XML conversion. It is the item type of
 * IndividualCounters.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IndividualCounter : System.IDisposable, IBaseSap
    {
        int DocumentEntry { get; }
        int CounterID { get; set; }
        DI.CounterTypeEnum CounterType { get; set; }
        string CounterName { get; }
        int CounterNumber { get; set; }
        int CounterVisualOrder { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
