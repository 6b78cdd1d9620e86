using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Loads one record by key through the general service for UDOCode and turns it into XML.
        /// Header elements are copied into this bean's writable properties or its UDFs by matching
        /// element names. Each child collection is then rebuilt row by row from its matching
        /// "Collection" element. It returns 0 once everything is filled, and any exception from the
        /// service or from conversion reaches the caller.
        /// </summary>
        public int GetByKeyXML(string key)
        {
            try
            {
                var company = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token);
                var gs = company.GetCompanyService().GetGeneralService(UDOCode);
                // The params object carries only the key, so the key property must match how this
                // UDO type is keyed.
                var gsp = gs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;
                try
                {
                    // Document-type UDOs are keyed by DocEntry and all other types by Code, so key
                    // "15" on a document sets DocEntry to "15".
                    if (DocumentType == UDOTypes.Document)
                        gsp.SetProperty("DocEntry", key);
                    else
                        gsp.SetProperty("Code", key);
                    // Events are switched off while properties are filled so that setters do not
                    // fire handlers mid-load, and they are switched back on only after every child
                    // collection is rebuilt.
                    RaiseEvents = false;
                    SAPbobsCOM.GeneralData gd = null;
                    XDocument xd = null;

                    try
                    {
                        // The GeneralData is turned into an XDocument at once so the COM object
                        // can be released in the finally block, and all later reading uses xd
                        // alone.
                        gd = gs.GetByParams(gsp);
                        xd = XDocument.Parse(gd.ToXMLString());
                    }
                    finally
                    {
                        CylaLia.Core.DI.Tools.Memory.ReleaseComObject(gd);
                    }


                    // Property names are read once here and matched against the element local
                    // names from the XML.
                    var prop = GetType().GetProperties();
                    var pr = prop.Select(p => p.Name);
                    var udfs = UDFItems.getUDFNames();
                    // Only direct children of the root element named TableName are header fields.
                    // Elements whose names end in "Collection" hold child rows and are handled in
                    // the loop below.
                    foreach (var item in xd.Element(TableName).Elements().Where(p => !p.Name.LocalName.EndsWith("Collection")))
                    {
                        // An element with no matching property is tried as a UDF name. If it
                        // matches neither, it is ignored, and a matched property without a setter
                        // is skipped as well.
                        if (pr.Contains(item.Name.LocalName))
                        {
                            var p = prop.First(o => o.Name == item.Name.LocalName);
                            if (p.CanWrite)
                            {

                                // The conversion is chosen by the first attribute found, checked
                                // in this order. TimeType turns the integer into a DateTime,
                                // EnumType maps the stored string, and TimeSpanType converts the
                                // integer. Otherwise ChangeType with the invariant culture is
                                // used, so "1.5" parses with a dot whatever the locale.
                                var timeTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.TimeType), false);
                                var enumTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.EnumType), false);
                                var timeSpanTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.TimeSpanType), false);

                                if (timeTypes.Count() == 1) p.SetValue(this, (timeTypes[0] as CylaLia.Core.DI.Attributes.TimeType).ConvertToDateTime(Convert.ToInt32(item.Value)), null);
                                else if (enumTypes.Count() == 1) p.SetValue(this, (enumTypes[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(item.Value), null);
                                else if (timeSpanTypes.Count() == 1) p.SetValue(this, (timeSpanTypes[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert(Convert.ToInt32(item.Value)), null);
                                else
                        p.SetValue(this, Convert.ChangeType(item.Value, p.PropertyType, CultureInfo.InvariantCulture), null);
                            }
                        }
                        else if (udfs.Contains(item.Name.LocalName))
                                UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, UDFItems.Item(item.Name.LocalName).GetValueType(), CultureInfo.InvariantCulture);
                    }

                    // The child key is the XML element name prefix, and the child value is the
                    // index into Childs.
                    foreach (var child in ChildDictionary)
                    {

                        // The first descendant named key plus "Collection" anywhere in the
                        // document supplies this child's rows.
                        var xmlcolection = xd.Descendants(child.Key + "Collection").FirstOrDefault();
                        var bean = Childs[child.Value];

                        var beanprop = bean.GetType().GetProperties();
                        var beanprops = beanprop.Select(p => p.Name);
                        var beanudfs = bean.UDFItems.getUDFNames();
                        // The list is trimmed to a single row, and row 0 becomes the slot that the
                        // first XML row is written into.
                        while (bean.Count > 1)
                            bean.Childs.RemoveAt(1);

                        // Each XML row fills the current last row, then bean.Add appends a fresh
                        // row that becomes the next target. With 3 XML rows, rows 0 to 2 are
                        // filled and row 3 remains as the empty row from the last Add.
                        var beancurrentitem = (IUDOChildBean)bean.Childs[0];
                        foreach (var xml in xmlcolection.Elements())
                        {
                            ((ChildBeans)beancurrentitem).RaiseEvents = false;
                            foreach (var item in xml.Elements())
                            {

                                if (beanprops.Contains(item.Name.LocalName))
                                {
                                    var p = beanprop.First(o => o.Name == item.Name.LocalName);
                                    if (p.CanWrite)
                                    {
                                        var timeTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.TimeType), false);
                                        var enumTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.EnumType), false);
                                        var timeSpanTypes = p.GetCustomAttributes(typeof(CylaLia.Core.DI.Attributes.TimeSpanType), false);

                                        // On child rows an empty TimeSpan value is read as "0"
                                        // before the integer conversion.
                                        if (timeTypes.Count() == 1) p.SetValue(beancurrentitem, (timeTypes[0] as CylaLia.Core.DI.Attributes.TimeType).ConvertToDateTime(Convert.ToInt32(item.Value)), null);
                                        else if (enumTypes.Count() == 1) p.SetValue(beancurrentitem, (enumTypes[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(item.Value), null);
                                        else if (timeSpanTypes.Count() == 1) p.SetValue(beancurrentitem, (timeSpanTypes[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(item.Value) ? "0" : item.Value)), null);
                                        else {
                                            // An element that carries attributes sets the property
                                            // to null, and a value that fails to convert leaves
                                            // the property as it was.
                                            try
                                            {
                                                if (item.HasAttributes)
                                                    p.SetValue(beancurrentitem, null, null);
                                                else
                                                    p.SetValue(beancurrentitem, Convert.ChangeType(item.Value, p.PropertyType, CultureInfo.InvariantCulture), null);
                                            }
                                            catch { }
                                        }

                                    }
                                }
                                else if (beanudfs.Contains(item.Name.LocalName))
                                    beancurrentitem.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, beancurrentitem.UDFItems.Item(item.Name.LocalName).GetValueType(), CultureInfo.InvariantCulture);

                            }
                            bean.Add();
                            ((ChildBeans)beancurrentitem).RaiseEvents = true;
                            beancurrentitem = bean.Childs[bean.Count - 1];
                        }




                    }
                    // After a load the bean is marked for Update, so a later save changes this
                    // record instead of adding a new one.
                    SupportedMethod = SupporteMethod.Update;
                    RaiseEvents = true;
                    return 0;
                }
                finally
                {
                    // Both COM objects are released whether filling succeeded or threw; gd was
                    // already released after its XML was read.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(gsp);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(gs);
                }




            }
            catch (Exception ex)
            {

                throw;
            }

        }

        /// <summary>
        /// Produces the UDO as an XML string. When NewMechanism is false or the data manager runs
        /// in "UI" mode, GetAsXMLIld does the work. Otherwise a root named after the UDO is built
        /// with the header fields, followed by one Collection element per child holding one element
        /// per row.
        /// </summary>
        public virtual string GetAsXML(bool onlyFilledRows = true)
        {
            if (NewMechanism == false || FieldDictionary.DataManager.GetMode() == "UI")
            {
                return GetAsXMLIld(onlyFilledRows);
            }
            else
            {
                XDocument xdocument = new XDocument();
                var mainelement = new XElement(udoinformation.UdoName);
                xdocument.Add(mainelement);
                // SaveValues must run before GetDataSource so that the data source reflects the
                // current field values.
                FieldDictionary.SaveValues();
                mainelement.Add(FieldDictionary.DataManager.GetDataSource() as IEnumerable<XElement>);
                foreach (var child in ChildDictionary)
                {
                    var childBeans = Childs[child.Value];
                    // Child fields linked to a header property get that header value copied in
                    // before any row is serialized, so every row carries the current header value.
                    var fieldsInformationsRelated = childBeans.FieldDictionary.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                    if (fieldsInformationsRelated.Any())
                    {
                        foreach (var fieldInformation in fieldsInformationsRelated)
                        {
                            childBeans.FieldDictionary[fieldInformation.DatabasePropertyName].Value = FieldDictionary[fieldInformation.RelatedHeaderPropertyName].Value;
                        }

                    }
                    var collection = new XElement(child.Key + "Collection");
                    for (int i = 0; i < childBeans.Count; i++)
                    {
                        // With onlyFilledRows true, which is the default, rows where IsRowFilled
                        // is false are left out, such as the empty row left after a load.
                        if (onlyFilledRows && !(childBeans.Childs[i] as ChildBeans).IsRowFilled()) continue;
                        // New rows of a document UDO receive the header DocEntry through
                        // SetValueWithoutHandling, which is called instead of a plain assignment.
                        if (DocumentType == UDOTypes.Document && (childBeans.Childs[i] as ChildBeans).FieldDictionary.DataManager.NewRow) (childBeans.Childs[i] as ChildBeans).FieldDictionary.SetValueWithoutHandling("DocEntry", FieldDictionary["DocEntry"].Value);
                        
                        var element = new XElement(child.Key);
                        (childBeans.Childs[i] as ChildBeans).FieldDictionary.SaveValues();
                        element.Add((childBeans.Childs[i] as ChildBeans).FieldDictionary.DataManager.GetDataSource() as IEnumerable<XElement>);
                        collection.Add(element);
                    }
                    mainelement.Add(collection);

                }
                StringBuilder builder = new StringBuilder();

                var settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.Unicode;
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(builder, settings))
                {
                    // The using block disposes the writer after the flush, so the builder holds
                    // the complete XML before ToString is called.
                    xdocument.WriteTo(writer);
                    writer.Flush();
                }


                return builder.ToString();
            }
        }

    }
}
