/*
 * Converts a resource object and its four child tables (properties, attachments, linked tools,
 * planning information) into a model, and writes a model back into a resource object. ToModel
 * reads each header field, user field and filled child row into new model objects. Update, FillNew
 * and FillNewExtended go the other way and mostly write a model value only when it is non-null, so
 * a null leaves the object's current value alone. Update matches child rows by U_LineNum: it
 * deletes rows the model no longer lists and appends rows whose U_LineNum is 0. The two Fill
 * methods append every model row as a new row. Enum values cross between the API and model enum
 * types by numeric cast, and child writes go through the collection bean's current-line cursor, so
 * each row must be selected before its fields are set.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Resource
{
    /// <summary>
    /// Maps between the Resource model and IResource in both directions. UDFsToModel and UDFsToUdo
    /// come from the base type, and each is called once for the header and once per child row,
    /// after the fixed fields of that record.
    /// </summary>
    public class ResourceSerializer : ProcessForceUdoBeanSerializer<AppEngine.Plugin.Models.Models.Resource.Resource, IResource>
    {
        /// <summary>
        /// Builds a new model from udo. Child rows that IsRowFilled reports as empty are dropped,
        /// so an object whose only row is blank yields an empty list, not a list with a blank
        /// entry.
        /// </summary>
        public override AppEngine.Plugin.Models.Models.Resource.Resource ToModel(IResource udo)
        {
            var model = new AppEngine.Plugin.Models.Models.Resource.Resource();

            // The identity fields are read into the model here. Update never writes them back;
            // only FillNewExtended does, through the string indexer.
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.UserSign = udo.UserSign;
            model.U_RscCode = udo.U_RscCode;
            model.U_RscName = udo.U_RscName;
            // The enum cast converts by underlying number, so the model ResourceType must keep the
            // same numeric values as the API enum. A number with no matching member still passes
            // the cast unchecked.
            model.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType?)(udo.U_RscType);
            model.U_RscGrpCode = udo.U_RscGrpCode;
            model.U_QueueTime = udo.U_QueueTime;
            model.U_SetupTime = udo.U_SetupTime;
            model.U_RunTime = udo.U_RunTime;
            model.U_StockTime = udo.U_StockTime;
            // Each of the four rate fields uses the same RateType mapping, so renumbering either
            // RateType enum shifts all four at once.
            model.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udo.U_RunRate);
            model.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udo.U_StockRate);
            model.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udo.U_SetupRate);
            model.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udo.U_QueueRate);
            // YesNoType is mapped by number here and for U_Infinite, U_IsWarnSqlEnabled and the
            // planning rows' U_IsSqlQueryEnabled.
            model.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_HasCycles);
            model.U_CycleCap = udo.U_CycleCap;
            model.U_ResourceCount = udo.U_ResourceCount;
            model.U_ResActCode = udo.U_ResActCode;
            model.U_Remarks = udo.U_Remarks;
            model.U_Activity = udo.U_Activity;
            model.U_Infinite = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Infinite);
            model.U_VendorCode = udo.U_VendorCode;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_Project = udo.U_Project;
            model.U_OcrCode = udo.U_OcrCode;
            model.U_OcrCode2 = udo.U_OcrCode2;
            model.U_OcrCode3 = udo.U_OcrCode3;
            model.U_OcrCode4 = udo.U_OcrCode4;
            model.U_OcrCode5 = udo.U_OcrCode5;
            model.U_LInfo1 = udo.U_LInfo1;
            model.U_LInfo2 = udo.U_LInfo2;
            model.U_LInfo3 = udo.U_LInfo3;
            model.U_LInfo4 = udo.U_LInfo4;
            model.U_LInfo5 = udo.U_LInfo5;
            model.U_LInfo6 = udo.U_LInfo6;
            model.U_LInfo7 = udo.U_LInfo7;
            model.U_LInfo8 = udo.U_LInfo8;
            model.U_Info1 = udo.U_Info1;
            model.U_Info2 = udo.U_Info2;
            model.U_Info3 = udo.U_Info3;
            model.U_Info4 = udo.U_Info4;
            model.U_Info5 = udo.U_Info5;
            model.U_Info6 = udo.U_Info6;
            model.U_Info7 = udo.U_Info7;
            model.U_Info8 = udo.U_Info8;
            model.U_Wrnng = udo.U_Wrnng;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_BinAbs = udo.U_BinAbs;
            model.U_RWhsCode = udo.U_RWhsCode;
            model.U_RBinAbs = udo.U_RBinAbs;
            // U_GSort is read into the model, but no fill method writes it through a typed setter;
            // only FillNewExtended writes it back, as a raw indexer value.
            model.U_GSort = udo.U_GSort;
            // The warning table uses the same table-type enum as the planning information rows'
            // U_Table, and both are cast by number.
            model.U_WarningTable = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourcePlanningInformationTableType?)(udo.U_WarningTable);
            model.U_WarningField = udo.U_WarningField;
            model.U_WarningSqlVariable = udo.U_WarningSqlVariable;
            model.U_IsWarnSqlEnabled = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsWarnSqlEnabled);
            model.U_WarningSqlQuery = udo.U_WarningSqlQuery;
            model.U_ResourceImage = udo.U_ResourceImage;
            model.U_IssueMthd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udo.U_IssueMthd);
            model.U_AvailbleResources = udo.U_AvailbleResources;

            // Copies the header's user-defined fields after the fixed ones. Each child row gets
            // its own call further down.
            UDFsToModel(udo, model);

            // Each child list is created here, so ToModel never returns a null child list, even
            // for an object with no rows.
            model.Properties = new();

            // Enumerating the child bean yields one view per row. The as-cast to
            // IAdvancedUDOChildBean exposes IsRowFilled, which removes rows without data before
            // ToList fixes the selection and ForEach maps it.
            udo.Properties.Where((IResourceProperties udoProperties) => (udoProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((IResourceProperties udoProperties) =>
            {
                var properties = new AppEngine.Plugin.Models.Models.Resource.ResourceProperties();

                // The child is added before its fields are set. The list holds the same reference,
                // so the order does not change the result.
                model.Properties.Add(properties);
                {
                    // U_RscCode and U_LineNum are read here even though Update writes neither.
                    // Update later uses U_LineNum to find this row again in the object.
                    properties.U_RscCode = udoProperties.U_RscCode;
                    properties.U_PrpCode = udoProperties.U_PrpCode;
                    // ConditionType crosses by numeric cast like the header enums, so the API and
                    // model ConditionType enums must keep matching numbers.
                    properties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoProperties.U_PrpConType);
                    properties.U_PrpConValue = udoProperties.U_PrpConValue;
                    properties.U_PrpConValueTo = udoProperties.U_PrpConValueTo;
                    properties.U_WordCode = udoProperties.U_WordCode;
                    properties.U_Remarks = udoProperties.U_Remarks;
                    properties.U_UnitOfMeasure = udoProperties.U_UnitOfMeasure;
                    // U_LineNum has to come back unchanged for Update to work. A value of 0 makes
                    // Update append a new row, and any other value must match an existing row or
                    // Update throws NotFoundException.
                    properties.U_LineNum = udoProperties.U_LineNum;

                    // Row-level user fields are copied per row, after that row's fixed fields.
                    UDFsToModel(udoProperties, properties);
                }
            });
            // Attachment rows are mapped the same way. Empty rows are filtered out, and each
            // remaining row becomes a new model entry.
            model.Attachments = new();

            udo.Attachments.Where((IResourceAttachments udoAttachments) => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((IResourceAttachments udoAttachments) =>
            {
                var attachments = new AppEngine.Plugin.Models.Models.Resource.ResourceAttachments();

                model.Attachments.Add(attachments);
                {
                    // Code, Object and LogInst are read here but are written back only by
                    // FillNewExtended, through the indexer.
                    attachments.Code = udoAttachments.Code;
                    attachments.Object = udoAttachments.Object;
                    attachments.LogInst = udoAttachments.LogInst;
                    attachments.U_FullPath = udoAttachments.U_FullPath;
                    attachments.U_Path = udoAttachments.U_Path;
                    attachments.U_FileName = udoAttachments.U_FileName;
                    // The attachment date is copied as it stands. Update and the Fill methods
                    // write it back only when it has a value.
                    attachments.U_AttDate = udoAttachments.U_AttDate;
                    attachments.U_LineNum = udoAttachments.U_LineNum;

                    UDFsToModel(udoAttachments, attachments);
                }
            });
            // Linked tool rows carry only a tool code, a line number and user fields.
            model.LinkedTools = new();

            udo.LinkedTools.Where((IResourceLinkedTools udoLinkedTools) => (udoLinkedTools as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((IResourceLinkedTools udoLinkedTools) =>
            {
                var linkedTools = new AppEngine.Plugin.Models.Models.Resource.ResourceLinkedTools();

                model.LinkedTools.Add(linkedTools);
                {
                    linkedTools.U_LinkToolCode = udoLinkedTools.U_LinkToolCode;
                    linkedTools.U_LineNum = udoLinkedTools.U_LineNum;

                    UDFsToModel(udoLinkedTools, linkedTools);
                }
            });
            // Planning rows are filtered and mapped in the same way as the other three tables.
            model.PlanningInformation = new();

            udo.PlanningInformation.Where((IResourcePlanningInformation udoPlanningInformation) => (udoPlanningInformation as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((IResourcePlanningInformation udoPlanningInformation) =>
            {
                var planningInformation = new AppEngine.Plugin.Models.Models.Resource.ResourcePlanningInformation();

                model.PlanningInformation.Add(planningInformation);
                {
                    planningInformation.U_PlanningInfo = udoPlanningInformation.U_PlanningInfo;
                    // U_Table uses the same numeric mapping as the header's U_WarningTable.
                    planningInformation.U_Table = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourcePlanningInformationTableType?)(udoPlanningInformation.U_Table);
                    planningInformation.U_Field = udoPlanningInformation.U_Field;
                    planningInformation.U_SqlVariable = udoPlanningInformation.U_SqlVariable;
                    planningInformation.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoPlanningInformation.U_IsSqlQueryEnabled);
                    planningInformation.U_SqlQuery = udoPlanningInformation.U_SqlQuery;
                    planningInformation.U_LineNum = udoPlanningInformation.U_LineNum;

                    UDFsToModel(udoPlanningInformation, planningInformation);
                }
            });

            // The returned model holds four child lists, each possibly empty but never null.
            return model;
        }

        /// <summary>
        /// Applies a partial change to an existing object. Header and child fields left null in the
        /// model keep their current values. Child rows are reconciled against the model lists: a
        /// row the list does not mention is deleted, a row with U_LineNum 0 is appended, and any
        /// other row is updated in place.
        /// </summary>
        public override IResource Update(IResource udo, AppEngine.Plugin.Models.Models.Resource.Resource model)
        {
            // Code, Name, DocEntry, Object, UserSign and U_GSort are not written here, so the
            // object's identity stays as loaded. String fields are skipped only when null, so an
            // empty string is still written.
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscName != null) udo.U_RscName = model.U_RscName;
            // HasValue guards the nullable enums the same way the null checks guard strings. The
            // cast back to the API enum goes by number.
            if (model.U_RscType.HasValue) udo.U_RscType = (global::CylaLia.ProcessForce.API.Enumerators.ResourceType)(model.U_RscType.Value);
            if (model.U_RscGrpCode != null) udo.U_RscGrpCode = model.U_RscGrpCode;
            // Numeric fields are guarded by HasValue, so a value of 0 is written as 0 and only a
            // missing value is skipped.
            if (model.U_QueueTime.HasValue) udo.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime.HasValue) udo.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime.HasValue) udo.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime.HasValue) udo.U_StockTime = model.U_StockTime.Value;
            if (model.U_RunRate.HasValue) udo.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udo.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udo.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udo.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_HasCycles.HasValue) udo.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udo.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_ResourceCount.HasValue) udo.U_ResourceCount = model.U_ResourceCount.Value;
            if (model.U_ResActCode != null) udo.U_ResActCode = model.U_ResActCode;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Activity != null) udo.U_Activity = model.U_Activity;
            if (model.U_Infinite.HasValue) udo.U_Infinite = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Infinite.Value);
            if (model.U_VendorCode != null) udo.U_VendorCode = model.U_VendorCode;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Project != null) udo.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_LInfo1 != null) udo.U_LInfo1 = model.U_LInfo1;
            if (model.U_LInfo2 != null) udo.U_LInfo2 = model.U_LInfo2;
            if (model.U_LInfo3 != null) udo.U_LInfo3 = model.U_LInfo3;
            if (model.U_LInfo4 != null) udo.U_LInfo4 = model.U_LInfo4;
            if (model.U_LInfo5 != null) udo.U_LInfo5 = model.U_LInfo5;
            if (model.U_LInfo6 != null) udo.U_LInfo6 = model.U_LInfo6;
            if (model.U_LInfo7 != null) udo.U_LInfo7 = model.U_LInfo7;
            if (model.U_LInfo8 != null) udo.U_LInfo8 = model.U_LInfo8;
            if (model.U_Info1 != null) udo.U_Info1 = model.U_Info1;
            if (model.U_Info2 != null) udo.U_Info2 = model.U_Info2;
            if (model.U_Info3 != null) udo.U_Info3 = model.U_Info3;
            if (model.U_Info4 != null) udo.U_Info4 = model.U_Info4;
            if (model.U_Info5 != null) udo.U_Info5 = model.U_Info5;
            if (model.U_Info6 != null) udo.U_Info6 = model.U_Info6;
            if (model.U_Info7 != null) udo.U_Info7 = model.U_Info7;
            if (model.U_Info8 != null) udo.U_Info8 = model.U_Info8;
            if (model.U_Wrnng != null) udo.U_Wrnng = model.U_Wrnng;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            // The bin fields are nullable numbers and are written only when present, like the time
            // and count fields above.
            if (model.U_BinAbs.HasValue) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_RWhsCode != null) udo.U_RWhsCode = model.U_RWhsCode;
            if (model.U_RBinAbs.HasValue) udo.U_RBinAbs = model.U_RBinAbs.Value;
            // This table-type enum comes from the Documents.Resource namespace, not from
            // API.Enumerators like the other enums. It is still a plain numeric cast.
            if (model.U_WarningTable.HasValue) udo.U_WarningTable = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_WarningTable.Value);
            if (model.U_WarningField != null) udo.U_WarningField = model.U_WarningField;
            if (model.U_WarningSqlVariable != null) udo.U_WarningSqlVariable = model.U_WarningSqlVariable;
            if (model.U_IsWarnSqlEnabled.HasValue) udo.U_IsWarnSqlEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsWarnSqlEnabled.Value);
            if (model.U_WarningSqlQuery != null) udo.U_WarningSqlQuery = model.U_WarningSqlQuery;
            if (model.U_ResourceImage != null) udo.U_ResourceImage = model.U_ResourceImage;
            if (model.U_IssueMthd.HasValue) udo.U_IssueMthd = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueMthd.Value);
            if (model.U_AvailbleResources.HasValue) udo.U_AvailbleResources = model.U_AvailbleResources.Value;

            // Header user fields are written before any child table is touched.
            UDFsToUdo(udo, model, true);
            // A null Properties list is treated as empty. The deletion step below then removes
            // every existing property row instead of leaving them in place.
            model.Properties ??= new();

            // Childs lists every row of the properties table through the master bean, not just the
            // cursor row. It is read once and used both to choose deletions and to look up rows by
            // U_LineNum.
            var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row has its U_LineNum or when it holds no data.
            // Positions are sorted highest first and copied with ToList before any removal, so
            // each deletion leaves the lower positions still to be removed unchanged. For example,
            // with rows at positions 0 to 3 and positions 1 and 3 marked, row 3 goes first and
            // then row 1. Removing 1 first would shift the old row 3 to position 2.
            foreach (var childBean in propertiesMasterBean.Where((IUDOChildBean childBean) => !model.Properties.Any((AppEngine.Plugin.Models.Models.Resource.ResourceProperties properties) => (childBean as IResourceProperties).U_LineNum == properties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                ((IUDOChildBean)udo.Properties).DelRowAtPos(childBean);

            model.Properties.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceProperties properties) =>
            {
                IResourceProperties udoProperties = null;
                // U_LineNum 0 marks a row the object does not have yet, so it is appended instead
                // of looked up.
                if (properties.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                    if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Properties).Add();
                        ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                    }

                    // The collection bean itself is the row being written, acting on whichever
                    // line was just selected. No other line may be selected between here and the
                    // writes below.
                    udoProperties = udo.Properties;
                }
                else
                {
                    // Existing rows are found by U_LineNum among all child beans. FirstOrDefault
                    // takes the first match, so duplicate line numbers in the object resolve to
                    // the earliest row.
                    udoProperties = propertiesMasterBean.FirstOrDefault((IUDOChildBean childBean) => (childBean as IResourceProperties).U_LineNum == properties.U_LineNum) as IResourceProperties;
                    // A non-zero U_LineNum with no matching row stops the whole update with
                    // NotFoundException, naming the field and the value. Header fields and earlier
                    // rows already assigned are not reverted by this method.
                    if ((object)udoProperties == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Resource.IResourceProperties.U_LineNum", $"{properties.U_LineNum}");
                }
                {
                    // U_RscCode and U_LineNum are never written here; only the editable fields
                    // are, each skipped when null or without value.
                    if (properties.U_PrpCode != null) udoProperties.U_PrpCode = properties.U_PrpCode;
                    if (properties.U_PrpConType.HasValue) udoProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_PrpConType.Value);
                    // The condition range bounds are nullable numbers, so a bound of 0 is still
                    // written.
                    if (properties.U_PrpConValue.HasValue) udoProperties.U_PrpConValue = properties.U_PrpConValue.Value;
                    if (properties.U_PrpConValueTo.HasValue) udoProperties.U_PrpConValueTo = properties.U_PrpConValueTo.Value;
                    if (properties.U_WordCode != null) udoProperties.U_WordCode = properties.U_WordCode;
                    if (properties.U_Remarks != null) udoProperties.U_Remarks = properties.U_Remarks;
                    if (properties.U_UnitOfMeasure != null) udoProperties.U_UnitOfMeasure = properties.U_UnitOfMeasure;

                    // User fields go to the row object chosen above, either the cursor bean or the
                    // bean found by line number.
                    UDFsToUdo(udoProperties, properties, true);
                }
            });

            // As with properties, a null Attachments list clears every attachment row.
            model.Attachments ??= new();

            // The master bean's Childs is read once for both the deletion pass and the line-number
            // lookup below.
            var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            // This uses the same deletion rule as properties: rows without a matching model
            // U_LineNum, or without data, are removed, highest position first.
            foreach (var childBean in attachmentsMasterBean.Where((IUDOChildBean childBean) => !model.Attachments.Any((AppEngine.Plugin.Models.Models.Resource.ResourceAttachments attachments) => (childBean as IResourceAttachments).U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                ((IUDOChildBean)udo.Attachments).DelRowAtPos(childBean);

            model.Attachments.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceAttachments attachments) =>
            {
                IResourceAttachments udoAttachments = null;
                // A line number of 0 means a new attachment, which is appended after the last
                // filled row.
                if (attachments.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                    // The empty last row is reused; a row is added only when the last one already
                    // holds data.
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Attachments).Add();
                        ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                    }

                    // From here on, writes land on the line the cursor now points to.
                    udoAttachments = udo.Attachments;
                }
                else
                {
                    // A non-zero line number must match an attachment row already in the object.
                    udoAttachments = attachmentsMasterBean.FirstOrDefault((IUDOChildBean childBean) => (childBean as IResourceAttachments).U_LineNum == attachments.U_LineNum) as IResourceAttachments;
                    // An unknown attachment line number aborts the update with the field path and
                    // the value in the exception.
                    if ((object)udoAttachments == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Resource.IResourceAttachments.U_LineNum", $"{attachments.U_LineNum}");
                }
                {
                    // Only the file location fields and the date are written. Code, Object and
                    // LogInst stay as they are in the object.
                    if (attachments.U_FullPath != null) udoAttachments.U_FullPath = attachments.U_FullPath;
                    if (attachments.U_Path != null) udoAttachments.U_Path = attachments.U_Path;
                    if (attachments.U_FileName != null) udoAttachments.U_FileName = attachments.U_FileName;
                    if (attachments.U_AttDate.HasValue) udoAttachments.U_AttDate = attachments.U_AttDate.Value;

                    // The attachment row's user fields follow its fixed fields.
                    UDFsToUdo(udoAttachments, attachments, true);
                }
            });

            // A null LinkedTools list removes every linked tool row in the deletion step below.
            model.LinkedTools ??= new();

            // Childs is captured once and serves both deletion and lookup for linked tools.
            var linkedToolsMasterBean = (udo.LinkedTools as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Linked tool rows absent from the model, or empty, are deleted in descending position
            // order so the remaining positions stay valid.
            foreach (var childBean in linkedToolsMasterBean.Where((IUDOChildBean childBean) => !model.LinkedTools.Any((AppEngine.Plugin.Models.Models.Resource.ResourceLinkedTools linkedTools) => (childBean as IResourceLinkedTools).U_LineNum == linkedTools.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                ((IUDOChildBean)udo.LinkedTools).DelRowAtPos(childBean);

            model.LinkedTools.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceLinkedTools linkedTools) =>
            {
                IResourceLinkedTools udoLinkedTools = null;
                // Linked tool rows with line number 0 are appended as new rows.
                if (linkedTools.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                    // This uses the same append step as the other tables: fill the empty last row,
                    // or add one when the last row holds data.
                    if ((udo.LinkedTools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.LinkedTools).Add();
                        ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                    }

                    // The cursor bean acts as the new linked tool row.
                    udoLinkedTools = udo.LinkedTools;
                }
                else
                {
                    // Existing linked tool rows are matched by U_LineNum, and the first match is
                    // used.
                    udoLinkedTools = linkedToolsMasterBean.FirstOrDefault((IUDOChildBean childBean) => (childBean as IResourceLinkedTools).U_LineNum == linkedTools.U_LineNum) as IResourceLinkedTools;
                    // A missing linked tool row raises NotFoundException with the unmatched line
                    // number.
                    if ((object)udoLinkedTools == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Resource.IResourceLinkedTools.U_LineNum", $"{linkedTools.U_LineNum}");
                }
                {
                    // The tool code is the only fixed field written for a linked tool row.
                    if (linkedTools.U_LinkToolCode != null) udoLinkedTools.U_LinkToolCode = linkedTools.U_LinkToolCode;

                    UDFsToUdo(udoLinkedTools, linkedTools, true);
                }
            });

            // A null PlanningInformation list clears every planning row.
            model.PlanningInformation ??= new();

            // The planning table's Childs is read once for deletion and lookup.
            var planningInformationMasterBean = (udo.PlanningInformation as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Planning rows the model no longer lists, and empty planning rows, are removed
            // highest position first.
            foreach (var childBean in planningInformationMasterBean.Where((IUDOChildBean childBean) => !model.PlanningInformation.Any((AppEngine.Plugin.Models.Models.Resource.ResourcePlanningInformation planningInformation) => (childBean as IResourcePlanningInformation).U_LineNum == planningInformation.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                ((IUDOChildBean)udo.PlanningInformation).DelRowAtPos(childBean);

            model.PlanningInformation.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourcePlanningInformation planningInformation) =>
            {
                IResourcePlanningInformation udoPlanningInformation = null;
                // A planning row with U_LineNum 0 is appended as a new row.
                if (planningInformation.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                    // The last planning row is reused when empty; otherwise a new row is added and
                    // selected.
                    if ((udo.PlanningInformation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.PlanningInformation).Add();
                        ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                    }

                    // Writes below go to the planning row under the cursor.
                    udoPlanningInformation = udo.PlanningInformation;
                }
                else
                {
                    // A non-zero U_LineNum has to match an existing planning row.
                    udoPlanningInformation = planningInformationMasterBean.FirstOrDefault((IUDOChildBean childBean) => (childBean as IResourcePlanningInformation).U_LineNum == planningInformation.U_LineNum) as IResourcePlanningInformation;
                    // An unmatched planning line number ends the update with NotFoundException.
                    if ((object)udoPlanningInformation == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Resource.IResourcePlanningInformation.U_LineNum", $"{planningInformation.U_LineNum}");
                }
                {
                    if (planningInformation.U_PlanningInfo != null) udoPlanningInformation.U_PlanningInfo = planningInformation.U_PlanningInfo;
                    // U_Table and U_IsSqlQueryEnabled cross to the API enums by number, the same
                    // as the header's warning fields.
                    if (planningInformation.U_Table.HasValue) udoPlanningInformation.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(planningInformation.U_Table.Value);
                    if (planningInformation.U_Field != null) udoPlanningInformation.U_Field = planningInformation.U_Field;
                    if (planningInformation.U_SqlVariable != null) udoPlanningInformation.U_SqlVariable = planningInformation.U_SqlVariable;
                    if (planningInformation.U_IsSqlQueryEnabled.HasValue) udoPlanningInformation.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(planningInformation.U_IsSqlQueryEnabled.Value);
                    if (planningInformation.U_SqlQuery != null) udoPlanningInformation.U_SqlQuery = planningInformation.U_SqlQuery;

                    // Planning row user fields are written last for each row.
                    UDFsToUdo(udoPlanningInformation, planningInformation, true);
                }
            });

            // Returns the same udo instance that was passed in, now modified.
            return udo;
        }

        /// <summary>
        /// Fills an object that is about to be created. Header fields are written as in Update,
        /// then every model child row is appended as a new row. U_LineNum on model rows is neither
        /// read nor matched here, so no NotFoundException can arise.
        /// </summary>
        public override IResource FillNew(IResource udo, AppEngine.Plugin.Models.Models.Resource.Resource model)
        {
            // The header writes are identical to Update: null strings and missing numbers or enums
            // are skipped, and identity fields are not written.
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscName != null) udo.U_RscName = model.U_RscName;
            if (model.U_RscType.HasValue) udo.U_RscType = (global::CylaLia.ProcessForce.API.Enumerators.ResourceType)(model.U_RscType.Value);
            if (model.U_RscGrpCode != null) udo.U_RscGrpCode = model.U_RscGrpCode;
            if (model.U_QueueTime.HasValue) udo.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime.HasValue) udo.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime.HasValue) udo.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime.HasValue) udo.U_StockTime = model.U_StockTime.Value;
            if (model.U_RunRate.HasValue) udo.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udo.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udo.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udo.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_HasCycles.HasValue) udo.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udo.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_ResourceCount.HasValue) udo.U_ResourceCount = model.U_ResourceCount.Value;
            if (model.U_ResActCode != null) udo.U_ResActCode = model.U_ResActCode;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Activity != null) udo.U_Activity = model.U_Activity;
            if (model.U_Infinite.HasValue) udo.U_Infinite = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Infinite.Value);
            if (model.U_VendorCode != null) udo.U_VendorCode = model.U_VendorCode;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Project != null) udo.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_LInfo1 != null) udo.U_LInfo1 = model.U_LInfo1;
            if (model.U_LInfo2 != null) udo.U_LInfo2 = model.U_LInfo2;
            if (model.U_LInfo3 != null) udo.U_LInfo3 = model.U_LInfo3;
            if (model.U_LInfo4 != null) udo.U_LInfo4 = model.U_LInfo4;
            if (model.U_LInfo5 != null) udo.U_LInfo5 = model.U_LInfo5;
            if (model.U_LInfo6 != null) udo.U_LInfo6 = model.U_LInfo6;
            if (model.U_LInfo7 != null) udo.U_LInfo7 = model.U_LInfo7;
            if (model.U_LInfo8 != null) udo.U_LInfo8 = model.U_LInfo8;
            if (model.U_Info1 != null) udo.U_Info1 = model.U_Info1;
            if (model.U_Info2 != null) udo.U_Info2 = model.U_Info2;
            if (model.U_Info3 != null) udo.U_Info3 = model.U_Info3;
            if (model.U_Info4 != null) udo.U_Info4 = model.U_Info4;
            if (model.U_Info5 != null) udo.U_Info5 = model.U_Info5;
            if (model.U_Info6 != null) udo.U_Info6 = model.U_Info6;
            if (model.U_Info7 != null) udo.U_Info7 = model.U_Info7;
            if (model.U_Info8 != null) udo.U_Info8 = model.U_Info8;
            if (model.U_Wrnng != null) udo.U_Wrnng = model.U_Wrnng;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinAbs.HasValue) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_RWhsCode != null) udo.U_RWhsCode = model.U_RWhsCode;
            if (model.U_RBinAbs.HasValue) udo.U_RBinAbs = model.U_RBinAbs.Value;
            if (model.U_WarningTable.HasValue) udo.U_WarningTable = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_WarningTable.Value);
            if (model.U_WarningField != null) udo.U_WarningField = model.U_WarningField;
            if (model.U_WarningSqlVariable != null) udo.U_WarningSqlVariable = model.U_WarningSqlVariable;
            if (model.U_IsWarnSqlEnabled.HasValue) udo.U_IsWarnSqlEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsWarnSqlEnabled.Value);
            if (model.U_WarningSqlQuery != null) udo.U_WarningSqlQuery = model.U_WarningSqlQuery;
            if (model.U_ResourceImage != null) udo.U_ResourceImage = model.U_ResourceImage;
            if (model.U_IssueMthd.HasValue) udo.U_IssueMthd = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueMthd.Value);
            if (model.U_AvailbleResources.HasValue) udo.U_AvailbleResources = model.U_AvailbleResources.Value;

            // Header user fields go in before the child tables.
            UDFsToUdo(udo, model, true);
            // A null list adds no property rows; whether existing rows are removed depends only on
            // WithDefauls.
            model.Properties ??= new();

            // Childs supplies the positions of every property row already in the new object.
            var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every property row the new object starts with is deleted,
            // highest position first. When it is true, those rows stay and the model rows are
            // added after them.
            if (!model.WithDefauls.Value)
                foreach (var childBean in propertiesMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.Properties).DelRowAtPos(childBean);

            // Each model row is appended in list order, whatever its U_LineNum.
            model.Properties.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceProperties properties) =>
            {
                ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                // This append step is the same as in Update. If the table still reports an empty
                // last row, the first model row fills it and the next one triggers Add.
                if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Properties).Add();
                    ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                }

                // Writes go through udo.Properties, which points at the row selected just above.
                if (properties.U_PrpCode != null) udo.Properties.U_PrpCode = properties.U_PrpCode;
                if (properties.U_PrpConType.HasValue) udo.Properties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_PrpConType.Value);
                if (properties.U_PrpConValue.HasValue) udo.Properties.U_PrpConValue = properties.U_PrpConValue.Value;
                if (properties.U_PrpConValueTo.HasValue) udo.Properties.U_PrpConValueTo = properties.U_PrpConValueTo.Value;
                if (properties.U_WordCode != null) udo.Properties.U_WordCode = properties.U_WordCode;
                if (properties.U_Remarks != null) udo.Properties.U_Remarks = properties.U_Remarks;
                if (properties.U_UnitOfMeasure != null) udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;

                // Property row user fields are written to the cursor row after its fixed fields.
                UDFsToUdo(udo.Properties, properties, true);
            });

            // A null Attachments list is replaced by an empty one, so the loop below simply adds
            // nothing.
            model.Attachments ??= new();

            // The attachment positions are taken from the master bean for the optional clearing
            // step.
            var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, the attachment table is emptied before the model rows are
            // appended.
            if (!model.WithDefauls.Value)
                foreach (var childBean in attachmentsMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.Attachments).DelRowAtPos(childBean);

            // Every model attachment becomes a new row appended after any kept rows.
            model.Attachments.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceAttachments attachments) =>
            {
                ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                // The empty last row is filled first; a new row is added only when the last one
                // holds data.
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Attachments).Add();
                    ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                }

                // Only the path, file name and date are written here. Code, Object, LogInst and
                // U_LineNum are left to the object.
                if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_Path != null) udo.Attachments.U_Path = attachments.U_Path;
                if (attachments.U_FileName != null) udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate.HasValue) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;

                // Attachment user fields are written to the current cursor row.
                UDFsToUdo(udo.Attachments, attachments, true);
            });

            // A null LinkedTools list adds no linked tool rows.
            model.LinkedTools ??= new();

            // The linked tool positions are read for the optional clearing step.
            var linkedToolsMasterBean = (udo.LinkedTools as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, existing linked tool rows are removed from the highest
            // position down.
            if (!model.WithDefauls.Value)
                foreach (var childBean in linkedToolsMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.LinkedTools).DelRowAtPos(childBean);

            // Model linked tools are appended one by one in list order.
            model.LinkedTools.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceLinkedTools linkedTools) =>
            {
                ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                // Each new linked tool reuses an empty last row or adds a fresh one.
                if ((udo.LinkedTools as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.LinkedTools).Add();
                    ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                }

                // The tool code is written to the cursor row when present.
                if (linkedTools.U_LinkToolCode != null) udo.LinkedTools.U_LinkToolCode = linkedTools.U_LinkToolCode;

                // Linked tool user fields follow the tool code.
                UDFsToUdo(udo.LinkedTools, linkedTools, true);
            });

            // A null PlanningInformation list is treated as empty.
            model.PlanningInformation ??= new();

            // The planning row positions are read for clearing when WithDefauls is false.
            var planningInformationMasterBean = (udo.PlanningInformation as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing planning row is deleted before any are
            // added.
            if (!model.WithDefauls.Value)
                foreach (var childBean in planningInformationMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.PlanningInformation).DelRowAtPos(childBean);

            // Every model planning row is appended, with its U_LineNum ignored.
            model.PlanningInformation.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourcePlanningInformation planningInformation) =>
            {
                ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                // The same last-row check as the other tables decides between reusing the empty
                // row and calling Add.
                if ((udo.PlanningInformation as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.PlanningInformation).Add();
                    ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                }

                // The planning fields are written to the cursor row, each only when present.
                if (planningInformation.U_PlanningInfo != null) udo.PlanningInformation.U_PlanningInfo = planningInformation.U_PlanningInfo;
                if (planningInformation.U_Table.HasValue) udo.PlanningInformation.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(planningInformation.U_Table.Value);
                if (planningInformation.U_Field != null) udo.PlanningInformation.U_Field = planningInformation.U_Field;
                if (planningInformation.U_SqlVariable != null) udo.PlanningInformation.U_SqlVariable = planningInformation.U_SqlVariable;
                if (planningInformation.U_IsSqlQueryEnabled.HasValue) udo.PlanningInformation.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(planningInformation.U_IsSqlQueryEnabled.Value);
                if (planningInformation.U_SqlQuery != null) udo.PlanningInformation.U_SqlQuery = planningInformation.U_SqlQuery;

                // Planning row user fields are written last for each appended row.
                UDFsToUdo(udo.PlanningInformation, planningInformation, true);
            });

            // The caller gets back the same udo instance, now filled.
            return udo;
        }

        /// <summary>
        /// Works like FillNew, but also writes fields that FillNew skips, through the string
        /// indexer. On the header these are Code, Name, DocEntry, Object, UserSign and U_GSort. On
        /// rows they are U_RscCode and U_LineNum for properties; Code, Object, LogInst and
        /// U_LineNum for attachments; and U_LineNum for linked tools and planning rows.
        /// </summary>
        protected override IResource FillNewExtended(IResource udo, AppEngine.Plugin.Models.Models.Resource.Resource model)
        {
            // These indexer writes have no null check, so a null model value is passed to the
            // object as it is, unlike the guarded typed writes that follow.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["UserSign"] = model.UserSign;
            // U_GSort is written here even though ToModel reads it through a typed property.
            udo["U_GSort"] = model.U_GSort;
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscName != null) udo.U_RscName = model.U_RscName;
            if (model.U_RscType.HasValue) udo.U_RscType = (global::CylaLia.ProcessForce.API.Enumerators.ResourceType)(model.U_RscType.Value);
            if (model.U_RscGrpCode != null) udo.U_RscGrpCode = model.U_RscGrpCode;
            if (model.U_QueueTime.HasValue) udo.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime.HasValue) udo.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime.HasValue) udo.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime.HasValue) udo.U_StockTime = model.U_StockTime.Value;
            if (model.U_RunRate.HasValue) udo.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udo.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udo.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udo.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_HasCycles.HasValue) udo.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udo.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_ResourceCount.HasValue) udo.U_ResourceCount = model.U_ResourceCount.Value;
            if (model.U_ResActCode != null) udo.U_ResActCode = model.U_ResActCode;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Activity != null) udo.U_Activity = model.U_Activity;
            if (model.U_Infinite.HasValue) udo.U_Infinite = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Infinite.Value);
            if (model.U_VendorCode != null) udo.U_VendorCode = model.U_VendorCode;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Project != null) udo.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_LInfo1 != null) udo.U_LInfo1 = model.U_LInfo1;
            if (model.U_LInfo2 != null) udo.U_LInfo2 = model.U_LInfo2;
            if (model.U_LInfo3 != null) udo.U_LInfo3 = model.U_LInfo3;
            if (model.U_LInfo4 != null) udo.U_LInfo4 = model.U_LInfo4;
            if (model.U_LInfo5 != null) udo.U_LInfo5 = model.U_LInfo5;
            if (model.U_LInfo6 != null) udo.U_LInfo6 = model.U_LInfo6;
            if (model.U_LInfo7 != null) udo.U_LInfo7 = model.U_LInfo7;
            if (model.U_LInfo8 != null) udo.U_LInfo8 = model.U_LInfo8;
            if (model.U_Info1 != null) udo.U_Info1 = model.U_Info1;
            if (model.U_Info2 != null) udo.U_Info2 = model.U_Info2;
            if (model.U_Info3 != null) udo.U_Info3 = model.U_Info3;
            if (model.U_Info4 != null) udo.U_Info4 = model.U_Info4;
            if (model.U_Info5 != null) udo.U_Info5 = model.U_Info5;
            if (model.U_Info6 != null) udo.U_Info6 = model.U_Info6;
            if (model.U_Info7 != null) udo.U_Info7 = model.U_Info7;
            if (model.U_Info8 != null) udo.U_Info8 = model.U_Info8;
            if (model.U_Wrnng != null) udo.U_Wrnng = model.U_Wrnng;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinAbs.HasValue) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_RWhsCode != null) udo.U_RWhsCode = model.U_RWhsCode;
            if (model.U_RBinAbs.HasValue) udo.U_RBinAbs = model.U_RBinAbs.Value;
            if (model.U_WarningTable.HasValue) udo.U_WarningTable = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_WarningTable.Value);
            if (model.U_WarningField != null) udo.U_WarningField = model.U_WarningField;
            if (model.U_WarningSqlVariable != null) udo.U_WarningSqlVariable = model.U_WarningSqlVariable;
            if (model.U_IsWarnSqlEnabled.HasValue) udo.U_IsWarnSqlEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsWarnSqlEnabled.Value);
            if (model.U_WarningSqlQuery != null) udo.U_WarningSqlQuery = model.U_WarningSqlQuery;
            if (model.U_ResourceImage != null) udo.U_ResourceImage = model.U_ResourceImage;
            if (model.U_IssueMthd.HasValue) udo.U_IssueMthd = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueMthd.Value);
            if (model.U_AvailbleResources.HasValue) udo.U_AvailbleResources = model.U_AvailbleResources.Value;

            // Header user fields are written after both the indexer writes and the typed writes.
            UDFsToUdo(udo, model, true);
            // A null Properties list adds nothing, but the WithDefauls step below still applies.
            model.Properties ??= new();

            var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, all starting property rows are removed from the highest
            // position down before the model rows go in.
            if (!model.WithDefauls.Value)
                foreach (var childBean in propertiesMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.Properties).DelRowAtPos(childBean);

            // Each model property row is appended in order.
            model.Properties.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceProperties properties) =>
            {
                ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                // The last row is reused if empty; otherwise Add creates and the next call selects
                // a new one.
                if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Properties).Add();
                    ((IUDOChildBean)udo.Properties).SetCurrentLine(((IUDOChildBean)udo.Properties).Count - 1);
                }

                // U_RscCode and U_LineNum are copied from the model as given, without a null
                // check, so the new row carries the model's line number.
                udo.Properties["U_RscCode"] = properties.U_RscCode;
                udo.Properties["U_LineNum"] = properties.U_LineNum;
                if (properties.U_PrpCode != null) udo.Properties.U_PrpCode = properties.U_PrpCode;
                if (properties.U_PrpConType.HasValue) udo.Properties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_PrpConType.Value);
                if (properties.U_PrpConValue.HasValue) udo.Properties.U_PrpConValue = properties.U_PrpConValue.Value;
                if (properties.U_PrpConValueTo.HasValue) udo.Properties.U_PrpConValueTo = properties.U_PrpConValueTo.Value;
                if (properties.U_WordCode != null) udo.Properties.U_WordCode = properties.U_WordCode;
                if (properties.U_Remarks != null) udo.Properties.U_Remarks = properties.U_Remarks;
                if (properties.U_UnitOfMeasure != null) udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;

                // Property row user fields are written to the cursor row.
                UDFsToUdo(udo.Properties, properties, true);
            });

            // A null Attachments list is replaced with an empty one, so no attachment rows are
            // appended.
            model.Attachments ??= new();

            // The attachment positions are read for the optional clearing step.
            var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, existing attachment rows are removed, highest position
            // first.
            if (!model.WithDefauls.Value)
                foreach (var childBean in attachmentsMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.Attachments).DelRowAtPos(childBean);

            // Every model attachment is appended as a new row.
            model.Attachments.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceAttachments attachments) =>
            {
                ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                // An empty last row is filled; a filled one causes Add followed by a move to the
                // new last line.
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Attachments).Add();
                    ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
                }

                // Code, Object, LogInst and U_LineNum are written unconditionally through the
                // indexer, so the new row takes the model's values for them.
                udo.Attachments["Code"] = attachments.Code;
                udo.Attachments["Object"] = attachments.Object;
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;
                // The file location fields and the date keep the same null guards as in FillNew.
                if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_Path != null) udo.Attachments.U_Path = attachments.U_Path;
                if (attachments.U_FileName != null) udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate.HasValue) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;

                // Attachment user fields are written last for the row.
                UDFsToUdo(udo.Attachments, attachments, true);
            });

            // A null LinkedTools list means no linked tool rows are appended.
            model.LinkedTools ??= new();

            // The linked tool positions are taken for the clearing step.
            var linkedToolsMasterBean = (udo.LinkedTools as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing linked tool row is deleted before
            // appending.
            if (!model.WithDefauls.Value)
                foreach (var childBean in linkedToolsMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.LinkedTools).DelRowAtPos(childBean);

            // Each model linked tool becomes a new row in list order.
            model.LinkedTools.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourceLinkedTools linkedTools) =>
            {
                ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                // This is the same append step: reuse the empty last row, or add one.
                if ((udo.LinkedTools as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.LinkedTools).Add();
                    ((IUDOChildBean)udo.LinkedTools).SetCurrentLine(((IUDOChildBean)udo.LinkedTools).Count - 1);
                }

                // The line number is copied raw from the model, so the row keeps the model's
                // numbering.
                udo.LinkedTools["U_LineNum"] = linkedTools.U_LineNum;
                // The tool code is written only when present.
                if (linkedTools.U_LinkToolCode != null) udo.LinkedTools.U_LinkToolCode = linkedTools.U_LinkToolCode;

                // Linked tool user fields follow the fixed fields.
                UDFsToUdo(udo.LinkedTools, linkedTools, true);
            });

            // A null PlanningInformation list appends no planning rows.
            model.PlanningInformation ??= new();

            // The planning positions are read for the optional clearing step.
            var planningInformationMasterBean = (udo.PlanningInformation as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, all starting planning rows are removed from the highest
            // position down.
            if (!model.WithDefauls.Value)
                foreach (var childBean in planningInformationMasterBean.Select((IUDOChildBean i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((int i) => i).ToList())
                    ((IUDOChildBean)udo.PlanningInformation).DelRowAtPos(childBean);

            // Each model planning row is appended in order.
            model.PlanningInformation.ForEach((AppEngine.Plugin.Models.Models.Resource.ResourcePlanningInformation planningInformation) =>
            {
                ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                // The empty last planning row is reused, or a new one is added and selected.
                if ((udo.PlanningInformation as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.PlanningInformation).Add();
                    ((IUDOChildBean)udo.PlanningInformation).SetCurrentLine(((IUDOChildBean)udo.PlanningInformation).Count - 1);
                }

                // The line number is written raw through the indexer, as for the other child
                // tables in this method.
                udo.PlanningInformation["U_LineNum"] = planningInformation.U_LineNum;
                // The remaining planning fields are written only when present, with enums cast to
                // the API types by number.
                if (planningInformation.U_PlanningInfo != null) udo.PlanningInformation.U_PlanningInfo = planningInformation.U_PlanningInfo;
                if (planningInformation.U_Table.HasValue) udo.PlanningInformation.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(planningInformation.U_Table.Value);
                if (planningInformation.U_Field != null) udo.PlanningInformation.U_Field = planningInformation.U_Field;
                if (planningInformation.U_SqlVariable != null) udo.PlanningInformation.U_SqlVariable = planningInformation.U_SqlVariable;
                if (planningInformation.U_IsSqlQueryEnabled.HasValue) udo.PlanningInformation.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(planningInformation.U_IsSqlQueryEnabled.Value);
                if (planningInformation.U_SqlQuery != null) udo.PlanningInformation.U_SqlQuery = planningInformation.U_SqlQuery;

                // Planning row user fields are written last.
                UDFsToUdo(udo.PlanningInformation, planningInformation, true);
            });

            // Returns the same udo instance with header and child rows filled.
            return udo;
        }
    }
}
