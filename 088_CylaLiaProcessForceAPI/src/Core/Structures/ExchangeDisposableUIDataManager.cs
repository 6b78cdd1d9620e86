/*
 * Converts field values between .NET types and the trimmed strings held in one row of a named
 * disposable UI data source, reading with GetDataFromDbDataSource and writing with
 * SetDataToDbDataSource. The row is chosen by RowIndex. DBDataSource must be resolved first,
 * through BindDBDataSource, direct assignment or Clone, because every read and write casts it to
 * DisposableDbDataSource. While NewRow is true, typed reads return field defaults instead of
 * stored data. Dates, times, durations and enums each use their own string encoding, and the read
 * and write sides mirror each other.
 */
using System;
using System.Data.Common;
using System.Drawing;

using CylaLia.Core.UI.Disposable;
using CylaLia.Core.UI.Disposable.Controls;
using CylaLia.Core.UI.Disposable.DataSources;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal class ExchangeDisposableUIDataManager : IExchangeDataManager, ICloneable
    {
        /// <summary>
        /// Set to true by both constructors and by Clone, so a new manager returns defaults until a
        /// caller sets this to false.
        /// </summary>
        public bool NewRow { get; set; }
        /// <summary>
        /// Optional matrix that is only tested for null in the UDS read branch and handed out by
        /// GetExtendedObject.
        /// </summary>
        private DisposableMatrix Mtx { get; set; }

        public void DeleteRow(int pos)
        {
        }

        internal ExchangeDisposableUIDataManager(string dbatasource)
        {
            DBDataSourceName = dbatasource;
            NewRow = true;
        }

        internal ExchangeDisposableUIDataManager(string dbatasource, DisposableMatrix mtx)
        {
            DBDataSourceName = dbatasource;
            Mtx = mtx;
            NewRow = true;
        }

        /// <summary>
        /// Looks up the data source by the name given to the constructor and stores it for all
        /// later reads and writes.
        /// </summary>
        internal void BindDBDataSource(DisposableDbDataSources sources)
        {
            DBDataSource = sources.Item(DBDataSourceName);
        }

        public int RowIndex { get; set; }
        public string DBDataSourceName { get; private set; }
        /// <summary>
        /// Typed as dynamic, but every use casts it with as to DisposableDbDataSource.
        /// </summary>
        public dynamic DBDataSource { get; set; }

        /// <summary>
        /// Gets the raw string at RowIndex, then picks a conversion by the field's property type,
        /// checking the types in a fixed order; a type that matches none of them throws.
        /// </summary>
        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            if (NewRow)
            {
                return field.FieldInformation.DefaultValue;
            }

            // For UDS fields nothing assigns this, so the conversions below see an empty string,
            // e.g. 0 for int and TimeSpan.Zero for TimeSpan.
            var result = string.Empty;
            if (field.FieldInformation.IsUDS)
            {
                if (Mtx != null)
                {
                    (DBDataSource as DisposableDbDataSource).Offset = RowIndex;
                    (DBDataSource as DisposableDbDataSource).Offset = 0;
                }
            }
            else
            {
                try
                {
                    result = (DBDataSource as DisposableDbDataSource).GetValue(field.PropertyName, RowIndex).Trim();
                }
                catch (Exception ex)
                {
                    // A failed read at or beyond the source's Size counts as a missing row and
                    // yields the default; any other failure is rethrown wrapped with the same
                    // message.
                    if ((DBDataSource as DisposableDbDataSource).Size <= RowIndex)
                        return field.FieldInformation.DefaultValue; //There is no Row with id in field.PropertyName
                    throw new Exception(ex.Message, ex);
                }
            }


            if (field.TypeOfProperty == typeof(string))
                return result.Trim();
            if (field.TypeOfProperty == typeof(double))
                return CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(result);
            // Durations are stored as whole seconds, so "90" becomes 1 minute 30 seconds, and an
            // empty value becomes zero.
            if (field.TypeOfProperty == typeof(TimeSpan))
                return
                    TimeSpan.FromSeconds((int) Convert.ChangeType(string.IsNullOrEmpty(result) ? "0" : result,
                        typeof(int), System.Globalization.CultureInfo.InvariantCulture));
            if (field.TypeOfProperty == typeof(DateTime))
                return
                    GetDateTimeValue(field, result);
            if (field.TypeOfProperty == typeof(int))
            {
                if (!string.IsNullOrEmpty(result))
                    return Convert.ChangeType(result, typeof(int), System.Globalization.CultureInfo.InvariantCulture);
                return 0;
            }

            // EnumType maps the stored string to a numeric value, which Enum.ToObject turns into
            // the enum member.
            if (field.TypeOfProperty.IsEnum)
                return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(result)), field.TypeOfProperty);

            throw new Exception("Type Not Found In Get ExchangeDataManager");
        }

        private DateTime GetDateTimeValue(FieldRepresentation field, string dbDatasourceValue)
        {
            // Dates are stored as yyyyMMdd, and an empty value reads as DateTime.MinValue.
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                return string.IsNullOrEmpty(dbDatasourceValue)
                    ? DateTime.MinValue
                    : DateTime.ParseExact(dbDatasourceValue, "yyyyMMdd", null);
            }

            return ConvertToDateTime(dbDatasourceValue);
        }


        /// <summary>
        /// Times are stored as an HHMM integer, so "1430" gives iHour 14 and minute 1430 − 1400 =
        /// 30, which is 14:30 on 1 January of year 1. "0.0" and empty both become midnight, and
        /// minutes of 60 or more make the DateTime constructor throw.
        /// </summary>
        private DateTime ConvertToDateTime(string val)
        {
            if (val == "0.0") val = "0";
            if (string.IsNullOrEmpty(val))
                val = "0";
            var val1 = Convert.ToInt32(val);
            var iHour = Convert.ToInt32(Math.Floor((double) (val1 / 100)));
            DateTime result = new DateTime(1, 1, 1, iHour, val1 - iHour * 100, 0);

            return result;
        }

        /// <summary>
        /// Writes the value using the same string formats that GetDataFromDbDataSource reads back.
        /// </summary>
        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            if (field.TypeOfProperty == typeof(string))
            {
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, field.Value);
                return;
            }

            if (field.TypeOfProperty == typeof(double))
            {
                double tmp = field.Value;
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(tmp));
                return;
            }

            if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime val = field.Value;
                int iHour;
                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    // Both extreme dates are written as an empty string, which reads back as
                    // MinValue.
                    if (val.Date == DateTime.MinValue || val.Date == DateTime.MaxValue)
                    {
                        (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, "");
                        return;
                    }

                    (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, val.ToString("yyyyMMdd"));
                    return;
                }

                // 14:30 is stored as "1430", and seconds are dropped.
                iHour = 100 * val.Hour + val.Minute;
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, iHour.ToString());

                return;
            }

            if (field.TypeOfProperty == typeof(int))
            {
                var tmp = (int)Convert.ChangeType(field.Value, typeof(int));
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, tmp.ToString());
                return;
            }

            if (field.TypeOfProperty == typeof(TimeSpan))
            {
                TimeSpan tmp = field.Value;
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, ((int) tmp.TotalSeconds).ToString(System.Globalization.CultureInfo.InvariantCulture));
                return;
            }

            if (field.TypeOfProperty.IsEnum)
            {
                // The enum goes through its integer value to the stored string from
                // EnumType.getString.
                var tmp = (int)Convert.ChangeType(field.Value, typeof(int));
                (DBDataSource as DisposableDbDataSource).SetValue(field.PropertyName, RowIndex, field.FieldInformation.EnumType.getString(tmp));
                return;
            }

            throw new Exception("Type Not Found In Set ExchangeDataManager");
        }

        public void AddRow(int pos)
        {
        }

        /// <summary>
        /// The clone shares the same DBDataSource and matrix references and copies RowIndex, but
        /// NewRow is forced to true.
        /// </summary>
        public object Clone()
        {
            return new ExchangeDisposableUIDataManager(DBDataSourceName, Mtx)
            {
                DBDataSource = DBDataSource,
                NewRow = true,
                RowIndex = RowIndex
            };
        }

        /// <summary>
        /// Returns the trimmed stored string without conversion, whatever NewRow says.
        /// </summary>
        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            return (DBDataSource as DisposableDbDataSource).GetValue(field.PropertyName, RowIndex).Trim();
        }

        public dynamic GetExtendedObject()
        {
            return Mtx;
        }

        public dynamic GetDataSource()
        {
            return DBDataSource;
        }

        public string GetMode()
        {
            return "UI";
        }

        public void GetAllData()
        {
        }
    }
}
