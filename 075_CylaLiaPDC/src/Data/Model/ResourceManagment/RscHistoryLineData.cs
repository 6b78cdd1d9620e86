using System;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    /// <summary>
    /// A line of a resource's history (ResourceHistoryModel): the manufacturing order, its resource line, the
    /// operation and the item. It is filled from a row of the history query: each public property of the given
    /// type takes the row's column of the same name.
    /// </summary>
    public class RscHistoryLineData
    {
        public RscHistoryLineData(Type type, HistoryLineType lineType, dynamic row)
        {
            LineType = lineType;
            JObject columns = row as JObject;
            if (columns == null)
                return;
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                JToken value = columns[property.Name];
                if (property.CanWrite && value != null && value.Type != JTokenType.Null)
                    property.SetValue(this, value.ToObject(property.PropertyType));
            }
        }

        public HistoryLineType LineType { get; set; }

        public int DocEntry { get; set; }

        public int DocNum { get; set; }

        public int RscLine { get; set; }

        public string OprCode { get; set; }

        public string ItemCode { get; set; }
    }
}
