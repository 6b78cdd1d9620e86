/*
 * Builds the checkpoint list for one checklist line of a checkpoint template by running a plant
 * maintenance query and copying each returned row into a CheckpointData object. The expand flag
 * goes to the query and also decides which aspect columns are read. Yes/no flags and coded values
 * are turned into enums through converters.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        internal static List<CheckpointsData.CheckpointData> GetCheckPointListFromCheckPointTemplate(string token, string code, int checklistLineNumber, bool expand)
        {
            var checkpointList = new List<CheckpointsData.CheckpointData>();
            // The using block disposes the recordset once the loop has copied every row, including
            // on the early empty return.
            using (var rs = new PlantMaintenanceBaseQueries().GetCheckPointsFromCheckPointTemplate(token, code, checklistLineNumber, expand)) 
            {
                var count = rs.RecordCount;
                // With no rows, the empty list is returned without reaching the sort.
                if (count == 0) return checkpointList;
                for (int i = 0; i < count; i++)
                {
                    var checkpoint = new CheckpointsData.CheckpointData();
                    checkpoint.CheckCode = rs.Fields.Item("Code").Value;
                    checkpoint.CheckScope = rs.Fields.Item("U_CheckScope").Value;
                    checkpoint.Type = CheckpointTypeConverter.Convert(rs.Fields.Item("U_Type").Value.ToString());
                    // Only the exact value "Y" gives Yes; an empty or any other value gives No.
                    checkpoint.RequiredEntry = rs.Fields.Item("U_RequiredEntry").Value == "Y" ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No;
                    checkpoint.MeterType = rs.Fields.Item("U_MeterType").Value;
                    // When expand is true, the aspect point, method and condition columns are read
                    // and the aspect and point type fields stay "". When expand is false, it is
                    // the other way round.
                    checkpoint.AspectPointId = expand ? rs.Fields.Item("U_AspectPointId").Value : "";
                    checkpoint.AspectPointDescription = expand ? rs.Fields.Item("AspectPointDescription").Value : "";
                    checkpoint.MethodCode = expand ? rs.Fields.Item("U_MethodCode").Value : "";
                    checkpoint.Condition = expand ? rs.Fields.Item("U_Condition").Value : "";
                    checkpoint.Aspect = expand ? "" : rs.Fields.Item("U_Aspect").Value;
                    checkpoint.AspectDescription = expand ? "" : rs.Fields.Item("U_AspectDescription").Value;
                    checkpoint.PointType = expand ? "" : rs.Fields.Item("U_PointType").Value;
                    checkpoint.PointTypeDescription = expand ? "" : rs.Fields.Item("U_PointTypeDescription").Value;
                    checkpoint.MICode = rs.Fields.Item("U_MICode").Value;
                    checkpoint.FollowUp = rs.Fields.Item("U_FollowUp").Value == "Y" ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No;
                    checkpoint.SourceFollowUp = FollowUpSourceConverter.Convert(rs.Fields.Item("U_SourceFollowUp").Value.ToString());
                    checkpoint.MemoFollowUp = rs.Fields.Item("U_MemoFollowUp").Value;
                    checkpoint.Remarks = rs.Fields.Item("U_Remarks").Value;
                    checkpoint.TemplateMO = rs.Fields.Item("U_TemplateMainOrder").Value;
                    checkpoint.MainOrderStatus = MaintenanceOrderStatusConverter.Convert(rs.Fields.Item("U_MainOrderStatus").Value.ToString());
                    checkpoint.MainOrderPriority = rs.Fields.Item("U_MainOrderPriority").Value;
                    checkpointList.Add(checkpoint);
                    // Without advancing, every pass would copy the same first row count times.
                    rs.MoveNext();
                }
            }
            // OrderBy is a stable sort, so checkpoints with equal Sequence values keep the order
            // the query returned them in.
            var sortedCheckpointList = checkpointList.OrderBy(x => x.Sequence).ToList();
            return sortedCheckpointList;
        }
    }
}
