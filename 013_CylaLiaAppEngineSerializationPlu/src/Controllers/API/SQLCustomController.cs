/*
 * Runs SQL text taken from the request body against the company database and returns the rows as a
 * list of dynamic objects. ExecuteCustomQuery can append paging syntax chosen by database type and
 * binds named parameters. It then executes with the session token and passes the recordset's XML
 * to XmlToObject, which turns each row element into an ExpandoObject keyed by column name. Any
 * failure is rethrown as an AppEngineException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationMasterData;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Web.Http;
using System.Xml.Linq;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.API
{
    public class SQLCustomController : AppEngineSecureController
    {
        /// <summary>
        /// This is the request body. Limit switches paging on, Offset is used only together with
        /// Limit, and Parameters are bound by name.
        /// </summary>
        public class SqlCusomQuery
        {
            public string Query { get; set; }
            public int? Limit { get; set; }
            public int? Offset { get; set; }
            public Dictionary<string, object> Parameters { get; set; }
        }

        [HttpPost]
        public IHttpActionResult ExecuteCustomQuery([FromBody] SqlCusomQuery body)
        {
            try
            {
                QueryManager manager = new QueryManager();

                Nullable<int> limit = body.Limit;
                Nullable<int> offset = body.Offset;
                string query = body.Query;

                // Paging is added only when Limit is set; an Offset sent without a Limit is
                // ignored. Example: Limit 10 and no Offset on HANA append " LIMIT 10 OFFSET 0 ".
                if (limit != null)
                {
                    if (offset == null) offset = 0;

                    if (ConnectionHolder.DbType == DatabaseType.Hana)
                    {
                        query += $" LIMIT {limit} OFFSET {offset} ";
                    }
                    else
                    {
                        // Other database types get the OFFSET n ROWS FETCH NEXT m ROWS ONLY form.
                        // The query text must therefore end where that clause may follow, which
                        // many engines require to be after an ORDER BY.
                        query += $" OFFSET {offset} ROWS FETCH NEXT {limit} ROWS ONLY";
                    }
                }

                manager.CommandText = query;

                // A null or empty Parameters dictionary skips binding, so the query then runs with
                // no parameters.
                if (body.Parameters != null && body.Parameters.Any())
                {
                    body.Parameters.ToList().ForEach(keyValuePair => { manager.AddParameter(keyValuePair.Key, keyValuePair.Value); });
                }


                // The recordset is disposed when the block exits, after its XML has already been
                // read into objects.
                using (CTRecordset recordset = manager.Execute(Session.Token))
                {
                    var items = XmlToObject(recordset.GetAsXML());
                    return Ok(items);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a null body that fails when Limit is read, surfaces
                // with code SqlQueryException and the original exception's message.
                throw new AppEngineException("SqlQueryException", ex.Message);
            }
        }



        /// <summary>
        /// Each row element at any depth becomes one ExpandoObject. Its members are the row's
        /// direct child elements, named by local name and holding string values. Example:
        /// &lt;row&gt;&lt;ItemCode&gt;A1&lt;/ItemCode&gt;&lt;/row&gt; yields { ItemCode = "A1" }. A
        /// row with no children yields an empty object. Two children with the same name in one row
        /// make IDictionary.Add throw.
        /// </summary>
        internal static object XmlToObject(string xml)
        {
            XDocument sapXml = XDocument.Parse(xml);

            List<object> objects = new List<object>();



            sapXml.Descendants("row").ToList().ForEach((row) =>
            {
                IDictionary<string, object> expando = new ExpandoObject();


                row.Elements().ToList().ForEach((column) =>
                {
                    expando.Add(column.Name.LocalName, column.Value);
                });

                objects.Add(expando);
            });

            return objects;
        }


    }
}
