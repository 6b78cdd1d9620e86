using System;

namespace CylaLia.LabelPrinting.Core.Database.DataStructure
{
    /// <summary>
    /// A column between two values (both ends included); each end is its own command parameter.
    /// </summary>
    public class BetweenParameters
    {
        public string Name { get; set; }
        public Type ParameterType { get; set; }
        public object lowerValue { get; set; }
        public object upperValue { get; set; }

        public BaseParameters GetFirst()
        {
            return new BaseParameters { Name = Name + "_from", ParameterType = ParameterType, Value = lowerValue };
        }

        public BaseParameters GetSecond()
        {
            return new BaseParameters { Name = Name + "_to", ParameterType = ParameterType, Value = upperValue };
        }
    }
}
