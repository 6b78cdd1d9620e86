using System;
using System.Linq.Expressions;

namespace CylaLia.LabelPrinting.Core.Tools
{
    /// <summary>
    /// The name of the property an expression such as () => Name reads (as Prism's PropertySupport).
    /// </summary>
    public static class PropertySupport
    {
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (!(propertyExpression?.Body is MemberExpression member))
                throw new ArgumentException("The expression is not a member access expression.", nameof(propertyExpression));
            return member.Member.Name;
        }
    }
}
