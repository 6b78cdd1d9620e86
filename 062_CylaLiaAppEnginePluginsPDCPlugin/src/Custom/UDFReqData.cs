/*
 * Requests user-defined fields for a table name together with an ObjectTypes value.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class UDFReqData
    {
        public ObjectTypes Type { get; set; }
        public string TableName { get; set; }
    }
}
