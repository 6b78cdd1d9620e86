/*
 * Turns one checkpoint into the list of checkpoints it stands for. Without expand, the checkpoint
 * is returned alone; with expand, it is replaced by one checkpoint per aspect point row read from
 * the database for its MICode, Aspect and PointType. Each new checkpoint copies the source's
 * check, follow-up and order fields. The result is sorted by Sequence.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    partial class MaintenanceOrderTools
    {
        /// <summary>
        /// The token is only passed through to the query that fetches the aspect points.
        /// </summary>
        internal static List<CheckpointsData.CheckpointData> GetCheckPointListFromCheckPointTemplate(string token, CheckpointsData.CheckpointData checkpointData, bool expand = false)
        {
            List<CheckpointsData.CheckpointData> checkpointsDataList = new List<CheckpointsData.CheckpointData>();
            if (!expand)
                checkpointsDataList.Add(checkpointData);
            else
            {
                // The using block disposes the recordset on every exit, including the early return
                // below.
                using (CTRecordset CheckPointsFromTmp = new PlantMaintenanceBaseQueries().GetAspectPointDataFromMI(token, checkpointData.MICode, checkpointData.Aspect, checkpointData.PointType))
                {
                    var owncloudindex = CheckPointsFromTmp.RecordCount;
                    // With no matching rows the result is an empty list, so the source checkpoint
                    // itself is dropped rather than kept.
                    if (owncloudindex == 0)
                        return checkpointsDataList;

                    // MoveNext at the end of each pass advances to the next row; without it every
                    // entry would repeat the first row's values.
                    for (int j = 0; j < owncloudindex; j++)
                    {
                        // Aspect and point type fields are blanked because each entry now stands
                        // for one aspect point, identified by AspectPointId.
                        CheckpointsData.CheckpointData checkpointData1 = new CheckpointsData.CheckpointData
                        {
                            CheckCode = checkpointData.CheckCode,
                            CheckScope = checkpointData.CheckScope,
                            Type = checkpointData.Type,
                            RequiredEntry = checkpointData.RequiredEntry,
                            MeterType = checkpointData.MeterType,
                            AspectPointId = (string)CheckPointsFromTmp.Fields.Item("U_AspectPointId").Value,
                            AspectPointDescription = (string)CheckPointsFromTmp.Fields.Item("AspectPointDescription").Value,
                            MethodCode = (string)CheckPointsFromTmp.Fields.Item("U_MethodCode").Value,
                            Condition = (string)CheckPointsFromTmp.Fields.Item("U_Condition").Value,
                            Aspect = "",
                            AspectDescription = "",
                            PointType = "",
                            PointTypeDescription = "",
                            MICode = checkpointData.MICode,
                            FollowUp = checkpointData.FollowUp,
                            SourceFollowUp = checkpointData.SourceFollowUp,
                            MemoFollowUp = checkpointData.MemoFollowUp,
                            TemplateMO = checkpointData.TemplateMO,
                            MainOrderStatus = checkpointData.MainOrderStatus,
                            MainOrderPriority = checkpointData.MainOrderPriority
                        };
                        checkpointsDataList.Add(checkpointData1);
                        CheckPointsFromTmp.MoveNext();
                    }
                }
            }
            // OrderBy is a stable sort, so entries with equal Sequence keep the order in which the
            // rows were read.
            return checkpointsDataList.OrderBy(x => x.Sequence).ToList();
        }
    }
}
