using CylaLia.Core2.DI.Attributes;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools.Query
{
    /// <summary>The SQL operator of a condition; its text is the EnumType code (Condition.SQLOperator).</summary>
    [EnumType(new int[] { 1 }, new string[] { "IN" }, 1)]
    public enum Operator
    {
        IN = 1
    }
}
