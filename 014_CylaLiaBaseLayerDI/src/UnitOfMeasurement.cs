/*
 * A single unit of measure with code, name, international symbol and a set of physical dimensions,
 * which can be loaded from and saved to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurement : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; }
        string Code { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Each double measure is paired with an int unit property that follows it, such as Length1
        /// with Length1Unit, and the two are set independently.
        /// </summary>
        double Length1 { get; set; }
        int Length1Unit { get; set; }
        double Length2 { get; set; }
        int Length2Unit { get; set; }
        double Width1 { get; set; }
        int Width1Unit { get; set; }
        double Width2 { get; set; }
        int Width2Unit { get; set; }
        double Height1 { get; set; }
        int Height1Unit { get; set; }
        double Height2 { get; set; }
        int Height2Unit { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
        double Weight1 { get; set; }
        int Weight1Unit { get; set; }
        double Weight2 { get; set; }
        int Weight2Unit { get; set; }
        string InternationalSymbol { get; set; }
        int EWBUnitEntry { get; set; }
        /// <summary>
        /// Typed as Fields directly, whereas other interfaces here expose UserFields, which wraps a
        /// Fields.
        /// </summary>
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
