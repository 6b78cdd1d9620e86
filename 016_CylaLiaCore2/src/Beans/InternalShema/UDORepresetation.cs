/*
 * Builds and caches schema information for user-defined objects as UDOInfo values. Each value is
 * keyed by the company database name behind the token's connection and by the object code. Two
 * getters read the XML schema through the DI general service for the code. The auto-increment
 * getter instead assembles a schema XML itself from field-definition query rows, follows linked
 * tables recursively and serializes the result with XmlSerializer. All three getters create the
 * shared dictionary on first use and share its entries, and Clear empties it so that later calls
 * build afresh.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans.DataLayer.UDOXmlStructure;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.Core2.Beans.InternalShema
{
    internal class UDORepresetation
    {
        /// <summary>
        /// The one cache shared by every getter and by Clear, keyed first by company database name
        /// and then by object code.
        /// </summary>
        private static CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string, CylaLia.Core2.Beans.InternalSchema.UDOInfo> UDODictionary;

        /// <summary>
        /// Partitions the cache per company: two tokens connected to the same company database
        /// resolve to the same cache entries.
        /// </summary>
        private static string GetSchemaName(string Token)
        {
            string CompanyDB = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).CompanyDB;
            return CompanyDB;
        }

        internal static CylaLia.Core2.Beans.InternalSchema.UDOInfo GetUdoInfo(string Token, string udocode, CylaLia.Core2.Beans.UDOBean bean)
        {
            if (UDORepresetation.UDODictionary == null)
            {
                UDORepresetation.UDODictionary = new CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string, CylaLia.Core2.Beans.InternalSchema.UDOInfo>();
            }
            // The factory lambda opens the company service, then the general service for udocode,
            // then its general-data interface, and wraps the XML schema together with the bean in
            // a UDOInfo. The nested using blocks dispose the three objects in reverse order.
            CylaLia.Core2.Beans.InternalSchema.UDOInfo orAdd = UDORepresetation.UDODictionary.Get(UDORepresetation.GetSchemaName(Token), udocode, () =>
            {
                using (CylaLia.BaseLayer.DI.CompanyService companyService = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService())
                {
                    using (CylaLia.BaseLayer.DI.GeneralService generalService = companyService.GetGeneralService(udocode))
                    {
                        using (CylaLia.BaseLayer.DI.GeneralData dataInterface = (CylaLia.BaseLayer.DI.GeneralData)generalService.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralData))
                        {
                            return new CylaLia.Core2.Beans.InternalSchema.UDOInfo(Token, dataInterface.GetXMLSchema(), bean);
                        }
                    }
                }
            });
            return orAdd;
        }

        internal static CylaLia.Core2.Beans.InternalSchema.UDOInfo GetUdoInfoAutoIncrement(string Token, string udocode, CylaLia.Core2.Beans.UDOBean bean)
        {
            if (UDORepresetation.UDODictionary == null)
            {
                UDORepresetation.UDODictionary = new CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string, CylaLia.Core2.Beans.InternalSchema.UDOInfo>();
            }
            // The key uses udocode, but the schema is built from bean.TableName. The entry is
            // shared with both GetUdoInfo overloads, so whichever getter first fills a key decides
            // which UDOInfo later callers receive for that key.
            CylaLia.Core2.Beans.InternalSchema.UDOInfo orAdd = UDORepresetation.UDODictionary.Get(UDORepresetation.GetSchemaName(Token), udocode, () =>
            {
                string str = UDORepresetation.CreateUdoSchemaXml(Token, bean.TableName);
                return new CylaLia.Core2.Beans.InternalSchema.UDOInfo(Token, str, bean);
            });
            return orAdd;
        }

        internal static CylaLia.Core2.Beans.InternalSchema.UDOInfo GetUdoInfo(string Token, string udocode)
        {
            if (UDORepresetation.UDODictionary == null)
            {
                UDORepresetation.UDODictionary = new CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string, CylaLia.Core2.Beans.InternalSchema.UDOInfo>();
            }
            CylaLia.Core2.Beans.InternalSchema.UDOInfo orAdd = UDORepresetation.UDODictionary.Get(UDORepresetation.GetSchemaName(Token), udocode, () =>
            {
                using (CylaLia.BaseLayer.DI.CompanyService companyService = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService())
                {
                    using (CylaLia.BaseLayer.DI.GeneralService generalService = companyService.GetGeneralService(udocode))
                    {
                        using (CylaLia.BaseLayer.DI.GeneralData dataInterface = (CylaLia.BaseLayer.DI.GeneralData)generalService.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralData))
                        {
                            // Unlike the overload above, this builds the UDOInfo from the object
                            // code instead of a bean.
                            return new CylaLia.Core2.Beans.InternalSchema.UDOInfo(Token, dataInterface.GetXMLSchema(), udocode);
                        }
                    }
                }
            });
            return orAdd;
        }

        /// <summary>
        /// Maps a field type code read from a recordset to a schema type name: "A" and "M" give
        /// "string", "D" gives "date", "B" gives "long" and "N" gives "int". Any other code, null
        /// included, falls through to "string".
        /// </summary>
        internal static string BoFieldTypesToStringConverter(string type)
        {
            string str;
            switch (type)
            {
                case "A":
                case "M":
                    str = "string";
                    break;
                case "D":
                    str = "date";
                    break;
                case "B":
                    str = "long";
                    break;
                case "N":
                    str = "int";
                    break;
                default:
                    str = "string";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Gives the same mapping for the enum, except that a type other than date, float, memo,
        /// alpha or numeric yields an empty string instead of "string".
        /// </summary>
        internal static string BoFieldTypesToStringConverter(CylaLia.BaseLayer.DI.BoFieldTypes type)
        {
            string str;
            CylaLia.BaseLayer.DI.BoFieldTypes boFieldType = type;
            if (boFieldType == CylaLia.BaseLayer.DI.BoFieldTypes.db_Date)
            {
                str = "date";
            }
            else if (boFieldType == CylaLia.BaseLayer.DI.BoFieldTypes.db_Float)
            {
                str = "long";
            }
            else
            {
                if (boFieldType != CylaLia.BaseLayer.DI.BoFieldTypes.db_Memo && boFieldType != CylaLia.BaseLayer.DI.BoFieldTypes.db_Alpha)
                {
                    if (boFieldType == CylaLia.BaseLayer.DI.BoFieldTypes.db_Numeric)
                    {
                        str = "int";
                    }
                    else
                    {
                        str = "";
                    }
                }
                else
                {
                    str = "string";
                }
            }
            return str;
        }

        internal static string CreateUdoSchemaXml(string Token, string udoCode)
        {
            string str;
            // One query object serves every recursion level. It selects the listed
            // field-definition columns, filters on TableID, and is executed once for each table
            // visited.
            QueryManager queryManager = new QueryManager()
            {
                SimpleTableName = "CUFD"
            };
            queryManager.SetSimpleResultFields(new string[] { "TableID", "FieldID", "AliasID", "Descr", "TypeID", "EditType", "SizeID", "EditSize", "Dflt", "RTable", "RField" });
            queryManager.SetSimpleWhereFields(new string[] { "TableID" });
            // Declared and set to null before the lambda is assigned, so the lambda can call
            // itself through this variable when it reaches linked tables.
            UDORepresetation.ComplexDelegate complexDelegate = null;
            CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Schema schema = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Schema();
            schema.Element = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Element();
            schema.Element.Name = udoCode;
            complexDelegate = (string tableName) =>
            {
                CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.ComplexType complexType = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.ComplexType();
                complexType.All = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.All();
                complexType.All.Element = new List<CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Element>();
                // The table name is prefixed with "@" before it is bound to the TableID filter.
                // This recordset stays open while any nested call for a linked table runs its own
                // query.
                using (CylaLia.Core2.DI.Database.CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(Token, new object[] { string.Concat("@", tableName) }))
                {
                    while (!cTRecordset.EoF)
                    {
                        // Each row becomes one optional element. For example, AliasID "Qty" with
                        // TypeID "N" yields Name "U_Qty", Type "int" and MinOccurs "0".
                        CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Element element = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Element()
                        {
                            Name = string.Concat("U_", cTRecordset.Fields.Item("AliasID").Value),
                            Type = UDORepresetation.BoFieldTypesToStringConverter(cTRecordset.Fields.Item("TypeID").Value),
                            MinOccurs = "0"
                        };
                        dynamic value = cTRecordset.Fields.Item("RTable").Value.ToString();
                        // A non-empty RTable turns the field into a nested type: a sequence
                        // holding one element named after the linked table. That element's content
                        // comes from a recursive query on the linked table.
                        if (!string.IsNullOrEmpty(value))
                        {
                            element.ComplexType = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.ComplexType()
                            {
                                Sequence = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Sequence()
                                {
                                    Element = new CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Element()
                                    {
                                        Name = value
                                    }
                                }
                            };
                            element.ComplexType.Sequence.Element.ComplexType = complexDelegate(value);
                        }
                        complexType.All.Element.Add(element);
                        // Without advancing, EoF would never be reached; each pass adds exactly
                        // one element.
                        cTRecordset.MoveNext();
                    }
                    return complexType;
                }
            };
            // The root element is named after udoCode, and its content comes from the fields of
            // the table udoCode. The auto-increment getter passes bean.TableName here.
            schema.Element.ComplexType = complexDelegate(udoCode);
            StringBuilder stringBuilder = new StringBuilder();
            // Serializing through a StringWriter over the builder yields the XML text. The writer
            // is disposed before the builder is read.
            using (StringWriter stringWriter = new StringWriter(stringBuilder))
            {
                (new XmlSerializer(typeof(CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.Schema))).Serialize(stringWriter, schema);
            }
            str = stringBuilder.ToString();
            return str;
        }

        /// <summary>
        /// Makes every later getter call rebuild its UDOInfo, and creates the dictionary if no
        /// getter has run yet.
        /// </summary>
        internal static void Clear()
        {
            if (UDORepresetation.UDODictionary == null)
            {
                UDORepresetation.UDODictionary = new CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string, CylaLia.Core2.Beans.InternalSchema.UDOInfo>();
            }
            else
            {
                UDORepresetation.UDODictionary.Clear();
            }
        }

        /// <summary>
        /// Instances carry no state; every member that does work is static.
        /// </summary>
        public UDORepresetation()
        {
        }

        /// <summary>
        /// Builds the complex type listing the fields of one table, recursing into linked tables.
        /// </summary>
        private delegate CylaLia.Core2.Beans.DataLayer.UDOXmlStructure.ComplexType ComplexDelegate(string tableName);
    }
}
