/*
 * Loads the minimum and maximum threshold values and template order codes for one aspect point
 * from the "@CT_PF_MIT6" table and exposes them as read-only properties. The parameterised
 * constructor and RefreshAspectPoint both call the same private loader, which queries by the given
 * miCode and aspectPointId. If either key is blank, or no row matches, the threshold and template
 * properties keep whatever values they already had.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading
{
    internal class AspectPointData
    {
        public string MiCode { get; private set; }
        public string AspectPointID { get; private set; }

        public double MinCriticalValue { get; private set; }
        public double MinPreventiveValue { get; private set; }
        public double MinExtremeValue { get; private set; }

        public string MinStandardTemplateOrder { get; private set; }
        public string MinPreventiveTemplateOrder { get; private set; }
        public string MinExtremeTemplateOrder { get; private set; }

        public double MaxCriticalValue { get; private set; }
        public double MaxPreventiveValue { get; private set; }
        public double MaxExtremeValue { get; private set; }

        public string MaxStandardTemplateOrder { get; private set; }
        public string MaxPreventiveTemplateOrder { get; private set; }
        public string MaxExtremeTemplateOrder { get; private set; }


        /// <summary>
        /// Leaves the doubles at 0 and the strings at null until RefreshAspectPoint is called with
        /// valid keys.
        /// </summary>
        public AspectPointData()
        {

        }

        public AspectPointData(string token, string miCode, string aspectPointId)
        {
            GetAspectPointData(token, miCode, aspectPointId);
        }

        public void RefreshAspectPoint(string token, string miCode, string aspectPointId)
        {
            GetAspectPointData(token, miCode, aspectPointId);
        }

        private void GetAspectPointData(string token, string miCode, string aspectPointId)
        {
            // A blank key returns before MiCode and AspectPointID are assigned, so they also keep
            // their earlier values.
            if (string.IsNullOrWhiteSpace(miCode) || string.IsNullOrWhiteSpace(aspectPointId))
                return;
            MiCode = miCode;
            AspectPointID = aspectPointId;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_MIT6";

            queryManager.SetSimpleResultFields(new[]
            {
                "U_MinCritical",
                "U_MinPreventive",
                "U_MinExtreme",

                "U_MaxCritical",
                "U_MaxPreventive",
                "U_MaxExtreme",

                "U_MinStdWO",
                "U_MinPrevWO",
                "U_MinExtremeWO",

                "U_MaxStdWO",
                "U_MaxPrevWO",
                "U_MaxExtremeWO"
            });

            // These where fields are listed in the same order as miCode and aspectPointId are
            // passed to ExecuteSimpleParameters below.
            queryManager.SetSimpleWhereFields(new[]
            {
                "Code",
                "U_AspectPointId",
            });

            // The using block disposes the result set even when the no-match branch returns early.
            using (var result = queryManager.ExecuteSimpleParameters(token, miCode, aspectPointId))
            {

                // By this point MiCode and AspectPointID already hold the new keys, so the loaded
                // values may still belong to an earlier lookup.
                if (result.RecordCount == 0)
                    return;

                // The numeric fields are assigned straight from Value, while the template order
                // fields below are converted with ToString.
                MinExtremeValue = result.Fields.Item("U_MinExtreme").Value;
                MinCriticalValue = result.Fields.Item("U_MinCritical").Value;
                MinPreventiveValue = result.Fields.Item("U_MinPreventive").Value;
                MinExtremeTemplateOrder = result.Fields.Item("U_MinExtremeWO").Value.ToString();
                MinStandardTemplateOrder = result.Fields.Item("U_MinStdWO").Value.ToString();
                MinPreventiveTemplateOrder = result.Fields.Item("U_MinPrevWO").Value.ToString();

                MaxExtremeValue = result.Fields.Item("U_MaxExtreme").Value;
                MaxCriticalValue = result.Fields.Item("U_MaxCritical").Value;
                MaxPreventiveValue = result.Fields.Item("U_MaxPreventive").Value;
                MaxExtremeTemplateOrder = result.Fields.Item("U_MaxExtremeWO").Value.ToString();
                MaxStandardTemplateOrder = result.Fields.Item("U_MaxStdWO").Value.ToString();
                MaxPreventiveTemplateOrder = result.Fields.Item("U_MaxPrevWO").Value.ToString();

            }

        }
    }
}
