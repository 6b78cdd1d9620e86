/*
 * Reads the checkpoints of a maintenance task template from a query recordset and maps each row
 * into a CheckpointData object. The expand flag is passed both to the query and to the mapping, so
 * the two must agree on which columns the recordset carries. The recordset is disposed in a
 * finally block whether mapping succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Returns an empty list when the template has no checkpoint rows. A non-empty result is
        /// passed through OrderBy on Sequence before it is returned.
        /// </summary>
        internal static List<CheckpointsData.CheckpointData> GetCheckPointListFromTaskTemplate(string token, string taskCode, bool expand = false)
        {
            List<CheckpointsData.CheckpointData> resultList = new List<CheckpointsData.CheckpointData>();
            // The query runs before the try block, so if it throws there is no recordset to
            // dispose.
            var CheckPointsRecordSet = new Queries.PlantMaintenance.PlantMaintenanceBaseQueries().GetCheckPointsFromTask(token, taskCode, expand);
            try
            {
                // RecordCount is read once and bounds the loop, which steps through the rows by
                // position.
                int count = CheckPointsRecordSet.RecordCount;
                if (count > 0)
                {
                    for (int idx = 0; idx < count; idx++)
                    {

                        // Flag columns become Yes only for exactly "Y"; any other value, including
                        // an empty one, becomes No. With expand set, the aspect point, method and
                        // condition fields are read and the aspect and point type fields are left
                        // empty; without it the reverse applies.
                        var checkpoint = new CheckpointsData.CheckpointData
                        {
                            CheckCode = CheckPointsRecordSet.Fields.Item("U_CheckCode").Value,
                            CheckScope = CheckPointsRecordSet.Fields.Item("U_CheckScope").Value,
                            Type = CheckpointTypeConverter.Convert(CheckPointsRecordSet.Fields.Item("U_Type").Value.ToString()),
                            RequiredEntry = CheckPointsRecordSet.Fields.Item("U_RequiredEntry").Value == "Y" ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No,
                            Done = CheckPointsRecordSet.Fields.Item("U_Done").Value == "Y" ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No,
                            MeterType = CheckPointsRecordSet.Fields.Item("U_MeterType").Value,
                            AspectPointId = expand ? CheckPointsRecordSet.Fields.Item("U_AspectPointId").Value : "",
                            AspectPointDescription = expand ? CheckPointsRecordSet.Fields.Item("AspectPointDescription").Value : "",
                            MethodCode = expand ? CheckPointsRecordSet.Fields.Item("U_MethodCode").Value : "",
                            Condition = expand ? CheckPointsRecordSet.Fields.Item("U_Condition").Value : "",
                            Aspect = expand ? "" : CheckPointsRecordSet.Fields.Item("U_Aspect").Value,
                            AspectDescription = expand ? "" : CheckPointsRecordSet.Fields.Item("U_AspectDescription").Value,
                            PointType = expand ? "" : CheckPointsRecordSet.Fields.Item("U_PointType").Value,
                            PointTypeDescription = expand ? "" : CheckPointsRecordSet.Fields.Item("U_PointTypeDescription").Value,
                            MICode = CheckPointsRecordSet.Fields.Item("U_MICode").Value,
                            FollowUp = CheckPointsRecordSet.Fields.Item("U_FollowUp").Value == "Y" ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No,
                            SourceFollowUp = FollowUpSourceConverter.Convert(CheckPointsRecordSet.Fields.Item("U_SourceFollowUp").Value.ToString()),
                            MemoFollowUp = CheckPointsRecordSet.Fields.Item("U_MemoFollowUp").Value,
                            Remarks = CheckPointsRecordSet.Fields.Item("U_Remarks").Value,
                            TemplateMO = CheckPointsRecordSet.Fields.Item("U_TemplateMainOrder").Value,
                            MainOrderStatus = MaintenanceOrderStatusConverter.Convert(CheckPointsRecordSet.Fields.Item("U_MainOrderStatus").Value.ToString()),
                            MainOrderPriority = CheckPointsRecordSet.Fields.Item("U_MainOrderPriority").Value

                        };
                        resultList.Add(checkpoint);
                        // Moves to the next row; without this call every pass of the loop would
                        // read the first row again.
                        CheckPointsRecordSet.MoveNext();
                    }
                    return resultList.OrderBy(x => x.Sequence).ToList();
                }
                // No rows gives an empty list rather than null.
                return resultList;
            }
            finally
            {
                // Also runs on both return paths, so the recordset is released however the method
                // exits.
                if (CheckPointsRecordSet != null)
                {
                    ((IDisposable)CheckPointsRecordSet).Dispose();
                }
            }
        }
    }

}
