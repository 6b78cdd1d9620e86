/*
 * Declares a nested class with no fields, whose only member is a parameterless constructor.
 */
using PostSharp.Patterns.Diagnostics;
using Newtonsoft.Json;
namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        public class PrecisionData
        {
            public PrecisionData() { }
        }
    }
}
