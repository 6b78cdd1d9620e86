/*
 * Loads checkpoint reference rows from the database for plant maintenance documents. Each of the
 * four nested loaders takes a token and one or many codes. It drops null, empty and repeated
 * codes, puts the rest into its own query from CheckpointsDataQueries, runs that query through
 * QueryManager and adds one CheckpointData per result row to its public list. A loader fills only
 * the CheckpointData fields its query returns, and every other field keeps the default from the
 * CheckpointData constructor. All the work happens in the constructor, so the list is complete,
 * and possibly empty, once construction returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Holds no state of its own; it only groups the four loaders and the shared row type.
    /// </summary>
    class CheckpointsData
    {
        public class MetersData
        {
            /// <summary>
            /// Filled only by the constructor. It stays empty when no codes survive filtering or
            /// when the query returns no rows.
            /// </summary>
            public List<CheckpointData> Meters;

            /// <summary>
            /// A null list throws ArgumentNullException from the Where call in
            /// GetEffectiveMetersData; it is not treated as empty.
            /// </summary>
            public MetersData(string token, List<string> meterTypes)
            {
                Meters = new List<CheckpointData>();
                GetEffectiveMetersData(token, meterTypes);
            }

            /// <summary>
            /// Wraps the single code in a list, so a null or empty meterType runs no query and
            /// leaves Meters empty.
            /// </summary>
            public MetersData(string token, string meterType)
            {
                Meters = new List<CheckpointData>();
                GetEffectiveMetersData(token, new List<string> { meterType });
            }

            private void GetEffectiveMetersData(string token, List<string> meterTypes)
            {
                // Distinct uses default ordinal string equality, so "M1" and "m1" both stay. For
                // example, ["M1", "", null, "M1"] becomes ["M1"].
                var metersDataToRetieve = meterTypes.Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
                // Returning here means the query is never formatted with an empty value list.
                if (metersDataToRetieve.Count == 0)
                    return;

                QueryManager queryManager = new QueryManager();
                // Each code has its single quotes doubled, and the codes are then joined with ',N'
                // separators. For example, ["A", "B'C"] becomes A',N'B''C, which string.Format
                // puts in the template's placeholder.
                queryManager.CommandText = string.Format(CheckpointsDataQueries.GetEffectiveMetersData, string.Join("',N'", metersDataToRetieve.Select(m => m.Replace("'", "''"))));

                using (var rs = queryManager.Execute(token))
                {
                    // Leaves Meters as the empty list set by the constructor.
                    if (rs.RecordCount == 0)
                        return;
                    // The loop is bounded by RecordCount and moves with MoveNext at the end of
                    // each pass. Without MoveNext, every pass would read the first row again.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Sets only the meter fields. U_EntryType goes through EntryTypeConverter,
                        // and the other values are assigned from the fields as they are.
                        var checkpointGoalData = new CheckpointData
                        {
                            MeterType = rs.Fields.Item("U_EMType").Value,
                            MICode = rs.Fields.Item( "MICode" ).Value,
                            EntryType = EntryTypeConverter.Convert( rs.Fields.Item( "U_EntryType" ).Value ),
                            MeterUnit = rs.Fields.Item( "U_MeterUnit" ).Value,
                            PhysicalMICode = rs.Fields.Item( "U_PhysicalMICode" ).Value,
                        };
                        Meters.Add(checkpointGoalData);
                        rs.MoveNext();

                    }
                }
            }
        }

        public class AspectPointsData
        {
            /// <summary>
            /// Empty unless the query returned rows for at least one non-empty code.
            /// </summary>
            public List<CheckpointData> AspectPoints;

            /// <summary>
            /// A null list throws from the Where call; a list holding only null or empty codes
            /// gives an empty AspectPoints.
            /// </summary>
            public AspectPointsData(string token, List<string> aspectPointList)
            {
                AspectPoints = new List<CheckpointData>();
                GetAspectPointsData(token, aspectPointList);
            }

            public AspectPointsData(string token, string aspectPoint)
            {
                AspectPoints = new List<CheckpointData>();
                GetAspectPointsData(token, new List<string> { aspectPoint });
            }

            private void GetAspectPointsData(string token, List<string> aspectPointList)
            {
                // Uses the same filtering as the meter loader: drop null and empty codes, then
                // drop exact duplicates.
                var aspectPointsToRetrieve = aspectPointList.Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
                if (aspectPointsToRetrieve.Count == 0)
                    return;

                QueryManager queryManager = new QueryManager();
                // Uses the same quoting and joining as the meter loader, but with the aspect point
                // query template.
                queryManager.CommandText = string.Format(CheckpointsDataQueries.GetAspectPointsData, string.Join("',N'", aspectPointsToRetrieve.Select(m => m.Replace("'", "''"))));

                using (var rs = queryManager.Execute(token))
                {
                    if (rs.RecordCount == 0)
                        return;
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // The row's U_AspectPointId goes into AspectPointType, not AspectPointId,
                        // which keeps its empty default. The row's Code column fills MICode.
                        var checkpointGoalData = new CheckpointData
                        {
                            AspectPointType = rs.Fields.Item("U_AspectPointId").Value,
                            MICode = rs.Fields.Item("Code").Value,
                            UnitOfMeasure = rs.Fields.Item("U_UoM").Value,
                        };
                        AspectPoints.Add(checkpointGoalData);
                        rs.MoveNext();

                    }
                }
            }
        }

        public class AspectsData
        {
            /// <summary>
            /// Empty unless the query returned rows for at least one non-empty code.
            /// </summary>
            public List<CheckpointData> Aspects;

            /// <summary>
            /// A null list throws from the Where call; a list holding only null or empty codes
            /// gives an empty Aspects.
            /// </summary>
            public AspectsData(string token, List<string> aspectList)
            {
                Aspects = new List<CheckpointData>();
                GetAspectsData(token, aspectList);
            }

            public AspectsData(string token, string aspect)
            {
                Aspects = new List<CheckpointData>();
                GetAspectsData(token, new List<string> { aspect });
            }

            private void GetAspectsData(string token, List<string> aspectList)
            {
                // Null, empty and exactly repeated aspect codes are removed before querying.
                var aspectsToRetieve = aspectList.Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
                if (aspectsToRetieve.Count == 0)
                    return;

                QueryManager queryManager = new QueryManager();
                queryManager.CommandText = string.Format(CheckpointsDataQueries.GetAspectsData, string.Join("',N'", aspectsToRetieve.Select(m => m.Replace("'", "''"))));

                using (var rs = queryManager.Execute(token))
                {
                    if (rs.RecordCount == 0)
                        return;
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Aspect has an internal setter, so this initializer works here but not
                        // outside the assembly. AspectDescription is not read and stays empty.
                        var checkpointGoalData = new CheckpointData
                        {
                            Aspect = rs.Fields.Item("U_Aspect").Value,
                            MICode = rs.Fields.Item("Code").Value,
                            UnitOfMeasure = rs.Fields.Item("U_UoM").Value,
                        };
                        Aspects.Add(checkpointGoalData);
                        rs.MoveNext();

                    }
                }
            }
        }

        public class CheckPointTemplatesData
        {
            /// <summary>
            /// Empty unless the query returned rows for at least one non-empty template code.
            /// </summary>
            public List<CheckpointData> CheckPointTemplates;

            public CheckPointTemplatesData(string token, List<string> checkPointTemplateList)
            {
                CheckPointTemplates = new List<CheckpointData>();
                GetCheckPointTemplatesData(token, checkPointTemplateList);
            }

            public CheckPointTemplatesData(string token, string checkPointTemplate)
            {
                CheckPointTemplates = new List<CheckpointData>();
                GetCheckPointTemplatesData(token, new List<string> { checkPointTemplate });
            }

            private void GetCheckPointTemplatesData(string token, List<string> checkPointTemplateList)
            {
                // Null, empty and exactly repeated template codes are removed before querying.
                var checkPointsToRetieve = checkPointTemplateList.Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
                if (checkPointsToRetieve.Count == 0)
                    return;

                QueryManager queryManager = new QueryManager();
                queryManager.CommandText = string.Format(CheckpointsDataQueries.CheckPointTemplatesData, string.Join("',N'", checkPointsToRetieve.Select(m => m.Replace("'", "''"))));

                using (var rs = queryManager.Execute(token))
                {
                    if (rs.RecordCount == 0)
                        return;
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Fills only the template code and unit of measure. MICode stays empty,
                        // unlike in the other loaders.
                        var checkpointGoalData = new CheckpointData
                        {
                            CheckpointTemplateCode = rs.Fields.Item("Code").Value,
                            UnitOfMeasure = rs.Fields.Item("U_UoM").Value
                        };
                        CheckPointTemplates.Add(checkpointGoalData);
                        rs.MoveNext();

                    }
                }
            }
        }

        /// <summary>
        /// Shared row type for all four loaders; each loader sets a different subset of its
        /// properties.
        /// </summary>
        internal class CheckpointData
        {
            public int Sequence { get; set; }
            public int TaskLineNum { get; set; }
            public string CheckCode { get; set; }
            public string CheckScope { get; set; }
            public CheckpointType Type { get; set; }
            public CylaLia.ProcessForce.API.Enumerators.YesNoType RequiredEntry { get; set; }
            public CylaLia.ProcessForce.API.Enumerators.YesNoType Done { get; set; }
            public string MeterType { get; set; }

            public string AspectPointId { get; set; }
            public string AspectPointDescription { get; set; }
            public double EMReading { get; set; }
            public double InspectionValue { get; set; }
            public string Findings { get; set; }
            public CylaLia.ProcessForce.API.Enumerators.YesNoType FollowUp { get; set; }
            public string MemoFollowUp { get; set; }
            public FollowUpSource SourceFollowUp { get; set; }
            public string Remarks { get; set; }
            public string TemplateMO { get; set; }
            public MaintenanceOrderStatus MainOrderStatus { get; set; }
            public string MainOrderPriority { get; set; }
            /// <summary>
            /// These four properties have internal setters, so code outside the assembly can read
            /// them but not change them.
            /// </summary>
            public string Aspect { get; internal set; }
            public string AspectDescription { get; internal set; }
            public string PointType { get; internal set; }
            public string PointTypeDescription { get; internal set; }
            public string AspectPointType { get; set; }
            public string CheckpointTemplateCode { get; set; }
            public string MICode { get; set; }
            public EntryType EntryType { get; set; }
            public string MeterUnit { get; set; }
            public string PhysicalMICode { get; set; }

            public string UnitOfMeasure { get; set; }

            public string MethodCode { get; set; }

            public string Condition { get; set; }
            /// <summary>
            /// Gives every string property "" instead of null, every number 0, and fixed enum
            /// defaults: ChecklistItem, No for each YesNoType, Header, WorkRequest and NotSet.
            /// Loaders can then skip any field their query does not return.
            /// </summary>
            public CheckpointData()
            {
                Sequence = 0;
                TaskLineNum = 0;
                CheckCode = "";
                CheckScope = "";
                Type = CheckpointType.ChecklistItem;
                RequiredEntry = CylaLia.ProcessForce.API.Enumerators.YesNoType.No;
                Done = CylaLia.ProcessForce.API.Enumerators.YesNoType.No;
                MeterType = "";
                AspectPointId = "";
                AspectPointDescription = "";
                EMReading = 0;
                InspectionValue = 0;
                Findings = "";
                FollowUp = CylaLia.ProcessForce.API.Enumerators.YesNoType.No;
                MemoFollowUp = "";
                SourceFollowUp = FollowUpSource.Header;
                Remarks = "";
                TemplateMO = "";
                MainOrderStatus = MaintenanceOrderStatus.WorkRequest;
                MainOrderPriority = "";
                Aspect = "";
                AspectDescription = "";
                PointType = "";
                PointTypeDescription = "";
                AspectPointType = "";
                CheckpointTemplateCode = "";
                MICode = "";
                EntryType = EntryType.NotSet;
                MeterUnit = "";
                PhysicalMICode = "";
                UnitOfMeasure = "";
                MethodCode = "";
                Condition = "";
            }
        }
    }
}
