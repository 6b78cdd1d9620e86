/*
 * Pairs a manufacturing order series with a production order series, with an optional code; the
 * values are stored as given, with no checks.
 */
namespace CylaLia.ProcessForce.API.Tools.SeriesConfiguration
{
    internal class SeriesRelation
    {
        public string Code { get; set; }
        public string ManufacturingOrderSeries { get; set; }
        public string ProductionOrderSeries { get; set; }

        public SeriesRelation(string morSeries, string porSeries)
        {
            // With no code supplied, Code becomes an empty string instead of null.
            Code = "";
            ManufacturingOrderSeries = morSeries;
            ProductionOrderSeries = porSeries;
        }

        public SeriesRelation(string code, string morSeries, string porSeries)
        {
            Code = code;
            ManufacturingOrderSeries = morSeries;
            ProductionOrderSeries = porSeries;
        }
    }
}
