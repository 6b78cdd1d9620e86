using System;
using System.Globalization;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <summary>
    /// Puts bean values on a form: the value of a property goes into a field of a form data source,
    /// written as the field stores it.
    /// </summary>
    internal static class UIdata
    {
        internal static void BindControlWithProperty(string dataSourceId, SAPbouiCOM.Form form, string alias, object bean, string propertyName)
        {
            var property = bean.GetType().GetProperty(propertyName);
            object value = property.GetValue(bean, null);
            string text;
            if (value == null)
                text = string.Empty;
            else if (value is Enum)
            {
                // Enums are stored by the codes of their EnumType, on the property or on the enum.
                var enumType = (EnumType)Attribute.GetCustomAttribute(property, typeof(EnumType)) ?? (EnumType)Attribute.GetCustomAttribute(value.GetType(), typeof(EnumType));
                text = enumType != null ? enumType.getString(Convert.ToInt32(value)) : Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
            }
            else if (value is DateTime)
                text = ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            else
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            form.DataSources.DBDataSources.Item(dataSourceId).SetValue(alias, 0, text);
        }
    }
}
