/*
 * Converts field values between a row of a SAP Business One UI DBDataSource, which holds them as
 * strings, and the .NET types string, double, int, DateTime, TimeSpan and enums.
 * GetDataFromDbDataSource reads the raw string for the row at RowIndex, taking it from the XML
 * snapshot in XmlManager once that is loaded and from the data source otherwise, then converts it.
 * SetDataToDbDataSource writes values back with the reverse encoding. BindDBDataSource has to run
 * first so that DBDataSource is set, and GetAllData builds the snapshot.
 */
using System;
using System.Text;

using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core.Structures
{
	[Log("extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
	class ExchangeUIDataManager : IExchangeDataManager, ICloneable
	{
		#region Static Members
		static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// These cached Type objects are compared by reference to pick the conversion branch in
		/// both the get and the set dispatch.
		/// </summary>
		static Type stringType = typeof(string);
		static Type doubleType = typeof(double);
		static Type IntType = typeof(int);
		static Type DateType = typeof(DateTime);
		static Type timeSpanType = typeof(TimeSpan);
		#endregion


		/// <summary>
		/// While this is null or not loaded, every read goes straight to the DBDataSource.
		/// </summary>
		internal XMLDbDatasourceManager XmlManager = null;
		readonly bool checkconsistency = false;
		
		/// <summary>
		/// This is the row used by every get and set call.
		/// </summary>
		public int RowIndex { get; set; }
		/// <summary>
		/// Both constructors and Clone set this to true, and while it stays true every read returns
		/// the field's default value without touching the data source.
		/// </summary>
		public bool NewRow { get; set; }
		public string DBDataSourceName { get; private set; }
		public object DBDataSource { get; set; }
		private SAPbouiCOM.Matrix Mtx { get; set; }

		/// <summary>
		/// Returns the trimmed raw string for the field at RowIndex, taken from the XML snapshot
		/// when it is loaded.
		/// </summary>
		private string GetDbDatasourceValue(FieldRepresentation field)
		{
			if (XmlManager == null || !XmlManager.Loaded) return (DBDataSource as SAPbouiCOM.DBDataSource).GetValue(field.PropertyName, RowIndex).Trim();
			string xmlvalue= XmlManager.GetDbDatasourceValue(field, RowIndex);

			if(checkconsistency)
			{
				string oldway = (DBDataSource as SAPbouiCOM.DBDataSource).GetValue(field.PropertyName, RowIndex).Trim();
				if (!oldway.Equals(xmlvalue))
				{
					_logger.Error(string.Format("Inconsistency Found {0} field:{1}, OldWay:{2} NewWay{3} datatype:{4} ", DBDataSourceName, field.PropertyName, oldway, xmlvalue, field.TypeOfProperty));
					return oldway;
				}
			}
			return xmlvalue;
		}
		public object GetDataFromDbDataSource(FieldRepresentation field)
		{
			
			if (this.NewRow)
				return field.FieldInformation.DefaultValue;
			string valueString = string.Empty;

			// A UDS field reads no value, so valueString stays empty and the conversion below gets
			// empty input.
			if (field.FieldInformation.IsUDS)
			{
				if (this.Mtx != null)
				{
					(this.DBDataSource as SAPbouiCOM.DBDataSource).Offset = RowIndex;
					(this.DBDataSource as SAPbouiCOM.DBDataSource).Offset = 0;
				}
			}
			else
			{
                        try
                        {
					valueString = GetDbDatasourceValue(field);
				}
				catch (Exception ex)
				{
					// When reading a row at or past the data source Size fails, the field default
					// is returned. Any other failure is thrown again as a wrapped exception with
					// the same message.
					if ((DBDataSource as SAPbouiCOM.DBDataSource).Size <= RowIndex)
					{
						return field.FieldInformation.DefaultValue;
					}
					else
						throw new Exception(ex.Message, ex);
				}
			}
			if (field.TypeOfProperty == stringType)
				return valueString.Trim();
			if (field.TypeOfProperty == doubleType)
				return CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(valueString);
			// TimeSpan values are stored as whole seconds: "90" gives 00:01:30, and an empty value
			// gives zero.
			if (field.TypeOfProperty == timeSpanType)
				return TimeSpan.FromSeconds((int)Convert.ChangeType(string.IsNullOrEmpty(valueString) ? "0" : valueString, typeof(int), System.Globalization.CultureInfo.InvariantCulture));
			if (field.TypeOfProperty == DateType)
				return GetDateTimeValue(field, valueString);
			if (field.TypeOfProperty == IntType)
			{
				if (!String.IsNullOrEmpty(valueString))
					return Convert.ChangeType(valueString, typeof(int), System.Globalization.CultureInfo.InvariantCulture);
				else
					return 0;
			}
			// An enum is stored as the string that FieldInformation.EnumType.getValue maps to its
			// numeric value.
			if (field.TypeOfProperty.IsEnum)
			{
				return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(valueString)), field.TypeOfProperty);
			}
			// Any property type outside the handled set throws.
			throw new Exception("Type Not Found In Get ExchangeDataManager");
		}

		/// <summary>
		/// Fields with the Date subtype are stored as yyyyMMdd, and an empty value becomes
		/// DateTime.MinValue. Other DateTime fields hold a time of day.
		/// </summary>
		private DateTime GetDateTimeValue(FieldRepresentation field, string dbDatasourceValue)
		{
			if (field.FieldInformation.SubType == FieldSubTypes.Date)
			{
				DateTime ret;
				if (string.IsNullOrEmpty(dbDatasourceValue))
				{
					ret = DateTime.MinValue;
				}
				else
				{
					ret = DateTime.ParseExact(dbDatasourceValue, "yyyyMMdd", null);
				}
				return ret;
			}
			else return this.ConvertToDateTime(dbDatasourceValue);
		}
		/// <summary>
		/// A time is stored as the integer HHmm. For "1430", hours = 1430 / 100 = 14 and minutes =
		/// 1430 - 1400 = 30, giving 14:30 on DateTime's first day. Both "0.0" and an empty value
		/// become midnight.
		/// </summary>
		private DateTime ConvertToDateTime(string val)
		{
			if (val == "0.0") val = "0";
			if (string.IsNullOrEmpty(val)) val = "0";
			int intvalue = Convert.ToInt32(val);
			int hours = Convert.ToInt32(Math.Floor(Convert.ToDouble(intvalue / 100)));
			return new DateTime(1, 1, 1, hours, intvalue - hours * 100, 0);
		}

		public void SetDataToDbDataSource(FieldRepresentation field)
		{
			SAPbouiCOM.DBDataSource dbds = DBDataSource as SAPbouiCOM.DBDataSource;
			if (field.TypeOfProperty == stringType)
				dbds.SetValue(field.PropertyName, RowIndex, field.Value);
			else if (field.TypeOfProperty == doubleType)
			{
				double valueD = field.Value;
				string valueString = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(valueD);
				dbds.SetValue(field.PropertyName, RowIndex, valueString);
			}
			else if (field.TypeOfProperty == DateType)
			{
				DateTime value = field.Value;
				if (field.FieldInformation.SubType == FieldSubTypes.Date)
				{
					// MinValue and MaxValue dates are written as an empty string, and an empty
					// string reads back as MinValue.
					if (value.Date == DateTime.MinValue || value.Date == DateTime.MaxValue)
						dbds.SetValue(field.PropertyName, RowIndex, "");
					else
						dbds.SetValue(field.PropertyName, RowIndex, value.ToString("yyyyMMdd"));
				}
				else
				{
					// This is the inverse of ConvertToDateTime: 14:30 is written as "1430" and
					// seconds are dropped.
					int valueInt = 100 * value.Hour + value.Minute;
					dbds.SetValue(field.PropertyName, RowIndex, valueInt.ToString());
				}
			}
			else if (field.TypeOfProperty == IntType)
			{
				int valueInt = (int)Convert.ChangeType(field.Value, typeof(int), System.Globalization.CultureInfo.InvariantCulture);
				(DBDataSource as SAPbouiCOM.DBDataSource).SetValue(field.PropertyName, RowIndex, valueInt.ToString());
			}
			else if (field.TypeOfProperty == timeSpanType)
			{
				// The value is truncated to whole seconds and written with the invariant culture.
				TimeSpan value = field.Value;
				(DBDataSource as SAPbouiCOM.DBDataSource).SetValue(field.PropertyName, RowIndex, ((int) value.TotalSeconds).ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else if (field.TypeOfProperty.IsEnum)
			{
				// The enum is turned into its int value, and EnumType.getString maps that to the
				// stored string.
				var val = (int)Convert.ChangeType(field.Value, typeof(int), System.Globalization.CultureInfo.InvariantCulture);
				string stringVal = field.FieldInformation.EnumType.getString(val);
				(DBDataSource as SAPbouiCOM.DBDataSource).SetValue(field.PropertyName, RowIndex, stringVal);

			}
			else
				throw new Exception("Type Not Found In Set ExchangeDataManager");
		}

		
		/// <summary>
		/// No data source is attached here, so BindDBDataSource must be called before any get or
		/// set.
		/// </summary>
		[Log("detailed")]
		internal ExchangeUIDataManager(string dbatasource)
		{
			this.DBDataSourceName = dbatasource;
			this.NewRow = true;
		}
		[Log("detailed")]
		internal ExchangeUIDataManager(string dbatasource, SAPbouiCOM.Matrix mtx)
		{
			this.DBDataSourceName = dbatasource;
			this.Mtx = mtx;
			this.NewRow = true;
		}
		[Log("detailed")]
		internal void BindDBDataSource(SAPbouiCOM.DBDataSources sources)
		{
			// Looks up the form's data source by the name given to the constructor.
			this.DBDataSource = sources.Item(this.DBDataSourceName);
		}
		public void AddRow(int pos)
		{
			
		}

		public void DeleteRow(int pos)
		{
			
		}
		public object Clone()
		{
			// The copy shares the data source, matrix, row and snapshot, but starts with NewRow
			// set to true, so it reads defaults until that is cleared.
			return new ExchangeUIDataManager(this.DBDataSourceName, this.Mtx) {DBDataSource=this.DBDataSource,NewRow=true,RowIndex=this.RowIndex,XmlManager=this.XmlManager};
		}


		/// <summary>
		/// Returns the raw trimmed string straight from the data source, with no snapshot lookup
		/// and no type conversion.
		/// </summary>
		public string GetOriginalDataFromDataSource(FieldRepresentation field)
		{
			return (DBDataSource as SAPbouiCOM.DBDataSource).GetValue(field.PropertyName, RowIndex).Trim();
		}

		public object GetExtendedObject()
		{
			return Mtx;
		}

		public object GetDataSource()
		{
			return DBDataSource;
		}

		public string GetMode()
		{
			return "UI";
		}

		/// <summary>
		/// The data source is serialised to XML only while XmlManager is null, so later calls keep
		/// the existing manager.
		/// </summary>
		public void GetAllData()
		{
			if (XmlManager == null)
            {
				System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
				var strdata = (DBDataSource as SAPbouiCOM.DBDataSource).GetAsXML();
				sw.Stop();
				XmlManager = new XMLDbDatasourceManager(strdata);
			}
			
		}
	}
}
