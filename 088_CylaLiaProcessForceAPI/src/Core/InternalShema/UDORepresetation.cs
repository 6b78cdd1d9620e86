/*
 * Builds and caches UDOInfo descriptions of user-defined objects, keyed first by the company
 * database name behind a connection token and then by the object code. One path asks the DI API
 * GeneralService for the object's XML schema. The other builds an equivalent schema from
 * user-field metadata in CUFD, recursing into linked tables, and serializes it with XmlSerializer.
 * Both paths share one static cache, so whichever runs first for a database and code pair decides
 * the stored info until Clear empties it.
 */
using CylaLia.BaseLayer.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
    internal class UDORepresetation
    {
        /// <summary>
        /// Lets the local lambda in CreateUdoSchemaXml call itself, since it is assigned to a
        /// variable declared beforehand.
        /// </summary>
        private delegate ComplexType ComplexDelegate(string tableName);

        /// <summary>
        /// Created lazily by each entry point when still null.
        /// </summary>
        private static ThreadSafeInitializatorDictionary<string, string, UDOInfo> UDODictionary;
        /// <summary>
        /// Tokens connected to the same CompanyDB share cache entries.
        /// </summary>
        private static string GetSchemaName(string Token) => CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).CompanyDB;

        internal static UDOInfo GetUdoInfo(string Token, String udocode, UDOBean bean)
        {
            if (UDODictionary == null) UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
            // The lambda supplies the UDOInfo for this database and code pair from the XML schema
            // reported by the GeneralService.
            return UDODictionary.Get(GetSchemaName(Token), udocode, () =>
            {
                CompanyService cs = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();

                GeneralService generalService = cs.GetGeneralService(udocode);
                GeneralData generalData = (GeneralData)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                try
                {
                    return new UDOInfo(Token, generalData.GetXMLSchema(), bean);
                }
                finally
                {
                    // Runs in finally so the COM objects are released even when UDOInfo
                    // construction throws.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(generalData,
                    generalService, cs);
                }
            });
        }

        /// <summary>
        /// Builds the schema from CUFD metadata of bean.TableName rather than asking the
        /// GeneralService, yet caches it under udocode.
        /// </summary>
        internal static UDOInfo GetUdoInfoAutoIncrement(string Token, string udocode, UDOBean bean)
        {
            if (UDODictionary == null) UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();

            return UDODictionary.Get(GetSchemaName(Token), udocode, () =>
            {
                string xmlSchema = UDORepresetation.CreateUdoSchemaXml(Token, bean.TableName);

                return new UDOInfo(Token, xmlSchema, bean);
            });
        }

        internal static void Clear()
        {
            // When the dictionary does not exist yet, creating it leaves an empty cache, which is
            // all Clear needs.
            if (UDODictionary == null) UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
            else
                UDODictionary.Clear();
        }

        /// <summary>
        /// Maps CUFD TypeID letters to schema type names; any unlisted code falls back to "string".
        /// </summary>
        internal static string BoFieldTypesToStringConverter(string type)
        {
            switch (type)
            {
                case "A": return "string";
                case "M": return "string";
                case "D": return "date";
                case "B": return "long";
                case "N": return "int";
                default: return "string";
            }
        }

        /// <summary>
        /// Unlike the letter overload, an unlisted enum value yields an empty string.
        /// </summary>
        internal static string BoFieldTypesToStringConverter(BoFieldTypes type)
        {
            switch (type)
            {
                case BoFieldTypes.db_Date: return "date";
                case BoFieldTypes.db_Alpha: return "string";
                case BoFieldTypes.db_Float: return "long";
                case BoFieldTypes.db_Memo: return "string";
                case BoFieldTypes.db_Numeric: return "int";
                default: return "";
            }
        }

        internal static string CreateUdoSchemaXml(string Token, string udoCode)
        {
            QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            // Reads CUFD rows for one table, selected by the TableID parameter passed at
            // execution.
            qm.SimpleTableName = "CUFD";
            qm.SetSimpleResultFields("TableID", "FieldID", "AliasID", "Descr", "TypeID", "EditType", "SizeID", "EditSize", "Dflt", "RTable", "RField");
            qm.SetSimpleWhereFields("TableID");
            ComplexDelegate fun = null;

            Schema sh = new Schema();
            sh.Element = new global::CylaLia.ProcessForce.API.Core.Temporary.UDOXmlStructure.Element();
            sh.Element.Name = udoCode;
            // For each field row, adds an optional element (MinOccurs "0") named "U_" plus
            // AliasID, so alias "Qty" becomes "U_Qty". A non-empty RTable nests a sequence element
            // named after the linked table, whose type comes from recursing on that table.
            fun = (table) =>
            {
                ComplexType ct = new ComplexType();
                ct.All = new All();
                ct.All.Element = new List<Element>();
                // The TableID parameter is the table name prefixed with '@', so "ABC" is queried
                // as "@ABC".
                using (CylaLia.Core.DI.Database.CTRecordset rs = qm.ExecuteSimpleParameters(Token, '@' + table))
                {
                    while (!rs.EoF)
                    {
                        Element el = new Element();
                        el.Name = "U_" + rs.Fields.Item("AliasID").Value;

                        el.Type = BoFieldTypesToStringConverter(rs.Fields.Item("TypeID").Value);
                        el.MinOccurs = "0";

                        // An empty RTable means the field links to no table and gets no nested
                        // type.
                        dynamic rtable = rs.Fields.Item("RTable").Value.ToString();
                        if (!String.IsNullOrEmpty(rtable))
                        {
                            el.ComplexType = new CylaLia.ProcessForce.API.Core.Temporary.UDOXmlStructure.ComplexType();
                            el.ComplexType.Sequence = new CylaLia.ProcessForce.API.Core.Temporary.UDOXmlStructure.Sequence();
                            el.ComplexType.Sequence.Element = new CylaLia.ProcessForce.API.Core.Temporary.UDOXmlStructure.Element();
                            el.ComplexType.Sequence.Element.Name = rtable;
                            el.ComplexType.Sequence.Element.ComplexType = fun(rtable);
                        }
                        ct.All.Element.Add(el);
                        rs.MoveNext();
                    }
                    return ct;
                }
            };

            // The root element's type is built from the code passed in, which
            // GetUdoInfoAutoIncrement supplies as bean.TableName.
            sh.Element.ComplexType = fun(udoCode);

            StringBuilder sb = new StringBuilder();
            // The serialized schema is collected in the StringBuilder and returned as the XML
            // text.
            using (System.IO.StringWriter sw = new System.IO.StringWriter(sb))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Schema));
                serializer.Serialize(sw, sh);
            }
            string xmlShema = sb.ToString();

            return xmlShema;
        }
    }
}
