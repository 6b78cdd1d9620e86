/*
 * One user-defined field: its name, its description, a default and a current value typed dynamic,
 * and its runtime Type.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IUDFItem
    {
        bool HasValidValues { get; }
        string Description { get; }
        string Name { get; }
        dynamic DefaultValue { get; }
        Type GetValueType();
        bool IsTime { get; }
        dynamic Value { get; set; }
    }
}
