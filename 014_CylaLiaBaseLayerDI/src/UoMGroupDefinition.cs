/*
 * One entry of a unit-of-measure group. AlternateUoM is referenced as an int, with two quantities,
 * AlternateQuantity and BaseQuantity, plus two int factors and XML load and save.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UoMGroupDefinition : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AlternateUoM { get; set; }
        double AlternateQuantity { get; set; }
        double BaseQuantity { get; set; }
        int WeightFactor { get; set; }
        int UdfFactor { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
