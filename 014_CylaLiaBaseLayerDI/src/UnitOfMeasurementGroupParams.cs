/*
 * Key object for a unit-of-measure group. It carries AbsEntry and Code, both settable, and the
 * groups service's Get and Delete take it.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurementGroupParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
