/*
 * Holds forecast consumption settings and a growing list of forecasts; the constructor fixes the
 * object type string and starts an empty list that AddForecast appends to.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ForecastCache
    {
        public string ObcjetType;

        public ForecastCache()
        {
            ObcjetType = "168";
            // Created here so AddForecast works at once; assigning null through the public setter
            // would make later adds throw.
            Forecasts = new List<IForecast>();
        }

        public bool ConsumeForecast { get; set; }
        public int DaysBacward { get; set; }
        public int DaysFrward { get; set; }
        public bool BackwardForward { get; set; }
        public int ForecastInterval { get; set; }

        public List<IForecast> Forecasts { get; set; }

        internal void AddForecast(IForecast forecastUdo)
        {
            Forecasts.Add(forecastUdo);
        }
    }
}
