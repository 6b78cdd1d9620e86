/*
 * Loads a bean's header fields and child rows from an XML document. It first rewrites date and
 * time values in place, then builds an ExchangeDIDataManager over the header elements and one per
 * child row, adding child beans for rows after the first. NormalizeXML reformats dates, marks
 * empty dates with a nil attribute and passes time fields to PrepareTime. NormalizeTimesOnlyXML
 * handles time fields alone and is used when the caller marks the input as well formatted. After
 * loading, the bean reads its last log entry for its key and switches to update mode with events
 * enabled.
 */
using CylaLia.Core2.Beans.Functional;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Xml;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        internal void LodFormXmlDocument(System.Xml.Linq.XDocument doc, bool wellformatted = false)
        {
            // Normalization mutates the document, so it must run before any data manager reads the
            // elements.
            if (wellformatted == false)
                NormalizeXML(doc);
            else
                NormalizeTimesOnlyXML(doc);
            // Header fields are the direct children of the element named after the UDO, minus
            // those whose local name ends in "Collection", which hold child rows.
            var fieldData = doc.Element(udoinformation.UdoName).Elements().Where(p => p.Name.LocalName.EndsWith("Collection") == false);
            FieldDictionary.DataManager = new Structures.ExchangeDIDataManager(this.TableName, fieldData);
            FieldDictionary.Clean();
            foreach (var child in ChildDictionary)
            {
                // Only the first element named after the child key plus "Collection" is read,
                // searched anywhere in the document.
                var collection = doc.Descendants($"{child.Key}Collection").FirstOrDefault();
                int i = 0;
                foreach (var childElement in collection.Elements())
                {
                    // The first row reuses the existing child bean, so a single-row collection
                    // adds no beans.
                    if (i == 0)
                    {
                        Childs[child.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, childElement.Elements());
                        Childs[child.Value].FieldDictionary.DataManager.RowIndex = i;
                        Childs[child.Value].FieldDictionary.DataManager.NewRow = false;
                    }
                    else
                    {
                        // Later rows rely on InternalAdd appending at position i; for the third
                        // element, i is 2, and Childs[2] must be the bean just added.
                        Childs[child.Value].InternalAdd();
                        var chldBean = Childs[child.Value].Childs[i] as ChildBeans;
                        chldBean.FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, childElement.Elements());
                        // NewRow false marks the row as loaded from existing data rather than
                        // created.
                        chldBean.FieldDictionary.DataManager.NewRow = false;
                        chldBean.FieldDictionary.DataManager.RowIndex = i;
                    }                    
                    i++;
                }
            }
            UDOLogManager.GetLastLogEntry(this, GetKey());
            // Once loaded, later saves on this bean are treated as updates.
            SupportedMethod = SupporteMethod.Update;
            RaiseEvents = true;
        }
        private void NormalizeXML(System.Xml.Linq.XDocument doc)
        {
            var dateFields = udoinformation.FieldInformations.Where(p => p.FieldType == typeof(DateTime));
            // The UDO element is matched by local name anywhere in the document, unlike the
            // direct, full-name lookup used when loading.
            var udoElement = doc.Descendants().First(p => p.Name.LocalName == udoinformation.UdoName);
            foreach (var dateField in dateFields)
            {
                var currElem = udoElement.Elements().FirstOrDefault(p => p.Name.LocalName == dateField.DatabasePropertyName);
                // Time fields go through PrepareTime even when empty, so the nil marking below
                // applies only to dates.
                if (dateField.SubType == FieldSubTypes.Time)
                {
                    currElem.Value = PrepareTime(currElem.Value);
                    continue;
                }
                if(string.IsNullOrEmpty(currElem.Value))
                {
                    // An empty date keeps its empty value and gains a nil="true" attribute without
                    // a namespace.
                    currElem.Add(new System.Xml.Linq.XAttribute("nil", "true"));
                    continue;
                }
                currElem.Value = PrepareDate(currElem.Value);
            }
            foreach (var chld in udoinformation.Childs)
            {
                // The collection is matched by full name here, whereas field elements are matched
                // by local name.
                var child = doc.Descendants().First(p => p.Name == $"{chld.Key}Collection");
                var childDateFields = chld.Value.FieldInformations.Where(p => p.FieldType == typeof(DateTime)).ToArray();
                foreach (var dateField in childDateFields)
                {
                    // Every row's element for this field is rewritten, because all descendants of
                    // the collection with that name are visited.
                    foreach (var currElem in child.Descendants().Where(p => p.Name.LocalName == dateField.DatabasePropertyName))
                    {
                        if (currElem == null)
                        {
                            continue;
                        }
                        if (dateField.SubType == FieldSubTypes.Time)
                        {
                            currElem.Value = PrepareTime(currElem.Value);
                            continue;
                        }                        
                        if (string.IsNullOrEmpty(currElem.Value))
                        {
                            currElem.Add(new System.Xml.Linq.XAttribute("nil", "true"));
                            continue;
                        }
                        currElem.Value = PrepareDate(currElem.Value);
                    }
                }
            }
        }

        internal void NormalizeTimesOnlyXML(System.Xml.Linq.XDocument doc)
        {
            // Only fields of the time subtype are touched; date values are left as they arrive.
            var dateFields = udoinformation.FieldInformations.Where(p => p.FieldType == typeof(DateTime) && p.SubType == FieldSubTypes.Time);            
            var udoElement = doc.Descendants().First(p => p.Name.LocalName == udoinformation.UdoName);
            foreach (var dateField in dateFields)
            {
                var currElem = udoElement.Elements().FirstOrDefault(p => p.Name.LocalName == dateField.DatabasePropertyName);
                currElem.Value = PrepareTime(currElem.Value);
            }
            foreach (var chld in udoinformation.Childs)
            {
                var child = doc.Descendants().First(p => p.Name == $"{chld.Key}Collection");
                var childDateFields = chld.Value.FieldInformations.Where(p => p.FieldType == typeof(DateTime) && p.SubType == FieldSubTypes.Time).ToArray();
                foreach (var dateField in childDateFields)
                {
                    foreach (var currElem in child.Descendants().Where(p => p.Name.LocalName == dateField.DatabasePropertyName))
                    {
                        if (currElem == null)
                        {
                            continue;
                        }
                        currElem.Value = PrepareTime(currElem.Value);
                    }
                }
            }
        }
        /// <summary>
        /// Turns compact digits into dashed form by inserting at 6 before 4 so the second index
        /// still refers to the original text: "12345678" becomes "123456-78", then "1234-56-78".
        /// The trimmed value needs at least six characters, or Insert throws.
        /// </summary>
        private string PrepareDate(string inval)
        {            
            string res = "";
            string temp = inval.Trim();
            if (!string.IsNullOrEmpty(temp))
            {
                res = temp.Insert(6, "-").Insert(4, "-");
            }
            else
                res = inval;
            return res;
        }
    }
}
