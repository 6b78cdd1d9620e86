using System;
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the member's [Description], or the member's name where it has none.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
