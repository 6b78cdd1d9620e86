/*
 * Loads one user-defined object record and its child rows into this bean from the XML form of the
 * record. GetByKeyNew fetches the record through the company's general service by DocEntry or
 * Code. It then hands the header elements, and each child collection's row elements, to
 * ExchangeDIDataManager instances, adding child rows as needed. InitializeUdoFromXml10 instead
 * walks an already parsed document and writes each element into a same-named writable property or
 * user-defined field by reflection, converting by attribute or property type. Both skip header
 * elements whose name ends in Collection and read each child table from the first matching
 * Collection element.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Tools;
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.Beans.Structures;
using CylaLia.BaseLayer;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Exceptions;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// Turns a compact time of one to four characters into HH:MM:00, reading the last two
        /// digits as minutes: "5" gives 00:05:00, "45" gives 00:45:00, "930" gives 09:30:00 and
        /// "1545" gives 15:45:00. Null or empty input returns 00:00:00, and input longer than four
        /// characters keeps only the first four.
        /// </summary>
        private string PrepareTime(string inval)
        {
            string Result;
            
            const string StandardTime = "00:00:00";

            if (string.IsNullOrEmpty(inval))
                return StandardTime;

            // Trimming happens before the length test, so " 930 " is handled as three characters.
            var tempString = inval.Trim();

            var Len = tempString.Length;

            if (Len == 1)
                Result = string.Format("00:0{0}:00", tempString);
            else if (Len == 2)
                Result = string.Format("00:{0}:00", tempString);
            else if (Len == 3)
                Result = string.Format("0{0}:{1}:00", tempString[0], tempString.Substring(1, 2));
            else
                Result = string.Format("{0}:{1}:00", tempString.Substring(0, 2), tempString.Substring(2, 2));

            return Result;
        }


        /// <summary>
        /// Ustawia wszystkie pola obiektu na podstawie klucza.
        /// </summary>
        /// <param name="key">String klucza. W przypadku DocumentType = Document musi być ciągiem liczb.</param>
        /// <returns>0</returns>
        public int GetByKeyNew(string key)
        {
            GeneralService generalService;
            GeneralDataParams generalDataParams;

            var i = 0;

	        // The company service comes from the connection registered under this bean's Token,
	        // and the general service is chosen by UDOCode; both are released in the finally
	        // block.
	        var company = ConnectionHolder.GetCompany(Token).GetCompanyService();
	        generalService = company.GetGeneralService(UDOCode);

	        // The params object is requested as the general service's data-params interface; the
	        // as-cast yields null if a different type comes back.
	        generalDataParams =
                generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;

	        try
	        {
		        // Document-type objects are keyed by the numeric DocEntry, so key must parse as an
		        // Int32, for example "125"; other types use key unchanged as Code. A non-numeric
		        // key makes Convert.ToInt32 throw before anything is loaded, and the finally block
		        // still releases the COM objects.
		        if (DocumentType == UDOTypes.Document)
		        {
			        generalDataParams.SetProperty("DocEntry", Convert.ToInt32(key));
		        }
		        else
		        {
			        generalDataParams.SetProperty("Code", key);
		        }

		        // Events stay off while the header and child data managers are replaced, and are
		        // switched back on only at the end of this try block.
		        RaiseEvents = false;
		        SAPdata = generalService.GetByParams(generalDataParams);

		        // The record is serialized to XML and kept in the xml field; everything below
		        // reads the parsed copy rather than the COM object.
		        xml = SAPdata.ToXMLString();

		        var doc = XDocument.Parse(xml);

		        // Header fields are the direct children of the root element named after the UDO,
		        // minus the child tables, whose elements end in Collection.
		        var els = from p in doc.Element(udoinformation.UdoName).Elements() where !p.Name.LocalName.EndsWith("Collection") select p;
		        FieldDictionary.DataManager = new ExchangeDIDataManager(TableName, els);
		        FieldDictionary.Clean();

		        // ChildDictionary maps a child table name, used to find its Collection element, to
		        // the key that selects the matching entry in Childs.
		        foreach (var child in ChildDictionary)
		        {
			        var cl = doc.Descendants(child.Key + "Collection").FirstOrDefault();
			        // The counter restarts for each child table, since it serves as both RowIndex
			        // and the position in that child's Childs list.
			        i = 0;
			        foreach (var row in cl.Elements())
			        {
				        // Row 0 reuses the child bean's existing first row; each later row first
				        // calls InternalAdd and then takes Childs[i], so three XML rows land at
				        // positions 0, 1 and 2. NewRow is false on each, marking the rows as
				        // loaded rather than new.
				        if (i == 0)
				        {
					        Childs[child.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
					        Childs[child.Value].FieldDictionary.DataManager.RowIndex = i;
					        Childs[child.Value].FieldDictionary.DataManager.NewRow = false;
				        }
				        else
				        {
					        Childs[child.Value].InternalAdd();
					        var cc = Childs[child.Value].Childs[i] as ChildBeans;
					        cc.FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
					        cc.FieldDictionary.DataManager.NewRow = false;
					        cc.FieldDictionary.DataManager.RowIndex = i;
				        }
				        i++;
			        }
		        }

		        // Only after a load that reaches this point is the bean switched to update mode.
		        SupportedMethod = SupporteMethod.Update;
		        RaiseEvents = true;
	        }
	        finally
	        {
		        // Release runs whether or not loading succeeded; SAPParams is a field not assigned
		        // in this method.
		        Memory.ReleaseComObject(SAPdata);
		        Memory.ReleaseComObject(SAPParams);
		        Memory.ReleaseComObject(generalService);
		        Memory.ReleaseComObject(generalDataParams);
		        Memory.ReleaseComObject(company);
	        }

	        // The result is always 0; failures surface as exceptions.
	        return 0;
        }

        /// <summary>
        /// Fills this bean's properties, user-defined fields and child rows directly from a parsed
        /// record document by reflection, rather than through data managers.
        /// </summary>
        private void InitializeUdoFromXml10(XDocument doc)
        {
            // Elements are matched by exact local name against the public properties of the
            // runtime type, so properties declared on subclasses are included.
            var properties = GetType().GetProperties();
            var propertiesNames = properties.Select(p => p.Name);
            var udfProperitesList = this.UDFItems.getUDFNames();

            var els = from p in doc.Element(udoinformation.UdoName).Elements() where !p.Name.LocalName.EndsWith("Collection") select p;
            foreach (var item in els)
            {
                if (propertiesNames.Contains(item.Name.LocalName))
                {
                    var prop = properties.First(o => o.Name == item.Name.LocalName);
                    if (prop.CanWrite)
                    {
                        // Conversion is chosen in a fixed order: a single TimeType attribute wins,
                        // then EnumType, then TimeSpanType, and only without any of these is the
                        // element converted by property type.
                        var timeAttributes = prop.GetCustomAttributes(typeof(TimeType), false);
                        var enumAttributes = prop.GetCustomAttributes(typeof(CylaLia.Core2.DI.Attributes.EnumType), false);
                        var timeSpanAttributes = prop.GetCustomAttributes(typeof(TimeSpanType), false);

                        if (timeAttributes.Count() == 1)
                        {
                            prop.SetValue(this, (timeAttributes[0] as TimeType).ConvertToDateTimeXML(item.Value));
                        }
                        else if (enumAttributes.Count() == 1)
                        {
                            prop.SetValue(this, (enumAttributes[0] as CylaLia.Core2.DI.Attributes.EnumType).getValue(item.Value));
                        }
                        else if (timeSpanAttributes.Count() == 1)
                        {
                            // An empty element counts as 0 before the TimeSpanType conversion.
                            prop.SetValue(this, (timeSpanAttributes[0] as TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(item.Value) ? "0" : item.Value)));
                        }
                        else
                        {
                            // Empty elements get a typed default: DateTime.MinValue, 0.0, 0, or an
                            // empty string for any other type. Non-empty values parse with
                            // invariant culture, so "12.5" becomes 12.5 whatever the machine's
                            // locale.
                            if (string.IsNullOrEmpty(item.Value))
                            {
                                if (prop.PropertyType == typeof(DateTime))
                                    prop.SetValue(this, DateTime.MinValue);
                                else if (prop.PropertyType == typeof(double))
                                    prop.SetValue(this, 0d);
                                else if (prop.PropertyType == typeof(int))
                                    prop.SetValue(this, 0);
                                else
                                    prop.SetValue(this, string.Empty);
                            }
                            else
                                prop.SetValue(this, Convert.ChangeType(item.Value, prop.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
                else
                {
                // Elements matching no property are tried as user-defined fields; names matching
                // neither are ignored.
                if (udfProperitesList.Contains(item.Name.LocalName))
                {
                    // An element carrying a nil attribute sets the field to null.
                    if(item.Attribute("nil")!=null)
                        this.UDFItems.Item(item.Name.LocalName).Value = null;
                    else
                    {
                        var type = this.UDFItems.Item(item.Name.LocalName).GetValueType();
                        // Numeric user-defined fields treat an empty element as 0; any other value
                        // whose conversion fails leaves the field unchanged because the exception
                        // is swallowed.
                        if ((type == typeof(double) || type == typeof(int)) && string.IsNullOrEmpty(item.Value))
                            this.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType("0", this.UDFItems.Item(item.Name.LocalName).GetValueType(), System.Globalization.CultureInfo.InvariantCulture);
                        else
                        {
                            try
                            {
                                this.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, this.UDFItems.Item(item.Name.LocalName).GetValueType(), System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch { }
                        }
                    }
                    }
                }
            }

            // Each child table is rebuilt from its XML rows, starting from a list cut down to its
            // first entry.
            foreach (var el in ChildDictionary)
            {
                #region ParentProperities
                var cel = doc.Descendants(el.Key + "Collection").FirstOrDefault();
                var ch = Childs[el.Value] as CylaLia.Core2.Beans.ChildBeans;
                var childrenProperities = ch.GetType().GetProperties();
                var childrenPropertiesNames = childrenProperities.Select(p => p.Name);
                var childUDFPropertiesNames = ch.UDFItems.getUDFNames();
                #endregion

                // Entries from index 1 on are removed until Count drops to 1, keeping row 0 as the
                // object the first XML row is written into.
                while (ch.Count > 1)
                {
                    ch.Childs.RemoveAt(1);
                }

                var c = ch.Childs[0] as IUDOChildBean;
                foreach (var row in cel.Elements())
                {
                    (c as ChildBeans).RaiseEvents = false;
                    
                    // Child properties follow the same attribute order as the header, but any
                    // attribute on an element is taken as a nil marker.
                    foreach (var item in row.Elements())
                    {
                        if (childrenPropertiesNames.Contains(item.Name.LocalName))
                        {
                            var prop = childrenProperities.First(o => o.Name == item.Name.LocalName);
                            if (prop.CanWrite)
                            {
                                
                                var timeAttributes = prop.GetCustomAttributes(typeof(TimeType), false);
                                var enumAttributes = prop.GetCustomAttributes(typeof(CylaLia.Core2.DI.Attributes.EnumType), false);
                                var timeSpanAttributes = prop.GetCustomAttributes(typeof(TimeSpanType), false);

                                if (timeAttributes.Count() == 1)
                                {
                                    prop.SetValue(c, (timeAttributes[0] as TimeType).ConvertToDateTimeXML(item.Value));
                                }
                                else if (enumAttributes.Count() == 1)
                                {
                                    prop.SetValue(c, (enumAttributes[0] as CylaLia.Core2.DI.Attributes.EnumType).getValue(item.Value));
                                }
                                else if (timeSpanAttributes.Count() == 1)
                                {
                                    if (item.HasAttributes)
                                        //Attribute is xsi:nil="true" and we can't set TimeSpan cause it thorows Exceptions
                                        prop.SetValue(c, TimeSpan.Zero);
                                    else
                                    {
                                        prop.SetValue(c, (timeSpanAttributes[0] as TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(item.Value) ? "0" : item.Value)));
                                    }
                                }
                                else
                                {
                                    // Conversion errors on plain child properties are swallowed,
                                    // leaving the property as it was.
                                    try
                                    {
                                        if (item.HasAttributes)
                                            //Attribute is xsi:nil="true" and we can't set anything
                                            prop.SetValue(c, null);
                                        else
                                            prop.SetValue(c, Convert.ChangeType(item.Value, prop.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            // For child user-defined fields, empty numerics become 0 and empty
                            // dates DateTime.MinValue; other values that fail to convert are
                            // ignored by the catch.
                            if (childUDFPropertiesNames.Contains(item.Name.LocalName))
                            {
                                var type = c.UDFItems.Item(item.Name.LocalName).GetValueType();
                                if ((type == typeof(double) || type == typeof(int)) && string.IsNullOrEmpty(item.Value))
                                    c.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType("0", type, System.Globalization.CultureInfo.InvariantCulture);
                                else
                                {
                                    if (type == typeof(DateTime))
                                    {
                                        if (string.IsNullOrEmpty(item.Value))
                                            c.UDFItems.Item(item.Name.LocalName).Value = DateTime.MinValue;
                                        else
                                            c.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, type,
                                                System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            c.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, type, System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    // After each row, Add is called and c is moved to the last entry in Childs,
                    // which the next XML row writes into; events on a row are off only while its
                    // fields are set.
                    ch.Add();
                    (c as ChildBeans).RaiseEvents = true;
                    c = ch.Childs[ch.Count - 1] as IUDOChildBean;
                }
            }
        }

    }

}
