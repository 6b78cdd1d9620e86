/*
 * Unit-of-measure group with a code, a name, a base unit held as an int and a GroupDefinitions
 * collection of UoMGroupDefinition entries, plus XML load and save.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurementGroup : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        /// <summary>
        /// AbsEntry is get-only on the group but settable on UnitOfMeasurementGroupParams, the key
        /// type the service takes.
        /// </summary>
        int AbsEntry { get; }
        string Code { get; set; }
        string Name { get; set; }
        int BaseUoM { get; set; }
        UoMGroupDefinitionCollection GroupDefinitions { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
