/*
 * Name, value and declared type of one command parameter bound to a query.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Database
{
    public class BaseParameters
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public Type ParameterType { get; set; }
    }
}
