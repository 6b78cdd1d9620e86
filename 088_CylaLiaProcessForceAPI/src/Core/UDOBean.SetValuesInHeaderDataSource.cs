/*
 * Copies the bean's reflected header properties into row 0 of a header data source, turning each
 * value into a string. Properties with no custom attribute besides DefaultValueAttribute are
 * converted by their CLR type. Otherwise the first remaining attribute chooses a converter.
 * Properties matching no branch are left unwritten.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.UI.Disposable.DataSources;
using CylaLia.Core.UI.Disposable.Form;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Formater = CylaLia.Core.UI.Tools.Converters.DoubleConverter;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean :
   IUDOBean,
   IDisposable,
   IAdvancedUDOBean,
   UIUDOBean
    {
        #region Methods

        public void setValuesInHeaderDataSource(DisposableDbDataSource headerDataSource, DisposableItems formItems = null, bool removeEmptyRows = true)
        {

            // The data source column for each property is the property's own name, so the two must
            // match.
            for (int i = 0; i < udoinformation.usedProperties.Count; i++)
            {
                PropertyInfo item = udoinformation.usedProperties[i];
                var type = item.PropertyType;

                string Value = item.Name;

                // DefaultValueAttribute is filtered out so that a default value alone does not
                // send a plain property down the attribute path.
                object[] attr = item.GetCustomAttributes(false).Where(p => p.GetType() != typeof(DefaultValueAttribute)).ToArray();
                if (attr.Count() == 0)
                {
                    if (item.PropertyType == typeof(string))
                    {
                        headerDataSource.SetValue(Value, 0, ((string)item.GetValue(this, null)));
                    }
                    else if (item.PropertyType == typeof(double))
                    {
                        var doublevalue = (double)item.GetValue(this, null);
                        // Doubles go through the shared DoubleConverter rather than ToString, so
                        // the text follows that converter's format.
                        string a = Formater.Converter.Convert(doublevalue);
                        headerDataSource.SetValue(Value, 0, a);
                    }
                    else if (item.PropertyType == typeof(DateTime))
                    {
                        DateTime doublevalue = (DateTime)item.GetValue(this, null);
                        // Year 1 catches an unset default(DateTime), and MaxValue is treated the
                        // same, so both are written as an empty string. Any other date is written
                        // as yyyyMMdd.
                        if (doublevalue.Year == 1 || doublevalue == DateTime.MinValue || doublevalue == DateTime.MaxValue) headerDataSource.SetValue(Value, 0, "");
                        else
                            headerDataSource.SetValue(Value, 0, doublevalue.ToString("yyyyMMdd"));
                    }
                    else if (item.PropertyType == typeof(int))
                    {
                        headerDataSource.SetValue(Value, 0, item.GetValue(this, null).ToString());
                    }
                }
                else
                {
                    // Only the first non-default attribute decides the conversion. Attributes
                    // other than the three handled below leave the field unwritten.
                    Type TemplateType = attr[0].GetType();
                    var val = item.GetValue(this, null);

                    if (TemplateType == typeof(EnumType))
                    {
                        var a = (int)item.GetValue(this, null);
                        // The boxed value is unboxed to int, so the property must hold an int or
                        // an int-backed enum.
                        headerDataSource.SetValue(Value, 0, (attr[0] as EnumType).getString((int)val));
                    }
                    else if (TemplateType == typeof(TimeSpanType))
                    {
                        headerDataSource.SetValue(Value, 0, (attr[0] as TimeSpanType).Convert((TimeSpan)val).ToString());
                    }
                    else if (TemplateType == typeof(TimeType))
                    {
                        var tt = (attr[0] as TimeType);
                        // TimeType reduces the DateTime to an integer, which is written as its
                        // decimal digits.
                        headerDataSource.SetValue(Value, 0, tt.ConvertToInt((DateTime)val).ToString());
                    }
                }
            }
        }

        #endregion
    }
}
