/*
 * Describes two user-defined fields for the @CT_PF_OBOM table: a one-character status field whose
 * allowed values come from PFTools.GetBTMStatusDBValue for five BTMStatus states, and a memo field
 * for the latest status message. getCustomFields builds a fresh list on each call, so callers can
 * change it without touching shared state. The public name properties add the U_ prefix to the
 * registered names, giving the prefixed form of each field name.
 */
using CylaLia.AppEngine.BulkChangePlugin.Enumerators;
using CylaLia.AppEngine.BulkChangePlugin.Tools;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.DBInstall
{
    public class CustomUDOFields
    {
        private static readonly string _MORUpdateStatusFieldName = "MORUpdateStatus";

        public static string MORUpdateStatusFieldName => "U_" + _MORUpdateStatusFieldName;

        private static readonly string _MORUpdateLastStatusMsg = "MORUpdateLastStatusMsg";

        public static string MORUpdateLastStatusMsg => "U_" + _MORUpdateLastStatusMsg;

        public static List<ICustomField> getCustomFields()
        {
            List<ICustomField> customFields = new List<ICustomField>();

            TableCustomField MORStatus = new TableCustomField();
            MORStatus.SetTableName("@CT_PF_OBOM");
            MORStatus.SetName(_MORUpdateStatusFieldName);
            MORStatus.SetDescription("MOR Update Status");
            MORStatus.SetType(BoFieldTypes.db_Alpha);
            // The field holds one character, so each value returned by GetBTMStatusDBValue,
            // including the default, has to fit that size.
            MORStatus.SetEditSize(1);
            MORStatus.DefaultValue = PFTools.GetBTMStatusDBValue(BTMStatus.None);

            // The None value gets an empty description, so a record with no update in progress
            // carries a blank label.
            MORStatus.ValidValuesMD.Add(PFTools.GetBTMStatusDBValue(BTMStatus.None), "");
            MORStatus.ValidValuesMD.Add(PFTools.GetBTMStatusDBValue(BTMStatus.StartUpdate), "Start Update");
            MORStatus.ValidValuesMD.Add(PFTools.GetBTMStatusDBValue(BTMStatus.Processing), "Processing");
            MORStatus.ValidValuesMD.Add(PFTools.GetBTMStatusDBValue(BTMStatus.Success), "Success");
            MORStatus.ValidValuesMD.Add(PFTools.GetBTMStatusDBValue(BTMStatus.Failure), "Failure");
            customFields.Add(MORStatus);


            TableCustomField MORLastStatusMsg = new TableCustomField();
            MORLastStatusMsg.SetTableName("@CT_PF_OBOM");
            MORLastStatusMsg.SetName(_MORUpdateLastStatusMsg);
            MORLastStatusMsg.SetDescription("MOR Update Last Status");
            MORLastStatusMsg.SetType(BoFieldTypes.db_Memo);

            customFields.Add(MORLastStatusMsg);

            return customFields;
        }
    }
}
