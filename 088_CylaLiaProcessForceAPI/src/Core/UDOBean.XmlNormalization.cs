/*
 * Loads a UDO bean from an XML document. The document is first rewritten in place so that date and
 * time values take a dashed date form and a colon-separated time form. Header elements and each
 * child collection's rows are then bound to field dictionaries through ExchangeDIDataManager
 * instances. LodFormXmlDocument is the entry point: it chooses between full normalization and
 * times-only normalization, and both rely on PrepareDate and PrepareTime to convert each value.
 * The passed XDocument is changed by normalization, so callers see the rewritten values
 * afterwards.
 */
#region Using

using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Functional;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Xml.Linq;

#endregion

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        #region private functions

        /// <summary>
        /// wellformatted skips date rewriting and only normalizes times; readOnly selects the
        /// ReadOnly method instead of Update and skips the log lookup.
        /// </summary>
        internal void LodFormXmlDocument(XDocument doc, bool wellformatted = false, bool readOnly = false)
        {
            if (!wellformatted)
            {
                NormalizeXML(doc);
            }
            else
            {
                NormalizeTimesOnlyXML(doc);
            }
            // Header fields are the direct children of the element named after the UDO, minus
            // elements whose names end in Collection, which hold child rows.
            var rootElements = doc.Element(udoinformation.UdoName).Elements()
                .Where(p => !p.Name.LocalName.EndsWith("Collection"));
            FieldDictionary.DataManager = new ExchangeDIDataManager(TableName, rootElements);

            // Called once the header data manager is in place and before any child rows are bound.
            FieldDictionary.Clean();
            foreach (var child in ChildDictionary)
            {
                // Only the first element named after the child key plus Collection, found anywhere
                // in the document, is used for this child table.
                var c = doc.Descendants(child.Key + "Collection").FirstOrDefault();
                var count = 0;
                if (c != null)
                    foreach (var collectionElement in c?.Elements())
                    {
                        // The first row reuses the existing child object; later rows are appended
                        // with InternalAdd and fetched by their index. For three row elements, row
                        // 0 binds to Childs[child.Value] directly, and rows 1 and 2 are added and
                        // bound at indexes 1 and 2.
                        if (count == 0)
                        {
                            Childs[child.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, collectionElement.Elements());
                            Childs[child.Value].FieldDictionary.DataManager.RowIndex = count;
                            Childs[child.Value].FieldDictionary.DataManager.NewRow = false;
                        }
                        else
                        {
                            Childs[child.Value].InternalAdd();
                            var currentChild = Childs[child.Value].Childs[count] as ChildBeans;

                            currentChild.FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, collectionElement.Elements());
                            currentChild.FieldDictionary.DataManager.NewRow = false;
                            currentChild.FieldDictionary.DataManager.RowIndex = count;
                        }

                        count++;
                    }
            }
            if (DocumentType == UDOTypes.MasterData)
            {
                // The loaded Code value of a master data record is kept in originalCode.
                originalCode = FieldDictionary["Code"].Value;
            }

            if (!readOnly)
            {
                UDOLogManager.GetLastLogEntry(this, GetKey());
                this.SupportedMethod = SupporteMethod.Update;
            }
            else
            {
                this.SupportedMethod = SupporteMethod.ReadOnly;
            }
            // Events are turned on only at the end, after the header and all child rows are bound.
            this.RaiseEvents = true;
        }

        private void NormalizeXML(XDocument doc)
        {
            // Every DateTime header field is visited: the Time subtype gets time formatting, an
            // empty date keeps its empty value and gains a nil="true" attribute, and any other
            // date is reformatted.
            var dateFields = udoinformation.FieldInformations.Where(p => p.FieldType == typeof(DateTime));
            
            // The header is the first element, at any depth, whose local name equals the UDO name.
            var header = doc.Descendants().First(p => p.Name.LocalName == udoinformation.UdoName);
            
            foreach (var item in dateFields)
            {
                var field = header.Elements().FirstOrDefault(p => p.Name.LocalName == item.DatabasePropertyName);
                if (item.SubType == FieldSubTypes.Time)
                    field.Value = PrepareTime(field.Value);
                else if (string.IsNullOrEmpty(field.Value))
                    field.Add(new XAttribute("nil", "true"));
                else
                    field.Value = PrepareDate(field.Value);
            }

            
            foreach(var chld in udoinformation.Childs)
            {
                // A missing child collection is skipped, as in the times-only path.
                var childNodes = doc.Descendants().FirstOrDefault(p => p.Name == $"{chld.Key}Collection");
                if (childNodes == null)
                    continue;
                var dateChildFields = chld.Value.FieldInformations.Where(p => p.FieldType == typeof(DateTime)).ToArray();
                for (int ti = 0; ti < dateChildFields.Length; ti++)
                {
                    var item = dateChildFields[ti];

                    // Matching by local name under the collection element rewrites the field in
                    // every row of that collection.
                    foreach (var fields in childNodes.Descendants().Where(p => p.Name.LocalName == item.DatabasePropertyName))
                    {
                        if (fields != null)
                        {
                            if (item.SubType == FieldSubTypes.Time)
                                fields.Value = PrepareTime(fields.Value);
                            else if (string.IsNullOrEmpty(fields.Value))
                                fields.Add(new XAttribute("nil", "true"));
                            else
                                fields.Value = PrepareDate(fields.Value);
                        }
                    }
                }
            }
        }

        protected void NormalizeTimesOnlyXML(XDocument doc)
        {
            var dateFields = udoinformation.FieldInformations.Where(p => p.FieldType == typeof(DateTime) && p.SubType == FieldSubTypes.Time);
            // The header and each child collection are looked up lazily, so a table without time
            // fields never searches the document.
            var header = default(XElement);
            foreach (var item in dateFields)
            {
                if (header == null)
                {
                    header = doc.Descendants().First(p => p.Name.LocalName == udoinformation.UdoName);
                }
                var field = header.Elements().FirstOrDefault(p => p.Name.LocalName == item.DatabasePropertyName);
                // Date-only fields are left unchanged, since this path expects dates already in
                // the target form.
                field.Value = PrepareTime(field.Value);
            }

            foreach (var chld in udoinformation.Childs)
            {
                var childNodes = default(XElement);
                var dateChildFields = chld.Value.FieldInformations.Where(p => p.FieldType == typeof(DateTime) && p.SubType ==  FieldSubTypes.Time).ToArray();
                for (int ti = 0; ti < dateChildFields.Length; ti++)
                {
                    var item = dateChildFields[ti];
                    if (childNodes == null)
                    {
                        childNodes = doc.Descendants().FirstOrDefault(p => p.Name == $"{chld.Key}Collection");
                    }
                    // If the collection is missing, childNodes stays null, the lookup repeats for
                    // each remaining time field, and nothing is rewritten.
                    if(childNodes != null)
                    {
                        foreach (var fields in childNodes.Descendants().Where(p => p.Name.LocalName == item.DatabasePropertyName))
                        {
                            if (fields != null)
                            {
                                fields.Value = PrepareTime(fields.Value);
                            }
                        }
                    }                    
                }
            }
        }

        private string PrepareDate(string inval)
        {
            // Insertion at 6 comes before insertion at 4 so the earlier index is not shifted:
            // 20240115 becomes 202401-15, then 2024-01-15. A value that is blank after trimming is
            // returned untrimmed.
            var val = inval.Trim();
            if (!string.IsNullOrEmpty(val))
                return val.Insert(6, "-").Insert(4, "-");
            return inval;
        }

        private string PrepareTime(string inval)
        {

            if (string.IsNullOrEmpty(inval))
                return "00:00:00";
            // Colons are stripped first so already formatted input is parsed again: 14:30 becomes
            // 1430. Short values are read as minutes, then as hours and minutes: 5 gives 00:05:00,
            // 30 gives 00:30:00, 930 gives 09:30:00. Seconds are always 00.
            var val = inval.Trim().Replace(":", string.Empty);
            var len = val.Length;
            if (len == 1)
                return $"00:0{val}:00";
            if (len == 2)
                return $"00:{val}:00";
            if (len == 3)
                return $"0{val[0]}:{val.Substring(1, 2)}:00";
            {
                // With four or more characters, only the first four are used as hours and minutes,
                // so 143059 becomes 14:30:00.
                return $"{val.Substring(0, 2)}:{val.Substring(2, 2)}:00";
            }

        }

        #endregion private functions
    }
 }
