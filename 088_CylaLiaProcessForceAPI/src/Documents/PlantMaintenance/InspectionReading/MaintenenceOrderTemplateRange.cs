/*
 * Holds one value range with minimum, maximum, a flag for whether the right end is closed, and a
 * priority, tied to a critical code and name and a template order code.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading {
    class MaintenenceOrderTemplateRange {
        public string CriticalName { get; set; }
        public string CriticalCode { get; set; }
        public string TemplateOrderCode { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public bool RightSiteClosedRange { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// Parameters come in a different order from the properties: code comes before name, and
        /// the template order code comes last. multipleValuePriority becomes Priority.
        /// </summary>
        public MaintenenceOrderTemplateRange(string criticalCode, string criticalName, double minValue, double maxValue, bool rightSiteClosedRange, int multipleValuePriority, string templateOrderCode) {
            CriticalCode = criticalCode;
            CriticalName = criticalName;
            TemplateOrderCode = templateOrderCode;
            RightSiteClosedRange = rightSiteClosedRange;
            MinValue = minValue;
            MaxValue = maxValue;
            Priority = multipleValuePriority;

        }
    }
}
