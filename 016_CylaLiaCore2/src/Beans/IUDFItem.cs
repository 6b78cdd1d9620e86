/*
 * Describes one user-defined field by its name, description, default and current value, value
 * type, time flag and valid-values flag.
 */
using System;

namespace CylaLia.Core2.Beans
{
    public interface IUDFItem
    {
        bool HasValidValues { get; }
        string Description { get; }
        string Name { get; }
        object DefaultValue { get; }
        Type GetValueType();
        bool IsTime { get; }
        object Value { get; set; }
    }
}
