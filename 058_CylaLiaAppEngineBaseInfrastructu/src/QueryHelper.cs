/*
 * Runs query text through a QueryManager with the caller's token and reads the recordset back as
 * XML. Each row element becomes an ExpandoObject keyed by its child element names, and the rows
 * are returned as a List<object>.
 */
using CylaLia.Core2.DI.Database;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure
{
    public class QueryHelper
{
	public static object ExecuteQuery(string token, string query)
	{
		QueryManager queryManager = new QueryManager();
		queryManager.CommandText = query;
		object obj = null;
		using (CTRecordset ctRecordset = queryManager.Execute(token))
			obj = QueryHelper.XmlToObject(ctRecordset.GetAsXML());
		return obj;
	}

	public static object XmlToObject(string xml)
	{
		XDocument xdoc = XDocument.Parse(xml);
		List<object> objects = new List<object>();
		xdoc.Descendants("row").ToList<XElement>().ForEach(row =>
		{
			IDictionary<string, object> result = new ExpandoObject();
			// Values stay strings, and a column name repeated within one row makes the Add throw.
			row.Elements().ToList<XElement>().ForEach(column => result.Add(column.Name.LocalName, column.Value));
			objects.Add(result);
		});
		return objects;
	}
}
}
