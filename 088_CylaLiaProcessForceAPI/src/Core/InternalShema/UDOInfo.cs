/*
 * Builds the metadata for one user-defined object from its schema and a bean instance. The
 * constructor parses the schema type, reflects over the bean's properties and sorts each schema
 * field into either a class property or a generated UDF item. It then builds a child info for each
 * child and records child-to-header field relations. Standard system fields for the type are
 * marked as used before the schema fields are scanned. CompyUdfItems gives a fresh UDF item set
 * built from the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
    public class UDOInfo
    {
        /// <summary>
        /// 1) Child name
        /// 2) Pair: Database name ---> Related Header Name
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> RelationInformations;

        public List<PropertyInfo> usedProperties; //used in class
        public List<FieldInformation> FieldInformations;
        string UDOCode { get; set; }
        public string Token { get; set; }
        public string UdoName { get; set; }
        public string ArchiveTableName { get; set; }
        public bool LogEnabled { get; set; }

        public string UdoDescriprion { get; set; }
        public UDOSchema Schema { get; set; }
        public UDOTypes UdoType { get; set; }
        public Type ClassType { get; set; }
        public Dictionary<string, UDOChildInfo> Childs { get; set; }
        public IUDFItems udfItems { get; set; }
        public PropertyInfo[] Allproperties { get; set; }

        [Log(AttributeExclude = true)]
        public UDOInfo(string tokem, UDOSchema schema, IUDOBean ibean)
        {
            // The bean must be a UDOBean, because its code, runtime type and child maps are read
            // below.
            UDOBean bean = ibean as UDOBean;
            UDOCode = bean.UDOCode;
            Token = tokem;
            Schema = schema;
            // schema.Type must name a UDOTypes member or give its number, otherwise Enum.Parse
            // throws.
            UdoType = (UDOTypes)Enum.Parse(typeof(UDOTypes), schema.Type);
            udfItems = new UDFItems();
            Childs = new Dictionary<string, UDOChildInfo>();
            usedProperties = new List<PropertyInfo>();
            UdoName = Schema.Name;
            LogEnabled = Schema.LogEnabled;
            ArchiveTableName = Schema.ArchiveTableName;
            ClassType = bean.GetType();
            Allproperties = ClassType.GetProperties();

            // This has to run after UdoType and Allproperties are set, because the standard name
            // list depends on the type and the lookup uses the reflected properties.
            MarkStandardPropertioes();
            var ps = Allproperties.Select(p => p.Name);

            FieldInformations = new List<FieldInformation>();
            foreach (var schemaFieldDescription in Schema.Fields)
            {
                // For example, a schema field Remark on a class with a Remark property goes into
                // usedProperties, while a field with no matching property becomes a UDF item.
                if (ps.Contains(schemaFieldDescription.Name))
                {
                    //these fields are already in class - explicite in a class
                    usedProperties.Add(Allproperties.First(p => p.Name == schemaFieldDescription.Name));
                }
                else
                {
                    ((UDFItems)udfItems).AddEx(schemaFieldDescription);
                }

                // Every schema field gets a FieldInformation, whether or not a class property
                // backs it.
                var finfo = schemaFieldDescription.ConvertToField(Allproperties);
                FieldInformations.Add(finfo);
            }

            RelationInformations = new Dictionary<string, Dictionary<string, string>>();
            // The bean's ChildDictionary drives the children: each name maps to a key into
            // bean.Childs. Schema.Childs must contain the same name, or its indexer throws.
            foreach (var childName in bean.ChildDictionary.Keys)
            {
                var sch = Schema.Childs[childName];
                var bean_child = bean.Childs[bean.ChildDictionary[childName]];
                var childInfo = new UDOChildInfo(Token, sch, bean_child,childName);
                Childs.Add(childName, childInfo);
                // Only child fields that name a header property count here, giving pairs of
                // database name to header property name.
                var relationships = childInfo.FieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName)).Select(p=>new {DBName = p.DatabasePropertyName,Headername =p.RelatedHeaderPropertyName});
                Dictionary<string, string> relationHeaderChild = new Dictionary<string, string>();
                foreach (var relation in relationships)
                {
                    // If two related child fields share a database name, Add throws.
                    relationHeaderChild.Add(relation.DBName, relation.Headername);
                }

                // A child without relations gets no entry, so readers must check whether the key
                // is present.
                if (relationHeaderChild.Count > 0)
                {
                    RelationInformations.Add(childName, relationHeaderChild);
                }

            }
          
        }

        void MarkStandardPropertioes()
        {
            var standardFieldNames = GetStandardSapFields();

            foreach (var item in standardFieldNames)
            {
                var p = Allproperties.FirstOrDefault(pr => pr.Name == item);
                if (p != null)
                {
                    usedProperties.Add(p);
                }
            }
        }

        /// <summary>
        /// Document and MasterData get their system column lists. Every other type gets only Code
        /// and Name.
        /// </summary>
        public string[] GetStandardSapFields()
        {
            string[] strs;
            switch (UdoType)
            {
                case UDOTypes.Document:
                    strs = new[]
                    {
                        "DocEntry", "DocNum", "Period", "Instance", "Series", "Handwritten", "Object", "LogInst",
                        "UserSign", "Transferred", "Status", "CreateDate", "CreateTime", "UpdateDate", "UpdateTime",
                        "DataSource", "RequestStatus", "Creator", "Remark"
                    };
                    break;
                case UDOTypes.MasterData:
                    strs = new[]
                    {
                        "Code", "Name", "Object", "LogInst", "UserSign", "DocEntry", "Canceled", "CreateDate",
                        "CreateTime", "UpdateDate", "UpdateTime", "DataSource"
                    };
                    break;
                default:
                    strs = new[]
                    {
                        "Code", "Name"
                    };
                    break;
            }


            return strs;
        }

        /// <summary>
        /// Creates a new UDFItem for each stored entry under the same key, so the copy shares no
        /// item objects with the original. Both value arguments receive DefaultValue, so each copy
        /// starts from its default rather than from a current value.
        /// </summary>
        public IUDFItems CompyUdfItems()
        {
            UDFItems _new = new UDFItems();
            foreach (var item in ((UDFItems)udfItems).Items)
            {
                // Each stored value must be a UDFItem, because its extra members are read
                // directly.
                var udffi = item.Value as UDFItem;
                UDFItem newField = new UDFItem(item.Value.Name, udffi.DefaultValue, udffi.DefaultValue,
                    udffi.GetValueType(), udffi.Description, udffi.HasValidValues, udffi.time);
                _new.Items.Add(item.Key, newField);
            }

            return _new;
        }
    }
}
