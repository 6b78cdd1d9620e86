using System;
using System.Collections;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// Plain holder of one driver setting.
    /// </summary>
    public class DriverProperty : IDriverProperty
    {
        public string ParameterCode { get; set; }
        public string ParameterName { get; set; }
        public string Description { get; set; }
        public dynamic Value { get; set; }
        public Type ValueType { get; set; }
        public Type ItemSourceType { get; set; }
        public IEnumerable ItemSourceValue { get; set; }
    }
}
