/*
 * Maps a simple production plan and its operation rows between API document interfaces and plugin
 * models. SimpleProductionPlanningOperationsSerializer maps one operation row on its own.
 * SimpleProductionPlanningSerializer maps the plan header and also walks its Operations collection
 * inline. On the document side, that collection acts as a cursor whose current line receives each
 * write, so every row edit is preceded by SetCurrentLine. Update reconciles rows by U_LineNum: it
 * deletes unmatched or empty rows, edits matched ones, and appends rows whose U_LineNum is 0.
 * FillNew and FillNewExtended clear existing rows unless WithDefauls is set, then append one row
 * per model operation.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SimpleProductionPlanning;
using CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SimpleProductionPlanning
{
    /**
     * UDO SimpleProductionPlanning Serializer
     */
    public class SimpleProductionPlanningOperationsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations, API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations>
    {
        /// <summary>
        /// Reads one row into a new model, copying each field unconditionally, including U_LineNum.
        /// </summary>
        public override Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations ToModel(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations udoChild)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations model = new Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations();
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            model.U_SppCode = udoChild.U_SppCode;
            model.U_MorDocEntry = udoChild.U_MorDocEntry;
            model.U_OprCode = udoChild.U_OprCode;
            model.U_StartTime = udoChild.U_StartTime;
            model.U_Remarks = udoChild.U_Remarks;
            
            // U_LineNum is what the plan serializer's Update uses to pair model rows with document
            // rows, so it must survive the round trip.
            model.U_LineNum = udoChild.U_LineNum;
            
            UDFsToModel(udoChild, model);
            
            return model;
        }
        /// <summary>
        /// Only non-null model fields are written. Nullable int and date values are cast only after
        /// the null check, because casting a null Nullable throws InvalidOperationException.
        /// </summary>
        public override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations Update(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations udoChild, Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_SppCode != null) udoChild.U_SppCode = model.U_SppCode;
            
            if (model.U_MorDocEntry != null) udoChild.U_MorDocEntry = (int)model.U_MorDocEntry;
            
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            
            if (model.U_StartTime != null) udoChild.U_StartTime = (System.DateTime)model.U_StartTime;
            
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udoChild, model);
            
            return udoChild;
        }
        /// <summary>
        /// Writes the same fields as Update. U_LineNum is not written here; only FillNewExtended
        /// sets it.
        /// </summary>
        public override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations FillNew(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations udoChild, Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_SppCode != null) udoChild.U_SppCode = model.U_SppCode;
            
            if (model.U_MorDocEntry != null) udoChild.U_MorDocEntry = (int)model.U_MorDocEntry;
            
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            
            if (model.U_StartTime != null) udoChild.U_StartTime = (System.DateTime)model.U_StartTime;
            
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udoChild, model);
            
            return udoChild;
        }
        protected override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations FillNewExtended(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations udoChild, Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // Object, LogInst and U_LineNum go through the string indexer and are written even
            // when null.
            udoChild["Object"]= model.Object;
            udoChild["LogInst"]= model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            
            if (model.U_SppCode != null) udoChild.U_SppCode = model.U_SppCode;
            
            if (model.U_MorDocEntry != null) udoChild.U_MorDocEntry = (int)model.U_MorDocEntry;
            
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            
            if (model.U_StartTime != null) udoChild.U_StartTime = (System.DateTime)model.U_StartTime;
            
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udoChild, model);
            
            return udoChild;
        }
    }
    /**
     * UDO SimpleProductionPlanning Serializer
     */
    public class SimpleProductionPlanningSerializer : ProcessForceUdoBeanSerializer<Models.Models.SimpleProductionPlanning.SimpleProductionPlanning, API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning>
    {
        /// <summary>
        /// Builds the header model and then one operation model per filled document row.
        /// </summary>
        public override Models.Models.SimpleProductionPlanning.SimpleProductionPlanning ToModel(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning udo)
        {
            Models.Models.SimpleProductionPlanning.SimpleProductionPlanning model = new Models.Models.SimpleProductionPlanning.SimpleProductionPlanning();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_SppCode = udo.U_SppCode;
            model.U_SppName = udo.U_SppName;
            model.U_SppRscCode = udo.U_SppRscCode;
            model.U_SppDate = udo.U_SppDate;
            
            UDFsToModel(udo, model);
            
            // Operations is always a new list, so a plan whose rows are all empty yields an empty
            // list, not null.
            model.Operations = new List<Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations>();
            // Rows where IsRowFilled is false are skipped. For example, three rows with an empty
            // last one give two models. ToList is needed because ForEach is a List method. Each
            // row gets the same fields the operations serializer's ToModel copies.
            udo.Operations.Where(udoOperations => ((API.Core.IAdvancedUDOChildBean)udoOperations).IsRowFilled()).ToList().ForEach(udoOperations =>
            {
                var operationsModel = new Models.Models.SimpleProductionPlanning.SimpleProductionPlanningOperations();
                model.Operations.Add(operationsModel);
                
                operationsModel.Object = udoOperations.Object;
                operationsModel.LogInst = udoOperations.LogInst;
                operationsModel.U_SppCode = udoOperations.U_SppCode;
                operationsModel.U_MorDocEntry = udoOperations.U_MorDocEntry;
                operationsModel.U_OprCode = udoOperations.U_OprCode;
                operationsModel.U_StartTime = udoOperations.U_StartTime;
                operationsModel.U_Remarks = udoOperations.U_Remarks;
                
                operationsModel.U_LineNum = udoOperations.U_LineNum;
                
                UDFsToModel(udoOperations, operationsModel);
            });
            return model;
        }
        /// <summary>
        /// Header fields follow the non-null rule, then the rows are reconciled against the model's
        /// Operations.
        /// </summary>
        public override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning Update(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning udo, Models.Models.SimpleProductionPlanning.SimpleProductionPlanning model)
        {
         
             if (model.U_SppCode != null) udo.U_SppCode = model.U_SppCode;
             
             if (model.U_SppName != null) udo.U_SppName = model.U_SppName;
             
             if (model.U_SppRscCode != null) udo.U_SppRscCode = model.U_SppRscCode;
             
             if (model.U_SppDate != null) udo.U_SppDate = (System.DateTime)model.U_SppDate;
             
            UDFsToUdo(udo, model);
                       
            // A null list is treated as empty. Every existing row then fails the match below and
            // is deleted.
            if (model.Operations == null) model.Operations = new List<SimpleProductionPlanningOperations>();
            // Childs gives the row objects, which are used both to choose deletions and to look up
            // rows by U_LineNum.
            var operationsMasterBean = (udo.Operations as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            
            foreach (var i in operationsMasterBean.Where(childBean => !model.Operations.Any(operations => childBean.U_LineNum == operations.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Operations.DelRowAtPos(i);
            }
            
            model.Operations.ForEach(operations => {
                API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations u = null;
                
                if (operations.U_LineNum == 0)
                {
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                    if ((udo.Operations as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                      udo.Operations.Add();
                      udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                    }
                    // The collection itself is the write target, so the field writes below land on
                    // the line just made current.
                    u = udo.Operations;
                }
                else
                {
                    // A nonzero U_LineNum must already exist on the document. If it does not,
                    // NotFoundException reports the interface's full name plus ".U_LineNum" and
                    // the missing value, and rows processed earlier in this loop keep their edits.
                    u = operationsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == operations.U_LineNum) as API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations;
                    if (u == null) {
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException($"{typeof(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanningOperations).FullName}.U_LineNum", $"{operations.U_LineNum}");
                    }
                }
                
                
                // Null fields on a model row leave the document row's existing values unchanged.
                if (operations.U_SppCode != null) u.U_SppCode = operations.U_SppCode;
                
                if (operations.U_MorDocEntry != null) u.U_MorDocEntry = (int)operations.U_MorDocEntry;
                
                if (operations.U_OprCode != null) u.U_OprCode = operations.U_OprCode;
                
                if (operations.U_StartTime != null) u.U_StartTime = (System.DateTime)operations.U_StartTime;
                
                if (operations.U_Remarks != null) u.U_Remarks = operations.U_Remarks;
                
                
                UDFsToUdo(u, operations);
            });
            
            
            return udo;
        }
        /// <summary>
        /// Header fields are written only when non-null. Each model operation is appended as a row,
        /// whatever its U_LineNum.
        /// </summary>
        public override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning FillNew(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning udo, Models.Models.SimpleProductionPlanning.SimpleProductionPlanning model)
        {
            
            if (model.U_SppCode != null) udo.U_SppCode = model.U_SppCode;

             if (model.U_SppName != null) udo.U_SppName = model.U_SppName;

             if (model.U_SppRscCode != null) udo.U_SppRscCode = model.U_SppRscCode;

             if (model.U_SppDate != null) udo.U_SppDate = (System.DateTime)model.U_SppDate;

            UDFsToUdo(udo, model);
                
            // A null list is treated as empty, so only the row clearing below can change the rows.
            if (model.Operations == null) model.Operations = new List<SimpleProductionPlanningOperations>();
            
            var operationsMasterBean = (udo.Operations as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // With WithDefauls false, every existing row is deleted, highest position first. With
            // it true, existing rows stay and model rows are appended after them, filling a
            // trailing empty row first.
            if (!model.WithDefauls.Value)
            {
                foreach (var i in operationsMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Operations.DelRowAtPos(i);
                }
            }
            
            model.Operations.ForEach(operations => { 
                // Moves to the last line and adds a row only if that line is already filled. This
                // lets the first model row reuse an empty default line.
                udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                if ((udo.Operations as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Operations.Add();
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                }
                
                
                if (operations.U_SppCode != null) udo.Operations.U_SppCode = operations.U_SppCode;
                
                if (operations.U_MorDocEntry != null) udo.Operations.U_MorDocEntry = (int)operations.U_MorDocEntry;
                
                if (operations.U_OprCode != null) udo.Operations.U_OprCode = operations.U_OprCode;
                
                if (operations.U_StartTime != null) udo.Operations.U_StartTime = (System.DateTime)operations.U_StartTime;
                
                if (operations.U_Remarks != null) udo.Operations.U_Remarks = operations.U_Remarks;
                
                
                // UDFsToUdo receives the collection, so it acts on the current line that was just
                // filled.
                UDFsToUdo(udo.Operations, operations);
            });
            
            return udo;
        }

        /// <summary>
        /// Follows FillNew, and also writes the system fields on the header and on each appended
        /// row.
        /// </summary>
        protected override API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning FillNewExtended(API.Documents.SimpleProductionPlanning.ISimpleProductionPlanning udo, Models.Models.SimpleProductionPlanning.SimpleProductionPlanning model)
        {
            // Header system fields are written through the indexer even when null.
            udo["Code"]= model.Code;
            udo["Name"]= model.Name;
            udo["DocEntry"]= model.DocEntry;
            udo["Object"]= model.Object;
            udo["LogInst"]= model.LogInst;
            udo["UserSign"]= model.UserSign;
            
            if (model.U_SppCode != null) udo.U_SppCode = model.U_SppCode;
            
            if (model.U_SppName != null) udo.U_SppName = model.U_SppName;
            
            if (model.U_SppRscCode != null) udo.U_SppRscCode = model.U_SppRscCode;
            
            if (model.U_SppDate != null) udo.U_SppDate = (System.DateTime)model.U_SppDate;
            
            UDFsToUdo(udo, model);

            if (model.Operations == null) model.Operations = new List<SimpleProductionPlanningOperations>();
            
            var operationsMasterBean = (udo.Operations as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // This uses the same clearing rule as FillNew: rows are kept only when WithDefauls is
            // true.
            if (!model.WithDefauls.Value)
            {
                foreach (var i in operationsMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Operations.DelRowAtPos(i);
                }
            }

            model.Operations.ForEach(operations =>
            {
                udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                if ((udo.Operations as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Operations.Add();
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                }
                // Each appended row gets Object, LogInst and the model's U_LineNum through the
                // indexer, unconditionally, before the non-null field writes.
                udo.Operations["Object"] = operations.Object;
                udo.Operations["LogInst"] = operations.LogInst;
                udo.Operations["U_LineNum"] = operations.U_LineNum;

                if (operations.U_SppCode != null) udo.Operations.U_SppCode = operations.U_SppCode;

                if (operations.U_MorDocEntry != null) udo.Operations.U_MorDocEntry = (int)operations.U_MorDocEntry;

                if (operations.U_OprCode != null) udo.Operations.U_OprCode = operations.U_OprCode;

                if (operations.U_StartTime != null) udo.Operations.U_StartTime = (System.DateTime)operations.U_StartTime;

                if (operations.U_Remarks != null) udo.Operations.U_Remarks = operations.U_Remarks;


                UDFsToUdo(udo.Operations, operations);
            });

            return udo;
        }
    }
}
