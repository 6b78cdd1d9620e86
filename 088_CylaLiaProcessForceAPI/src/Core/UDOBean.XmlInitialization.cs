/*
 * Loads a UDO bean and its child collections from an XML document, and obtains that XML either
 * from a data layer converter or from the SAPbobsCOM general service. The 1.0 loader walks header
 * elements and matches each to a writable property or a UDF item, converting text by attribute or
 * target type. It then refills each child collection row by row. The 2.0 loader converts nothing
 * itself: it hands the raw elements to ExchangeDIDataManager instances on the bean and on each
 * child row. Both loaders take child collections from ChildDictionary, finding each one's XML as
 * its key plus "Collection".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.Functional;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Connection;
using System.Globalization;
using System.Xml.Linq;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
namespace CylaLia.ProcessForce.API.Core
{
    abstract partial class UDOBean : IAdvancedUDOBean
    {
        /// <summary>
        /// Runs two passes. First the children of the root element named by udoinformation.UdoName,
        /// skipping any whose name ends in "Collection". Then the child collections. A property
        /// name wins over a UDF of the same name.
        /// </summary>
        protected void InitializeUdoFromXml10(XDocument doc)
        {
            PropertyInfo[] propertyInfoTable = this.GetType().GetProperties();
            IEnumerable<string> properties = from p in propertyInfoTable select p.Name;
            var udfNames = UDFItems.getUDFNames();
            foreach (var element in doc.Element(udoinformation.UdoName).Elements().Where(p => p.Name.LocalName.EndsWith("Collection") == false))
            {

                if (properties.Contains(element.Name.LocalName))
                {
                    PropertyInfo prop = propertyInfoTable.First(o => o.Name == element.Name.LocalName);
                    if (prop.CanWrite)
                    {
                        object[] timeTypeTable = prop.GetCustomAttributes(typeof(TimeType), false);
                        object[] enumTable = prop.GetCustomAttributes(typeof(EnumType), false);
                        object[] timeSpanTypeTable = prop.GetCustomAttributes(typeof(TimeSpanType), false);
                        // Attribute precedence is TimeType, then EnumType, then TimeSpanType, and
                        // an attribute is used only when exactly one instance of it is present.
                        if (timeTypeTable.Count() == 1)
                        {
                            prop.SetValue(this, ((TimeType)timeTypeTable[0]).ConvertToDateTimeXML(element.Value), null);
                        }
                        else if (enumTable.Count() == 1)
                        {
                            prop.SetValue(this, ((EnumType)enumTable[0]).getValue(element.Value), null);
                        }
                        else if (timeSpanTypeTable.Count() == 1)
                        {
                            // Empty text is read as "0", so an empty element gives Convert(0);
                            // non-numeric text makes Convert.ToInt32 throw, and this header path
                            // has no catch.
                            prop.SetValue(this, ((TimeSpanType)timeSpanTypeTable[0]).Convert(Convert.ToInt32(String.IsNullOrEmpty(element.Value) ? "0" : element.Value)), null);
                        }
                        else
                        {
                            // Empty text gets a placeholder chosen by property type instead of
                            // going through ChangeType, which would fail on an empty string for
                            // numeric and date types.
                            if (String.IsNullOrEmpty(element.Value))
                            {
                                if (prop.PropertyType == typeof(DateTime))
                                    prop.SetValue(this, DateTime.MinValue, null);
                                else if (prop.PropertyType == typeof(double))
                                    prop.SetValue(this, 0, null);
                                else if (prop.PropertyType == typeof(int))
                                    prop.SetValue(this, 0, null);
                                else
                                    prop.SetValue(this, String.Empty, null);
                            }
                            else
                            {
                                // The invariant culture makes "1.5" parse the same whatever the
                                // thread culture is; a conversion failure here propagates to the
                                // caller.
                                prop.SetValue(this, Convert.ChangeType(element.Value, prop.PropertyType, CultureInfo.InvariantCulture), null);
                            }

                        }
                    }
                }
                else if (udfNames.Contains(element.Name.LocalName))
                {
                    // Only an attribute literally named "nil" with no namespace is matched; such
                    // an element clears the UDF value rather than converting its text.
                    if (element.Attribute("nil") != null)
                    {
                        UDFItems.Item(element.Name.LocalName).Value = null;
                    }
                    else
                    {
                        Type tp = UDFItems.Item(element.Name.LocalName).GetValueType();
                        // Empty numeric UDFs become zero of their own type, and continue skips the
                        // general conversion below.
                        if (tp == typeof(Double) || tp == typeof(int))
                        {
                            if (String.IsNullOrEmpty(element.Value))
                            {
                                UDFItems.Item(element.Name.LocalName).Value = Convert.ChangeType("0", UDFItems.Item(element.Name.LocalName).GetValueType(), CultureInfo.InvariantCulture);
                                continue;
                            }
                        }
                        // Any other conversion failure is swallowed, so that UDF keeps whatever
                        // value it already had.
                        try
                        {
                            UDFItems.Item(element.Name.LocalName).Value = Convert.ChangeType(element.Value, UDFItems.Item(element.Name.LocalName).GetValueType(), CultureInfo.InvariantCulture);
                        }
                        catch
                        {

                        }
                    }
                }
            }

            foreach (var kvp in ChildDictionary)
            {
                // The first descendant with the matching name is taken from anywhere in the
                // document. The loop below dereferences it directly, so the collection element
                // must exist.
                XElement collectionNode = doc.Descendants(kvp.Key + "Collection").FirstOrDefault();
                ChildBeans child = Childs[kvp.Value];
                PropertyInfo[] childPropertyInfoTable = child.GetType().GetProperties();

                IEnumerable<string> childproperties = from p in childPropertyInfoTable select p.Name;
                var childUdfNames = child.UDFItems.getUDFNames();
                // Trims the collection to its first row, which becomes the row filled by the first
                // XML element. At least one row must already exist, because Childs[0] is read
                // next.
                while (child.Count > 1)
                    child.Childs.RemoveAt(1);
                IUDOChildBean childBean = child.Childs[0];

                // Events on the row being filled are switched off while its fields are written and
                // switched back on after Add.
                foreach (var collectionElement in collectionNode.Elements())
                {
                    ((ChildBeans)childBean).RaiseEvents = false;
                    foreach (var element in collectionElement.Elements())
                    {
                        if (childproperties.Contains(element.Name.LocalName))
                        {
                            PropertyInfo prop = childPropertyInfoTable.First(o => o.Name == element.Name.LocalName);
                            if (prop.CanWrite)
                            {
                                object[] timeTypeTable = prop.GetCustomAttributes(typeof(TimeType), false);
                                object[] enumTable = prop.GetCustomAttributes(typeof(EnumType), false);
                                object[] timeSpanTypeTable = prop.GetCustomAttributes(typeof(TimeSpanType), false);
                                if (timeTypeTable.Count() == 1)
                                {
                                    prop.SetValue(childBean, ((TimeType)timeTypeTable[0]).ConvertToDateTimeXML(element.Value), null);
                                }
                                else if (enumTable.Count() == 1)
                                {
                                    prop.SetValue(childBean, ((EnumType)enumTable[0]).getValue(element.Value), null);
                                }
                                else if (timeSpanTypeTable.Count() == 1)
                                {
                                    // An element carrying any attribute, such as a nil marker,
                                    // yields TimeSpan.Zero instead of parsing its text.
                                    if (element.HasAttributes)
                                        prop.SetValue(childBean, TimeSpan.Zero, null);
                                    else
                                    prop.SetValue(childBean, ((TimeSpanType)timeSpanTypeTable[0]).Convert(Convert.ToInt32(String.IsNullOrEmpty(element.Value) ? "0" : element.Value)), null);
                                }
                                else
                                {
                                    try
                                    {
                                        // An element with attributes sets null, which reflection
                                        // turns into the default value for value-type properties.
                                        // Conversion errors in this branch are swallowed.
                                        if (element.HasAttributes)                                            
                                            prop.SetValue(childBean, null, null);
                                        else
                                        prop.SetValue(childBean, Convert.ChangeType(element.Value, prop.PropertyType, CultureInfo.InvariantCulture), null);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        else if (childUdfNames.Contains(element.Name.LocalName))
                        {
                            // The name is checked against the collection's UDF names, but the
                            // value type and target item are taken from the current row's own
                            // UDFItems.
                            Type tp = childBean.UDFItems.Item(element.Name.LocalName).GetValueType();
                            if (tp == typeof(Double) || tp == typeof(int))
                            {
                                if (String.IsNullOrEmpty(element.Value))
                                {
                                    childBean.UDFItems.Item(element.Name.LocalName).Value = Convert.ChangeType("0", tp, CultureInfo.InvariantCulture);
                                    continue;
                                }
                            }

                            // Empty dates become DateTime.MinValue. A non-empty date is converted
                            // outside any try, so malformed date text propagates.
                            if (tp == typeof(DateTime))
                            {
                                if (String.IsNullOrEmpty(element.Value))
                                {
                                    childBean.UDFItems.Item(element.Name.LocalName).Value = DateTime.MinValue;
                                }
                                else
                                {
                                    childBean.UDFItems.Item(element.Name.LocalName).Value = Convert.ChangeType(element.Value, tp, CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                try
                                {
                                    childBean.UDFItems.Item(element.Name.LocalName).Value = Convert.ChangeType(element.Value, tp, CultureInfo.InvariantCulture);
                                }
                                catch { }
                            }
                        }
                    }
                    // After a row is filled, Add is called and the next XML element is written
                    // into whatever row is then last in Childs.
                    child.Add();
                    ((ChildBeans)childBean).RaiseEvents = true;
                    childBean = child.Childs[child.Count - 1];
                }                    
            }
        }
        /// <summary>
        /// The header elements are selected as in the 1.0 loader but under
        /// udoinformation.Schema.Name. They are wrapped in an ExchangeDIDataManager keyed by
        /// TableName instead of being copied into properties.
        /// </summary>
        protected void InitializeUdoFromXml20(XDocument doc)
        {
            IEnumerable<XElement> udomainTable = doc.Element(
                        udoinformation.Schema.Name).Elements().Where(p => !p.Name.LocalName.EndsWith("Collection"));
            FieldDictionary.DataManager = new ExchangeDIDataManager(TableName, udomainTable);
           
            FieldDictionary.Clean();
            
            foreach (var kvp in ChildDictionary)
            {
                XElement collectionNode = doc.Descendants(kvp.Key + "Collection").FirstOrDefault();
                // row counts XML elements within one collection. Element 0 reuses the existing
                // first child bean, and each later element gets a new bean from InternalAdd. That
                // bean is read back at index row, which assumes InternalAdd appends. For three
                // elements the data managers sit on rows 0, 1 and 2.
                int row = 0;
                foreach (var collectionElement in collectionNode.Elements())
                {
                    if (row == 0)
                    {
                        Childs[kvp.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(kvp.Key, collectionElement.Elements());
                        Childs[kvp.Value].FieldDictionary.DataManager.RowIndex = row;
                        Childs[kvp.Value].FieldDictionary.DataManager.NewRow = false;
                    }
                    else
                    {
                        Childs[kvp.Value].InternalAdd();
                        ChildBeans newRow = Childs[kvp.Value].Childs[row] as ChildBeans;

                        newRow.FieldDictionary.DataManager = new ExchangeDIDataManager(kvp.Key, collectionElement.Elements());
                        newRow.FieldDictionary.DataManager.NewRow = false;
                        newRow.FieldDictionary.DataManager.RowIndex = row;
                    }
                    row++;
                }
            }
        }

        /// <summary>
        /// Returns true only when the token has no open transaction and its data layer reports
        /// Connected; either condition alone returns false.
        /// </summary>
        bool CanWeGetUdoDirectlyFromQuery()
        {
          
            if (ConnectionHolder.InTransaction(Token)) return false;
            if (CylaLia.Core.DI.Database.DataLayer.GetLayerState(Token) != DataLayerState.Connected) return false;
            return true;
        }

        /// <summary>
        /// The XML from BulkUdoConverter is passed through NormalizeTimesOnlyXML before return, so
        /// callers receive it already adjusted.
        /// </summary>
        XDocument GetXmlFromDataLayerService(string Key)
        {
           
            XDocument xmldoc = BulkUdoConverter.GetXml(Token, this, Key);
            NormalizeTimesOnlyXML(xmldoc);
            return xmldoc;
        }

        XDocument GetXmlFromSAPService(string key)
        {
           
            SAPbobsCOM.CompanyService cmpService = ConnectionHolder.GetCompany(Token).GetCompanyService();

            // The general service is looked up by this bean's UDOCode, and its params object
            // carries the key for the lookup.
            SAPbobsCOM.GeneralService gs = cmpService.GetGeneralService(UDOCode);
            SAPbobsCOM.GeneralDataParams gsp =
                gs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;
            try
            {
                // Document-type UDOs are keyed by the integer DocEntry, so key must parse as an
                // int. Every other type is keyed by the Code string as given.
                if (DocumentType == UDOTypes.Document)
                {
                    gsp.SetProperty("DocEntry", Convert.ToInt32(key));
                }
                else
                {
                    gsp.SetProperty("Code", key);
                }
                // RaiseEvents is switched off before loading, and this method never turns it back
                // on.
                RaiseEvents = false;
                SAPdata = gs.GetByParams(gsp);
                // The data is parsed into an XDocument that holds no reference to the COM objects,
                // which is why they can all be released in finally, whether the call succeeds or
                // throws.
                XDocument result = XDocument.Parse(SAPdata.ToXMLString());

                return result;
            }
            finally
            {
                Memory.ReleaseComObject(SAPdata);
                Memory.ReleaseComObject(SAPParams);
                Memory.ReleaseComObject(gs);
                Memory.ReleaseComObject(gsp);
                Memory.ReleaseComObject(cmpService);
            }
        }

        public void Archtest()
        {
            UDOLogManager log = new Functional.UDOLogManager();
        }
       
    }
}
