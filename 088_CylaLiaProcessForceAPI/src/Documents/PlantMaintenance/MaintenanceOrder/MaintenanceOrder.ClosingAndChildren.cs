/*
 * Exposes a maintenance order's closing fields, dimension fields and DS_ fields as typed
 * properties that read and write the FieldDictionary entry with the same key, and exposes each
 * child table through the current row of its Childs entry. DB_DocEntry finds the order's entry key
 * either from DocEntry or by querying the header table with DocNum and Series. The merge functions
 * compare a given checklist row with the row currently selected in Checklists or RouteChecklists,
 * so their results depend on where that child collection is positioned. DelegateCache declares
 * delegate fields and row tests and selectors for the child types. The matcher classes and
 * ChecklistFilter carry state in public fields that must be set before their methods are called.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderTools;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        #region Auto-Generated Properties
        /// <summary>
        /// Each string property below casts the stored object with a plain cast, so a null Value
        /// comes back as null and a non-string Value throws InvalidCastException.
        /// </summary>
        public string U_ClosingProblemCode
        {
            get { return (string)this.FieldDictionary["U_ClosingProblemCode"].Value; }
            set { this.FieldDictionary["U_ClosingProblemCode"].Value = value; }
        }

        public string U_FailureCode
        {
            get { return (string)this.FieldDictionary["U_FailureCode"].Value; }
            set { this.FieldDictionary["U_FailureCode"].Value = value; }
        }

        public string U_CauseCode
        {
            get { return (string)this.FieldDictionary["U_CauseCode"].Value; }
            set { this.FieldDictionary["U_CauseCode"].Value = value; }
        }

        public string U_ActionCode
        {
            get { return (string)this.FieldDictionary["U_ActionCode"].Value; }
            set { this.FieldDictionary["U_ActionCode"].Value = value; }
        }

        public string U_ClosingRemarks
        {
            get { return (string)this.FieldDictionary["U_ClosingRemarks"].Value; }
            set { this.FieldDictionary["U_ClosingRemarks"].Value = value; }
        }

        /// <summary>
        /// The getter unboxes the stored object, so a null Value throws NullReferenceException and
        /// a Value that is not a boxed DateTime throws InvalidCastException; U_CloseTime below
        /// behaves the same way.
        /// </summary>
        public DateTime U_CloseDate
        {
            get { return (DateTime)this.FieldDictionary["U_CloseDate"].Value; }
            set { this.FieldDictionary["U_CloseDate"].Value = value; }
        }

        /// <summary>
        /// Stored and cast exactly like U_CloseDate; only the TimeType attribute sets it apart.
        /// </summary>
        [TimeType()]
        public DateTime U_CloseTime
        {
            get { return (DateTime)this.FieldDictionary["U_CloseTime"].Value; }
            set { this.FieldDictionary["U_CloseTime"].Value = value; }
        }

        public string U_FinancialProject
        {
            get { return (string)this.FieldDictionary["U_FinancialProject"].Value; }
            set { this.FieldDictionary["U_FinancialProject"].Value = value; }
        }

        public string U_Dimension1
        {
            get { return (string)this.FieldDictionary["U_Dimension1"].Value; }
            set { this.FieldDictionary["U_Dimension1"].Value = value; }
        }

        public string U_Dimension2
        {
            get { return (string)this.FieldDictionary["U_Dimension2"].Value; }
            set { this.FieldDictionary["U_Dimension2"].Value = value; }
        }

        public string U_Dimension3
        {
            get { return (string)this.FieldDictionary["U_Dimension3"].Value; }
            set { this.FieldDictionary["U_Dimension3"].Value = value; }
        }

        public string U_Dimension4
        {
            get { return (string)this.FieldDictionary["U_Dimension4"].Value; }
            set { this.FieldDictionary["U_Dimension4"].Value = value; }
        }

        public string U_Dimension5
        {
            get { return (string)this.FieldDictionary["U_Dimension5"].Value; }
            set { this.FieldDictionary["U_Dimension5"].Value = value; }
        }

        /// <summary>
        /// The DS_ properties use the same FieldDictionary as the U_ properties and follow the same
        /// cast rules.
        /// </summary>
        public string DS_SourceMaintenanceDocSeries
        {
            get { return (string)this.FieldDictionary["DS_SourceMaintenanceDocSeries"].Value; }
            set { this.FieldDictionary["DS_SourceMaintenanceDocSeries"].Value = value; }
        }

        public string DS_SourceMaintenanceDocNum
        {
            get { return (string)this.FieldDictionary["DS_SourceMaintenanceDocNum"].Value; }
            set { this.FieldDictionary["DS_SourceMaintenanceDocNum"].Value = value; }
        }

        public string DS_SourceManufacturingDocSeries
        {
            get { return (string)this.FieldDictionary["DS_SourceManufacturingDocSeries"].Value; }
            set { this.FieldDictionary["DS_SourceManufacturingDocSeries"].Value = value; }
        }

        public string DS_SourceManufacturingDocNum
        {
            get { return (string)this.FieldDictionary["DS_SourceManufacturingDocNum"].Value; }
            set { this.FieldDictionary["DS_SourceManufacturingDocNum"].Value = value; }
        }

        public string DS_ParentMiCode
        {
            get { return (string)this.FieldDictionary["DS_ParentMiCode"].Value; }
            set { this.FieldDictionary["DS_ParentMiCode"].Value = value; }
        }

        public string DS_ParentMiName
        {
            get { return (string)this.FieldDictionary["DS_ParentMiName"].Value; }
            set { this.FieldDictionary["DS_ParentMiName"].Value = value; }
        }

        public string DS_DurationString
        {
            get { return (string)this.FieldDictionary["DS_DurationString"].Value; }
            set { this.FieldDictionary["DS_DurationString"].Value = value; }
        }

        public string DS_HoursPerDayString
        {
            get { return (string)this.FieldDictionary["DS_HoursPerDayString"].Value; }
            set { this.FieldDictionary["DS_HoursPerDayString"].Value = value; }
        }

        public string DS_PMScheduleLineCode
        {
            get { return (string)this.FieldDictionary["DS_PMScheduleLineCode"].Value; }
            set { this.FieldDictionary["DS_PMScheduleLineCode"].Value = value; }
        }

        public int DB_DocEntry
        {
            get
            {
                // DocEntry is checked before DocNum, so a saved order never costs a query, even if
                // its DocNum is also set.
                if (DocEntry > 0)
                    return DocEntry;
                else if (DocNum > 0)
                    return QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMTR", "DocEntry", new string[] { "DocNum", "Series" }, new object[] { DocNum, Series });
                else
                    return 0;
            }
        }
        #endregion

        #region Child Type Properties
        /// <summary>
        /// Each child property looks up its Childs entry by table name and returns that entry's
        /// current row cast with as, so the result is null if the row does not implement the
        /// expected interface. The setter casts to ChildBeans the same way, so assigning an object
        /// that is not a ChildBeans stores null as the current child.
        /// </summary>
        public ITask Tasks
        {
            get { return this.Childs["CT_PF_MTR1"].CurrentChild as ITask; }
            set { this.Childs["CT_PF_MTR1"].CurrentChild = value as ChildBeans; }
        }

        public IChecklist Checklists
        {
            get { return this.Childs["CT_PF_MTR2"].CurrentChild as IChecklist; }
            set { this.Childs["CT_PF_MTR2"].CurrentChild = value as ChildBeans; }
        }

        public IMaterial Materials
        {
            get { return this.Childs["CT_PF_MTR3"].CurrentChild as IMaterial; }
            set { this.Childs["CT_PF_MTR3"].CurrentChild = value as ChildBeans; }
        }

        public ITool Tools
        {
            get { return this.Childs["CT_PF_MTR4"].CurrentChild as ITool; }
            set { this.Childs["CT_PF_MTR4"].CurrentChild = value as ChildBeans; }
        }

        public IAttachment Attachments
        {
            get { return this.Childs["CT_PF_MTR5"].CurrentChild as IAttachment; }
            set { this.Childs["CT_PF_MTR5"].CurrentChild = value as ChildBeans; }
        }

        public IActivity Activities
        {
            get { return this.Childs["CT_PF_MTR6"].CurrentChild as IActivity; }
            set { this.Childs["CT_PF_MTR6"].CurrentChild = value as ChildBeans; }
        }

        public IDocument Documents
        {
            get { return this.Childs["CT_PF_MTR7"].CurrentChild as IDocument; }
            set { this.Childs["CT_PF_MTR7"].CurrentChild = value as ChildBeans; }
        }

        public IRouteMaintenanceOrder RouteMaintenanceOrders
        {
            get { return this.Childs["CT_PF_MTR8"].CurrentChild as IRouteMaintenanceOrder; }
            set { this.Childs["CT_PF_MTR8"].CurrentChild = value as ChildBeans; }
        }

        public IRouteTask RouteTasks
        {
            get { return this.Childs["CT_PF_MTR9"].CurrentChild as IRouteTask; }
            set { this.Childs["CT_PF_MTR9"].CurrentChild = value as ChildBeans; }
        }

        /// <summary>
        /// From this entry on, the keys have no underscore between PF and MTR; writing CT_PF_MTR10
        /// would ask Childs for a different key.
        /// </summary>
        public IRouteChecklist RouteChecklists
        {
            get { return this.Childs["CT_PFMTR10"].CurrentChild as IRouteChecklist; }
            set { this.Childs["CT_PFMTR10"].CurrentChild = value as ChildBeans; }
        }

        public IRouteMaterial RouteMaterials
        {
            get { return this.Childs["CT_PFMTR11"].CurrentChild as IRouteMaterial; }
            set { this.Childs["CT_PFMTR11"].CurrentChild = value as ChildBeans; }
        }

        public IRouteTool RouteTools
        {
            get { return this.Childs["CT_PFMTR12"].CurrentChild as IRouteTool; }
            set { this.Childs["CT_PFMTR12"].CurrentChild = value as ChildBeans; }
        }
        #endregion

        #region Merge Functions

        /// <summary>
        /// Reads Checklists on every call, so the caller must position Checklists on the reference
        /// row first. Moving the current row while a sequence is being filtered with this method
        /// changes the answer for the rows that follow.
        /// </summary>
        private bool ChecklistInSameTask(IChecklist x)
        {
            return x.U_TaskLineNum == Checklists.U_TaskLineNum;
        }

        /// <summary>
        /// Performs the same comparison as ChecklistInSameTask and depends on the current
        /// Checklists row in the same way.
        /// </summary>
        private bool ChecklistInSameTaskAgain(IChecklist x)
        {
            return x.U_TaskLineNum == Checklists.U_TaskLineNum;
        }

        /// <summary>
        /// Also identical to ChecklistInSameTask: only the task line numbers are compared, and no
        /// other checklist field is looked at.
        /// </summary>
        private bool ChecklistInSameTaskOnce(IChecklist x)
        {
            return x.U_TaskLineNum == Checklists.U_TaskLineNum;
        }

        /// <summary>
        /// Compares route task line numbers against the row currently selected in RouteChecklists,
        /// so that collection must be positioned on the reference row before this runs.
        /// </summary>
        private bool RouteChecklistInSameRouteTask(IRouteChecklist x)
        {
            return x.U_RouteTaskLineNum == RouteChecklists.U_RouteTaskLineNum;
        }

        /// <summary>
        /// Identical to RouteChecklistInSameRouteTask and just as tied to the current
        /// RouteChecklists row.
        /// </summary>
        private bool RouteChecklistInSameRouteTaskAgain(IRouteChecklist x)
        {
            return x.U_RouteTaskLineNum == RouteChecklists.U_RouteTaskLineNum;
        }

        #endregion Merge Functions

        /// <summary>
        /// Declares static delegate fields for the order's child and template row types, plus
        /// instance methods that test or project a single row. The delegate fields are null until
        /// something assigns them.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static Func<ITask, int> TaskLineKey;
            public static Func<IRouteMaintenanceOrder, int> RouteMaintenanceOrderKey;
            public static Func<IRouteTask, int> RouteTaskKey;
            public static Func<ITask, bool> TaskPredicateOne;
            public static Func<ITask, bool> TaskPredicateTwo;
            public static Func<ITask, bool> TaskPredicateThree;
            public static Func<IChecklist, bool> ChecklistPredicateOne;
            public static Func<IChecklist, string> ChecklistSelectorOne;
            public static Func<IRouteChecklist, bool> RouteChecklistPredicateOne;
            public static Func<IRouteChecklist, string> RouteChecklistSelectorOne;
            public static Func<IRouteChecklist, bool> RouteChecklistPredicateTwo;
            public static Func<IRouteChecklist, string> RouteChecklistSelectorTwo;
            public static Func<IChecklist, bool> ChecklistPredicateTwo;
            public static Func<IChecklist, string> ChecklistSelectorTwo;
            public static Func<IChecklist, bool> ChecklistPredicateThree;
            public static Func<IChecklist, string> ChecklistSelectorThree;
            public static Func<IRouteChecklist, bool> RouteChecklistPredicateThree;
            public static Func<IRouteChecklist, string> RouteChecklistSelectorThree;
            public static Func<IChecklist, bool> ChecklistPredicateFour;
            public static Func<IMaterial, bool> MaterialPredicateOne;
            public static Func<IRouteMaterial, bool> RouteMaterialPredicateOne;
            public static Func<ITask, bool> TaskPredicateFour;
            public static Func<IChecklist, int> ChecklistSequenceKey;
            public static Func<ITask, string> TaskSelectorOne;
            public static Func<MaintenanceOrderTemplate.ITask, bool> TemplateTaskPredicate;
            public static Func<MaintenanceOrderTemplate.ITask, int> TemplateTaskKey;
            public static Func<MaintenanceOrderTemplate.IChecklist, int> TemplateChecklistKey;
            public static Func<MaintenanceOrderTemplate.IRouteTemplate, bool> TemplateRoutepredicate;
            public static Func<MaintenanceOrderTemplate.IRouteTemplate, int> TemplateRouteKey;
            public static Func<MaintenanceOrderTemplate.IRouteTask, int> TemplateRouteTaskKey;
            public static Func<MaintenanceOrderTemplate.IRouteChecklist, int> TemplateRouteChecklistKey;
            public static Func<MaintenanceOrderTemplate.IMaterial, bool> TemplateMaterialPredicate;
            public static Func<MaintenanceOrderTemplate.ITool, bool> TemplateToolPredicate;
            public static Func<MaintenanceOrderTemplate.IAttachment, bool> TemplateAttachmentPredicate;
            public static Func<IChecklist, int> ChecklistSequenceKeyTwo;
            public static Func<IChecklist, int> ChecklistSequenceKeyThree;
            public static Func<IChecklist, int> ChecklistSequenceKeyFour;
            public static Func<IRouteChecklist, int> RouteChecklistSequenceKeyOne;
            public static Func<IRouteChecklist, int> RouteChecklistSequenceKeyTwo;
            public static Func<TemplateInfo, string> TemplateInfoKey;
            public static Func<IChecklist, int> ChecklistTaskLineKey;
            public static Func<ITask, string> TaskCodeSelector;

            /// <summary>
            /// The methods use no instance state, so one shared object can serve every caller.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Uses IsNullOrWhiteSpace, so a meter type made only of spaces counts as missing and
            /// the row fails the test.
            /// </summary>
            internal bool HasChecklistMeterType(IChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_MeterType);
            }

            internal string ChecklistMeterType(IChecklist x)
            {
                return x.U_MeterType;
            }

            internal bool HasRouteChecklistMeterType(IRouteChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_MeterType);
            }

            internal string RouteChecklistMeterType(IRouteChecklist x)
            {
                return x.U_MeterType;
            }

            /// <summary>
            /// Tests U_Aspect, the route field; the plain checklist tests below use U_AspectPointId
            /// instead.
            /// </summary>
            internal bool HasRouteChecklistAspect(IRouteChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_Aspect);
            }

            internal string RouteChecklistAspect(IRouteChecklist x)
            {
                return x.U_Aspect;
            }

            internal bool HasChecklistAspectPointId(IChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_AspectPointId);
            }

            internal string ChecklistAspectPointId(IChecklist x)
            {
                return x.U_AspectPointId;
            }

            /// <summary>
            /// Both parts must hold. A quantitative row with a blank check code fails, and so does
            /// a row of another type that has a check code.
            /// </summary>
            internal bool HasQuantitativeChecklistCode(IChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_Type == CheckpointType.Quantitative;
            }

            internal string ChecklistCheckCode(IChecklist x)
            {
                return x.U_CheckCode;
            }

            internal bool HasQuantitativeRouteChecklistCode(IRouteChecklist x)
            {
                return !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_Type == CheckpointType.Quantitative;
            }

            internal string RouteChecklistCheckCode(IRouteChecklist x)
            {
                return x.U_CheckCode;
            }

            /// <summary>
            /// Uses IsNullOrEmpty, unlike the whitespace tests above. An item code of only spaces
            /// therefore counts as present, and a warehouse of only spaces counts as set, so a row
            /// with item code "A" and warehouse " " returns false.
            /// </summary>
            internal bool HasMaterialWithoutWarehouse(IMaterial p)
            {
                return !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode);
            }

            /// <summary>
            /// Same rule as HasMaterialWithoutWarehouse, including the IsNullOrEmpty treatment of
            /// blank strings, applied to route material rows.
            /// </summary>
            internal bool HasRouteMaterialWithoutWarehouse(IRouteMaterial p)
            {
                return !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode);
            }

            /// <summary>
            /// True only for a row with a non-blank task code whose U_Done is No; a row that is
            /// done or has no code is excluded.
            /// </summary>
            internal bool HasOpenTaskCode(ITask t)
            {
                return !string.IsNullOrWhiteSpace(t.U_TaskCode) && t.U_Done == YesNoType.No;
            }

            /// <summary>
            /// ChecklistTaskLineAlt below returns the same U_TaskLineNum, and TaskCodeOfTaskAlt
            /// matches TaskCodeOfTask.
            /// </summary>
            internal int ChecklistTaskLine(IChecklist x)
            {
                return x.U_TaskLineNum;
            }

            internal string TaskCodeOfTask(ITask t)
            {
                return t.U_TaskCode;
            }

            /// <summary>
            /// The three checklist sequence selectors and the two route checklist ones all return
            /// U_Sequence unchanged, so any of them gives the same key for a row.
            /// </summary>
            internal int ChecklistSequenceFirst(IChecklist x)
            {
                return x.U_Sequence;
            }

            internal int ChecklistSequenceSecond(IChecklist x)
            {
                return x.U_Sequence;
            }

            internal int ChecklistSequenceThird(IChecklist x)
            {
                return x.U_Sequence;
            }

            internal int RouteChecklistSequenceFirst(IRouteChecklist x)
            {
                return x.U_Sequence;
            }

            internal int RouteChecklistSequenceSecond(IRouteChecklist x)
            {
                return x.U_Sequence;
            }

            internal int ChecklistTaskLineAlt(IChecklist x)
            {
                return x.U_TaskLineNum;
            }

            internal string TaskCodeOfTaskAlt(ITask x)
            {
                return x.U_TaskCode;
            }
        }

        /// <summary>
        /// The checkList field must be assigned before any method runs, since every method reads
        /// its properties and a null field throws NullReferenceException. Each method compares one
        /// checkpoint entry with that captured row, so one matcher per checklist row keeps the
        /// comparisons separate.
        /// </summary>
        private sealed class ChecklistCheckpointMatcher
        {
            public IChecklist checkList;

            /// <summary>
            /// Requires both the meter type and the MI code to be equal, using string equality, so
            /// different letter case does not match.
            /// </summary>
            internal bool MatchesMeterTypeAndMi(CheckpointsData.CheckpointData x)
            {
                return x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode;
            }

            /// <summary>
            /// Matches only entries whose MICode is exactly the empty string; an entry with a null
            /// MICode does not match, and the row's own U_MICode is ignored.
            /// </summary>
            internal bool MatchesMeterTypeWithoutMi(CheckpointsData.CheckpointData x)
            {
                return x.MeterType == checkList.U_MeterType && x.MICode == "";
            }

            /// <summary>
            /// Compares the entry's AspectPointType with the row's U_AspectPointId and also
            /// requires the MI codes to be equal.
            /// </summary>
            internal bool MatchesAspectPointAndMi(CheckpointsData.CheckpointData x)
            {
                return x.AspectPointType == checkList.U_AspectPointId && x.MICode == checkList.U_MICode;
            }

            /// <summary>
            /// Only the template code is compared; meter type, aspect and MI code play no part.
            /// </summary>
            internal bool MatchesTemplateCode(CheckpointsData.CheckpointData x)
            {
                return x.CheckpointTemplateCode == checkList.U_CheckCode;
            }
        }

        /// <summary>
        /// Mirrors ChecklistCheckpointMatcher for route checklist rows, and its checkList field
        /// also has to be set first. The one difference is that the aspect test uses Aspect and
        /// U_Aspect instead of the aspect point fields.
        /// </summary>
        private sealed class RouteChecklistCheckpointMatcher
        {
            public IRouteChecklist checkList;

            internal bool MatchesRouteMeterTypeAndMi(CheckpointsData.CheckpointData x)
            {
                return x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode;
            }

            /// <summary>
            /// As with the plain checklist version, only an MICode equal to "" matches, not a null
            /// one.
            /// </summary>
            internal bool MatchesRouteMeterTypeWithoutMi(CheckpointsData.CheckpointData x)
            {
                return x.MeterType == checkList.U_MeterType && x.MICode == "";
            }

            internal bool MatchesRouteAspectAndMi(CheckpointsData.CheckpointData x)
            {
                return x.Aspect == checkList.U_Aspect && x.MICode == checkList.U_MICode;
            }

            internal bool MatchesRouteTemplateCode(CheckpointsData.CheckpointData x)
            {
                return x.CheckpointTemplateCode == checkList.U_CheckCode;
            }
        }

        private sealed partial class ChecklistFilter
        {
            /// <summary>
            /// A U_MRStatus found in this list stops a reading document from making the row count.
            /// The list has to be non-null whenever a row with a check code and a reading document
            /// number is tested.
            /// </summary>
            public List<MeterReadingStatus> meterReadingStatuses;
            public IEnumerable<int> taskLines;

            /// <summary>
            /// A row needs a check code to qualify at all. It then qualifies either through an open
            /// reading or through an open inspection. Example: check code "C1", reading doc "R1"
            /// and a status not in the list gives true. If that status is in the list, the row
            /// still gives true when it has an inspection doc whose status is not Closed. An empty
            /// check code gives false, and thanks to short-circuiting neither the list nor the
            /// statuses are read in that case.
            /// </summary>
            internal bool NeedsReadingOrInspection(IChecklist x)
            {
                return !string.IsNullOrEmpty(x.U_CheckCode)
                    && ((!string.IsNullOrEmpty(x.U_ReadingDocNo) && !meterReadingStatuses.Contains(x.U_MRStatus))
                        || (!string.IsNullOrEmpty(x.U_InspectionDocNo) && x.U_InspStatus != InspectionReadingStatus.Closed));
            }
        }
    }
}
