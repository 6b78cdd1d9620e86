/*
 * Builds reflected metadata for a user-defined object bean from its schema. The constructor
 * records which bean properties back standard or schema fields, turns unmatched schema fields into
 * UDF items, builds per-field information, and creates child info with maps from child fields to
 * header fields. The constructor must run before anything else, because it fills the property
 * array and the collections that the other methods read.
 */
using CylaLia.Core2.CompanySettings;
using CylaLia.Core2.Beans.InternalShema;
using CylaLia.Core2.Beans.Structures;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CylaLia.Core2.Beans.InternalSchema
{
    public class UDOInfo
    {

        string UDOCode;

        public string Token { get;  set; }
        public string UdoName { get;  set; }
        public string ArchiveTableName { get;  set; }
        public bool LogEnabled { get;  set; }
        public string UdoDescriprion { get;  set; }
        public UDOSchema Schema { get;  set; }
        public UDOTypes UdoType { get;  set; }
        public Type ClassType { get;  set; }
        public Dictionary<string, UDOChildInfo> Childs { get;  set; }
        public IUDFItems udfItems { get; set; }
        public PropertyInfo[] Allproperties { get; set; }
        public Dictionary<string, Dictionary<string, string>> RelationInformations;
        public List<PropertyInfo> usedProperties;
        public List<FieldInformation> FieldInformations;

        /// <summary>
        /// Returns a new array on each call: 19 names for Document, 12 for MasterData, and only
        /// Code and Name for any other type.
        /// </summary>
        public string[] GetStandardSapFields()
        {
            if (UdoType == UDOTypes.Document)
                return new string[] { "DocEntry", "DocNum", "Period", "Instance", "Series", "Handwritten", "Object", "LogInst", "UserSign", "Transferred", "Status", "CreateDate", "CreateTime", "UpdateDate", "UpdateTime", "DataSource", "RequestStatus", "Creator" ,"Remark"};
            if (UdoType == UDOTypes.MasterData)
                return new string[] { "Code", "Name", "Object", "LogInst", "UserSign", "DocEntry", "Canceled", "CreateDate", "CreateTime", "UpdateDate", "UpdateTime", "DataSource" };
            return new string[] { "Code", "Name" };
        }

        /// <summary>
        /// The bean is cast with "as", so an object that is not a UDOBean becomes null and the next
        /// line throws. Enum.Parse throws when schema.Type names no UDOTypes member. The catch
        /// block rethrows the exception unchanged.
        /// </summary>
        public UDOInfo(string tokem, UDOSchema schema, IUDOBean ibean)
        {
            try
            {
                UDOBean bean= ibean as UDOBean;
                UDOCode = bean.UDOCode;
                Token = tokem;
                Schema = schema;
                UdoType = (UDOTypes)Enum.Parse(typeof(UDOTypes), schema.Type);
                udfItems = new UDFItems();

                Childs = new Dictionary<string, UDOChildInfo>();
                usedProperties = new List<PropertyInfo>();
                UdoName = Schema.Name;
                LogEnabled = Schema.LogEnabled;
                ArchiveTableName = Schema.ArchiveTableName;

                ClassType = bean.GetType();
                Allproperties = ClassType.GetProperties();

                // This call must follow the reflection of Allproperties, and it puts the standard
                // properties at the front of usedProperties.
                MarkStandardPropertioes();


                var precisionSettings = CompanySettingsManager.GetSettings<PrecisionDataSettings>(Token);
                var names = Allproperties.Select(p => p.Name);

                FieldInformations = new List<FieldInformation>();
                foreach (FieldDescription item in schema.Fields)
                {

                    // Names are compared exactly and case-sensitively. Fields the bean lacks go to
                    // udfItems, but every field, matched or not, gets a FieldInformation.
                    if (names.Contains(item.Name))
                    {
                        usedProperties.Add(Allproperties.First(p => p.Name == item.Name));
                    }
                    else
                    {
                        ((UDFItems)udfItems).AddEx(item);
                    }
                    var sapField = item.ConvertToField(Allproperties, precisionSettings);
                    FieldInformations.Add(sapField);


                }

                RelationInformations = new Dictionary<string, Dictionary<string, string>>();
                // Each child key finds its schema in schema.Childs, which throws if the key is
                // absent. It finds its bean instance through the value that ChildDictionary maps
                // the key to.
                foreach (string child in bean.ChildDictionary.Keys)
                {
                    var childSchema = schema.Childs[child];
                    var childInfo = new UDOChildInfo(tokem, childSchema, bean.Childs[bean.ChildDictionary[child]], child, precisionSettings);
                    Childs.Add(child, childInfo);
                    // Keeps only child fields that name a header property, mapping the child's
                    // database name to that header name. Two such fields with the same database
                    // name would make Add throw.
                    var relationFields = childInfo.FieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName)).Select(p => new { PropName = p.DatabasePropertyName, Headername = p.RelatedHeaderPropertyName });
                    var dictRelation = new Dictionary<string, string>();
                    foreach (var item in relationFields)
                    {
                        dictRelation.Add(item.PropName, item.Headername);
                    }

                    // Children without related fields get no entry, so a lookup must check the key
                    // first.
                    if (dictRelation.Count > 0) RelationInformations.Add(child, dictRelation);


                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void MarkStandardPropertioes()
        {
            string[] standardFields = GetStandardSapFields();
            for (int i = 0; i < standardFields.Length; i++)
            {
                var item = standardFields[i];
                // Standard names that the bean class does not declare are skipped silently.
                var prop = Allproperties.FirstOrDefault(p => p.Name == item);
                if (prop != null) usedProperties.Add(prop);
            }
        }
        /// <summary>
        /// Builds a new UDFItems holding a new UDFItem for each key. oldItem.DefaultValue is passed
        /// in both value arguments, so each copy starts from the default rather than the current
        /// value.
        /// </summary>
        public IUDFItems CompyUdfItems()
        {
            UDFItems newItems = new UDFItems();
            UDFItems items = (UDFItems)udfItems;
            foreach (KeyValuePair<string, IUDFItem> item in items.Items)
            {
                UDFItem oldItem = ((UDFItem)item.Value);
                UDFItem newItem = new UDFItem(item.Value.Name, oldItem.DefaultValue, oldItem.DefaultValue, oldItem.GetValueType(), oldItem.Description, oldItem.HasValidValues, oldItem.time);
                newItems.Items.Add(item.Key, newItem);
            }
            return newItems;
        }
    }
}
