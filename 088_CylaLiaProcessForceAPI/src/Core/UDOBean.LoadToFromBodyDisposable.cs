/*
 * Writes the bean's current values into an open form. Header properties and UDF items go to row 0
 * of the "@"+TableName DB data source, dynamic fields go to user data sources, and each child
 * collection fills its own DB data source and, if present, its matrix. Values are turned into
 * strings as they are written: doubles through DoubleConverter, dates as yyyyMMdd or empty, and
 * attribute-marked properties through EnumType, TimeSpanType or TimeType. Both Parallel loops use
 * MaxDegreeOfParallelism 1, so their iterations never run concurrently.
 */
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.Core.DI.Attributes;

using CylaLia.Core.UI.Disposable.DataSources;
using CylaLia.Core.UI.Disposable.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CylaLia.Core.UI.Tools.Converters;

namespace CylaLia.ProcessForce.API.Core
{
	internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
	{
		/// <summary>
		/// Pushes the header, dynamic fields and child rows into frm. When removeEmptyRows is true,
		/// child rows whose IsRowFilled() is false are skipped and get no record.
		/// </summary>
		protected void LoadToFromBodyNew(DisposableForm frm, bool removeEmptyRows)
		{
			DisposableForm form = frm as DisposableForm;
			bool RemoveEmpty = removeEmptyRows;
			
			DateTime start = DateTime.Now;
			// Every header write targets record 0 of this source. The column names used are the
			// property and UDF names.
			DisposableDbDataSource headerDataSource = form.DataSources.DBDataSources.Item("@" + TableName);
			//simple do UDF -first loop

			Parallel.For(0, udoinformation.usedProperties.Count, new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate (int i)
			{
				PropertyInfo property = udoinformation.usedProperties[i]; ;
				Type type = property.PropertyType;
				string propertyName = property.Name;
				// Any attribute other than DefaultValueAttribute marks the property as special.
				// Only the first remaining attribute is checked below.
				var attrData = property.GetCustomAttributes(false).Where(p => p.GetType() != typeof(System.ComponentModel.DefaultValueAttribute)).ToArray();
				if (attrData.Count() == 0)//not special
				{
					// Unmarked properties of other types (for example bool or long) are not
					// written at all.
					if (property.PropertyType == typeof(System.String))
					{
						headerDataSource.SetValue(propertyName, 0, ((string)(property.GetValue(this, null))));
					}
					else if (property.PropertyType == typeof(System.Double))
					{
						double vl = ((double)(property.GetValue(this, null)));
						string val = DoubleConverter.Converter.Convert(vl);

						headerDataSource.SetValue(propertyName, 0, val);
					}
					else if (property.PropertyType == typeof(System.DateTime))
					{
						DateTime gDat = ((DateTime)(property.GetValue(this, null)));

						// Year 1 covers DateTime.MinValue and any other date in that year. These
						// dates, and MaxValue, clear the field. Other dates become a four-digit
						// year, two-digit month and two-digit day.
						if (gDat.Year == 1 || gDat == DateTime.MinValue || gDat == DateTime.MaxValue)
						{
							headerDataSource.SetValue(propertyName, 0, "");
						}
						else
						{
							headerDataSource.SetValue(propertyName, 0, gDat.ToString("yyyyMMdd"));
						}
					}
					else if (property.PropertyType == typeof(System.Int32))
					{
						headerDataSource.SetValue(propertyName, 0, property.GetValue(this, null).ToString());
					}
				}
				else
				{
					// If this first attribute is not EnumType, TimeSpanType or TimeType, the
					// property is not written.
					Type aT = attrData[0].GetType();
					var val = property.GetValue(this, null);
					if (aT == typeof(EnumType))
					{
						int i1 = (int)property.GetValue(this, null);
						headerDataSource.SetValue(propertyName, 0, (attrData[0] as EnumType).getString(((int)val)));
					}
					else if (aT == typeof(TimeSpanType))
					{
						headerDataSource.SetValue(propertyName, 0, (attrData[0] as TimeSpanType).Convert(((TimeSpan)val)).ToString());
					}
					else if (aT == typeof(TimeType))
					{
						TimeType tt = (attrData[0] as TimeType);
						headerDataSource.SetValue(propertyName, 0, tt.ConvertToInt(((DateTime)val)).ToString());
					}
				}
			});

			//simple do UDF
			string[] udfNames = udoinformation.udfItems.getUDFNames();
			// The names come from udoinformation.udfItems, but each item is read from _IUDFItems.
			// A name missing there would fail here.
			for (int i = 0; i < udfNames.Count(); i++)
			{
				IUDFItem item = _IUDFItems.Item(udfNames[i]);
				if (item.GetValueType() == typeof(System.String))
				{
					headerDataSource.SetValue(item.Name, 0, ((string)(item.Value)));
				}
				else if (item.GetValueType() == typeof(System.Double))
				{
					double num = ((double)(item.Value));
					string val = DoubleConverter.Converter.Convert(num);
					headerDataSource.SetValue(item.Name, 0, val);
				}
				else if (item.GetValueType() == typeof(System.DateTime))
				{
					// A null value is treated as MinValue. On a date field this clears the column.
					// On a time field it goes through TimeType.StaticConvertToInt.
					DateTime gDat = item.Value == null ? DateTime.MinValue : item.Value;
					// This cast needs the item to be a concrete UDFItem. Otherwise it throws
					// InvalidCastException.
					if(((UDFItem)item).time)
					{
						headerDataSource.SetValue(item.Name, 0, TimeType.StaticConvertToInt(gDat).ToString());
					}
					else
					{
						if (gDat.Year == 1 || gDat == DateTime.MinValue || gDat == DateTime.MaxValue)
						{
							headerDataSource.SetValue(item.Name, 0, "");
						}
						else
						{
							headerDataSource.SetValue(item.Name, 0, gDat.ToString("yyyyMMdd"));
						}
					}
				}
				else if (item.GetValueType() == typeof(System.Int32))
				{
					headerDataSource.SetValue(item.Name, 0, item.Value.ToString());
				}
			}


			//user data sources
			var userDataSources = form.DataSources.UserDataSources;
			// Each entry maps a property name (Key) to a user data source id (Value).
			foreach (var uds in List_DynamicFields)
			{
				// First throws if no property in Allproperties has that name.
				PropertyInfo property = Enumerable.First(udoinformation.Allproperties, p => p.Name == uds.Key);
				var x = property.GetValue(this, null);
				string val = "";
				Type type = property.PropertyType;
				if (type == typeof(System.DateTime))
				{
					DateTime gDat = ((DateTime)(property.GetValue(this, null)));
					// Unlike header dates, no empty check is made here. MinValue is written as
					// "00010101".
					val = gDat.ToString("yyyyMMdd");
				}
				else if (type == typeof(System.Double) || type == typeof(double))
				{
					double num = ((double)(property.GetValue(this, null)));
					val = DoubleConverter.Converter.Convert(num);
				}
				else
				{
					var valObj = property.GetValue(this, null);
					// A null value is written as an empty string.
					if (valObj == null) val = string.Empty;
					else val = valObj.ToString();
				}
				userDataSources.Item(uds.Value).ValueEx = val;
			}

			//childs
			DisposableItems formItems = form.Items;

			// The key of each ChildDictionary entry names the child table. Its value is the form
			// item id, which is also the key into Childs.
			Parallel.ForEach(ChildDictionary, new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
			{
				DisposableDbDataSource childSource = form.DataSources.DBDataSources.Item("@" + item.Key);
				UDOChildInfo udoChildInformation = udoinformation.Childs[item.Key];
				// Offset 0 is assumed by the writes below. The matrix branch moves it and restores
				// it in its finally block.
				childSource.Offset = 0;
				DisposableMatrix matrix = null;
				bool MatrixIsPresent = true;
				// A missing item throws, and that, like a non-matrix item, means the child is
				// written to the data source only.
				try
				{
					if (formItems.Item(item.Value).Type == SAPbouiCOM.BoFormItemTypes.it_MATRIX)
					{
						matrix = (formItems.Item(item.Value).Specific as DisposableMatrix);
					}
					MatrixIsPresent = matrix != null;
				}
				catch
				{
					MatrixIsPresent = false;
				}
				ChildBeans childBeans = Childs[item.Value];
				// Whether there are dynamic fields picks the matrix path. With them, rows are set
				// one by one through user data sources. Without them, the matrix is reloaded from
				// the data source.
				bool udfsArePresent = childBeans.List_DynamicFields.Count > 0;
				// rowPosition counts written rows. It differs from i once empty rows are skipped.
				int rowPosition = 0;
				// Caches user data sources by id, so each is looked up on the form only once per
				// child table.
				Dictionary<string, DisposableUserDataSource> dictUserDataSource = new Dictionary<string, DisposableUserDataSource>();
				for (int i = 0; i < childBeans.Count; i++)
				{
					childBeans.SetCurrentLine(i);
					ChildBeans childBean = (childBeans.CurrentChild as ChildBeans);
					bool isRowFilled = childBean.IsRowFilled();

					if (!isRowFilled && RemoveEmpty)//do nothing
						continue;
					
					// Keeps the source one record ahead of rowPosition. With Size 0 and
					// rowPosition 0, -1 <= 0 inserts at 0. With Size 1 and rowPosition 0, 0 <= 0
					// inserts at 1, giving Size 2. The spare records are removed after the loop.
					if (childSource.Size - 1 <= rowPosition)
					{
						childSource.InsertRecord((childSource.Size == 0) ? 0 : (childSource.Size));
					}
					//child properties
					for (int j = 0; j < udoChildInformation.UsedProperties.Count; j++)
					{
						PropertyInfo property = udoChildInformation.UsedProperties[j];
						Type type = property.PropertyType;
						string propertyName = property.Name;
						// Only properties whose names start with "U_" are copied into the child
						// source.
						if (propertyName.StartsWith("U_"))
						{
							var attrData = property.GetCustomAttributes(false).Where(p => p.GetType() != typeof(System.ComponentModel.DefaultValueAttribute)).ToArray();
							if (attrData.Count() == 0)//not special
							{
								if (property.PropertyType == typeof(System.String))
								{
									string val = ((string)(property.GetValue(childBean, null)));
									childSource.SetValue((string)propertyName, rowPosition, string.IsNullOrEmpty(val) ? string.Empty : val);
								}
								else if (property.PropertyType == typeof(System.Double))
								{
									double vl = ((double)(property.GetValue(childBean, null)));
									string val = DoubleConverter.Converter.Convert(vl);
									childSource.SetValue((string)propertyName, rowPosition, val);
								}
								else if (property.PropertyType == typeof(System.DateTime))
								{
									DateTime gDat = ((DateTime)(property.GetValue(childBean, null)));
									if (gDat.Year == 1 || gDat == DateTime.MinValue || gDat == DateTime.MaxValue)
									{
										childSource.SetValue((string)propertyName, rowPosition, "");
									}
									else
									{										
										childSource.SetValue((string)propertyName, rowPosition, gDat.ToString("yyyyMMdd"));
									}
								}
								else if (property.PropertyType == typeof(System.Int32))
								{
									childSource.SetValue((string)propertyName, rowPosition, property.GetValue(childBean, null).ToString());
								}
							}
							else//special attributes
							{
								Type aT = attrData[0].GetType();
								var val = property.GetValue(childBean, null);
								if (aT == typeof(EnumType))
								{
									int i1 = (int)property.GetValue(childBean, null);
									childSource.SetValue((string)propertyName, rowPosition, (attrData[0] as EnumType).getString(((int)val)));
								}
								else if (aT == typeof(TimeSpanType))
								{
									childSource.SetValue((string)propertyName, rowPosition, (attrData[0] as TimeSpanType).Convert(((TimeSpan)val)).ToString());
								}
								else if (aT == typeof(TimeType))
								{
									TimeType tt = attrData[0] as TimeType;
									// Unfilled rows only reach here when RemoveEmpty is false.
									// They are converted with ConvertToInt's second argument set
									// to true.
									if (isRowFilled)
									{
										childSource.SetValue((string)propertyName, rowPosition, tt.ConvertToInt((DateTime)val).ToString());
									}
									else
									{
										childSource.SetValue((string)propertyName, rowPosition, tt.ConvertToInt((DateTime)val, true).ToString());
									}
								}
							}
						}
					}


					//child udf items
					string[] udfNames = childBean.UDFItems.getUDFNames();
					for (int j = 0; j < udfNames.Count(); j++)
					{
						IUDFItem item1 = childBean.UDFItems.Item(udfNames[j]);
						if (item1.GetValueType() == typeof(System.String))
						{
							childSource.SetValue(item1.Name, rowPosition, ((string)(item1.Value)));
						}
						else if (item1.GetValueType() == typeof(System.Double))
						{
							double num = ((double)(item1.Value));
							string val = DoubleConverter.Converter.Convert(num);
							childSource.SetValue(item1.Name, rowPosition, val);
						}
						else if (item1.GetValueType() == typeof(System.DateTime))
						{
							DateTime gDat = item1.Value == null ? DateTime.MinValue : ((DateTime)(item1.Value));

							if (((UDFItem)item1).time)
							{
								childSource.SetValue(item1.Name, rowPosition, TimeType.StaticConvertToInt(gDat).ToString());
							}
							else
							{
								if (gDat.Year == 1 || gDat == DateTime.MinValue || gDat == DateTime.MaxValue)
								{
									childSource.SetValue(item1.Name, rowPosition, "");
								}
								else
								{
									childSource.SetValue(item1.Name, rowPosition, gDat.ToString("yyyyMMdd"));
								}
							}
						}
						else if (item1.GetValueType() == typeof(Int32))
						{
							childSource.SetValue(item1.Name, rowPosition, item1.Value.ToString());
						}
					}
					// RaiseEvents is set to true on each written child row.
					childBean.RaiseEvents = true;//to be sure!

					//child dynamic fields
					if (MatrixIsPresent && udfsArePresent)//do matrix
					{
						try
						{
							// The offset points the source at the current record while SetLineData
							// reads it. The finally block puts it back to 0 even if a step throws.
							childSource.Offset = rowPosition;
							// The matrix gains one row when it is exactly one short of the row
							// being written.
							if (matrix.RowCount == rowPosition)
							{
								matrix.AddRow(1, rowPosition);
							}

							foreach (var udfs in childBeans.List_DynamicFields)
							{
								// Dynamic fields with no matching child property are skipped.
								PropertyInfo property = udoChildInformation.Properties.FirstOrDefault(p => p.Name == udfs.Key);
								if (property == null)
								{
									continue;
								}

								DisposableUserDataSource userDataSource;
								if (dictUserDataSource.ContainsKey(udfs.Value))
								{
									userDataSource = dictUserDataSource[udfs.Value];
								}
								else
								{
									userDataSource = form.DataSources.UserDataSources.Item(udfs.Value);
									dictUserDataSource.Add(udfs.Value,userDataSource);
								}

								string sVal = string.Empty;
								Type type = property.PropertyType;
								if (type == typeof(System.DateTime))
								{
									DateTime gDat = ((DateTime)property.GetValue(childBean, null));
									sVal = gDat.ToString("yyyyMMdd");
								}
								else if (type == typeof(System.Double) || type == typeof(double))
								{
									double num = ((double)property.GetValue(childBean, null));
									sVal = DoubleConverter.Converter.Convert(num);
								}
								else
								{
									var valObj = property.GetValue(childBean, null);
									if (valObj == null) sVal = string.Empty;
									else sVal = valObj.ToString();
								}
								userDataSource.ValueEx = sVal;
							}

							// Matrix rows are 1-based, so record 0 fills matrix row 1.
							matrix.SetLineData((rowPosition + 1));
						}
						finally
						{
							childSource.Offset = 0;
						}
					}
					else if (MatrixIsPresent && !udfsArePresent)//simple load
					{
						// Without dynamic fields, the whole matrix is reloaded after each written
						// row, and once more after the trailing records are removed.
						matrix.LoadFromDataSource();
					}
					rowPosition++;
				}


				// The matrix is shrunk to the written row count by deleting its last row, RowCount
				// being 1-based, until they match.
				if (MatrixIsPresent && udfsArePresent)//remove empty rows -after matrix was set
				{
					while (matrix.RowCount > rowPosition)
					{
						matrix.DeleteRow(matrix.RowCount);
					}
				}

				// Removes every record from rowPosition on, both the spare record added above and
				// rows left from earlier loads. With no rows written, the source ends empty.
				while (childSource.Size > rowPosition)
				{
					childSource.RemoveRecord(rowPosition);
				}
				if (MatrixIsPresent && !udfsArePresent)
				{
					// A final reload lets the matrix show the trimmed source.
					matrix.LoadFromDataSource();
				}

			});
		}
	}
}
