/*
 * Represents one operation row of a routing document and exposes it to the scheduler as an
 * operation task. Predecessors and successors are worked out from the parent routing's Relations
 * and Operations collections, reached through BaseUdo; predecessors are cached until Clean clears
 * them. Field properties read and write the row's FieldDictionary. Value-change handlers
 * registered in InitChild react to edits: choosing an operation code copies that operation's
 * settings, properties, resources and resource properties into the routing, and changing the
 * overlay id refreshes the shown overlay sequence. Rows added by the user get a sequence ten above
 * the current highest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal class RoutingOperations : ChildBeans, IRoutingOperations, IOperationTask
    {
        public CylaLia.ProcessForce.Scheduling.Task.TaskState TaskState { get; set; }


        /// <summary>
        /// Joins the operation code and its sequence, so code "CUT" with sequence 20 gives "CUT
        /// (20)".
        /// </summary>
        public string TextInfo { get { return String.Format("{0} ({1})", this.U_OprCode, this.U_OprSequence); } }

        /// <summary>
        /// Cached result of Predacessors; null means it is rebuilt on the next read, and Clean sets
        /// it back to null.
        /// </summary>
        private List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask> _templPredacessords;

        public int DocEntry { get; set; }

        #region IOperationTask Members

        public List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask> Sucessors
        {
            get
            {
                // Built fresh on every read, unlike the cached predecessors, so it always reflects
                // the current Relations and Operations rows.
                var result = new List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask>();

                var bomDoc = BaseUdo as IRouting;
                // A filled relation whose parent-line field points at this row names a successor
                // through its base line.
                foreach (var x in

                    bomDoc.Relations.Where(p => ((ChildBeans)p).IsRowFilled() && p.U_POprLine == this.U_LineNum))
                {
                    // This operation lookup does not require a filled row; a relation whose base
                    // line matches no operation is skipped.
                    var opr = bomDoc.Operations.FirstOrDefault(p => p.U_LineNum == x.U_BaseLine);
                    if (opr != null)
                        result.Add(opr as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);
                }


                // Operations whose overlay id equals this line number are successors as well, and
                // nothing removes duplicates, so an operation linked both ways appears twice.
                foreach (var x in

                    bomDoc.Operations.Where(p => p.U_OprOverlayId == this.U_LineNum))
                {
                    result.Add(x as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);
                }


                return result;
            }
            set { throw new NotImplementedException(); }
        }

        public List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask> Predacessors
        {
            get
            {
                // Three ways of finding predecessors are tried in order and only the first that
                // applies is used; the list is stored even when empty, so later reads skip the
                // work until Clean runs.
                if (_templPredacessords == null)
                {
                    var bomDoc = BaseUdo as IRouting;
                    var result = new List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask>();

                    // A starting operation keeps the empty list.
                    if (U_RelationType != OperationRelationType.StartingOperation)
                    {
                        if (U_HasRelations == YesNoType.Yes)
                        {
                            // Explicit relations take priority: each filled relation whose base
                            // line is this row points back to a predecessor through its
                            // parent-line field.
                            foreach (var x in
                                bomDoc.Relations.Where(
                                    p => ((ChildBeans)p).IsRowFilled() && p.U_BaseLine == this.U_LineNum))
                            {
                                var foundOprRelOper = bomDoc.Operations.FirstOrDefault(
                                    p => ((ChildBeans)p).IsRowFilled() && p.U_LineNum == x.U_POprLine);


                                if (foundOprRelOper != null)
                                    result.Add(foundOprRelOper as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);
                            }
                        }

                        else if (U_OprOverlayId > 0 && !String.IsNullOrEmpty(U_OprOverlayCode))
                        {
                            // With no relations, an operation that overlays another (nonzero
                            // overlay id and a non-empty overlay code) depends on the overlaid
                            // operation alone.
                            var found = bomDoc.Operations.FirstOrDefault(p => ((ChildBeans)p).IsRowFilled() && p.U_LineNum == U_OprOverlayId);

                            if (found != null)
                                result.Add(found as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);

                        }
                        else
                        {
                            // Otherwise the predecessor is the filled operation with the highest
                            // sequence below this one; with sequences 10, 20 and 30 and this row
                            // at 30, both 10 and 20 match, the maximum is 20 and that operation is
                            // added.
                            var foundList = bomDoc.Operations.Where(p => ((ChildBeans)p).IsRowFilled() && p.U_OprSequence < U_OprSequence);


                            if (foundList.Any())
                            {

                                var seq = foundList.Max(p => p.U_OprSequence);
                                // If several filled operations share that sequence, only the first
                                // in collection order is taken; the row with the lowest sequence
                                // finds no match and keeps an empty list.
                                var foundOperation = bomDoc.Operations.FirstOrDefault(p => ((ChildBeans)p).IsRowFilled() && p.U_OprSequence == seq);

                                if (foundOperation != null) result.Add(foundOperation as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);
                            }
                        }
                    }
                    _templPredacessords = result;
                }

                // Returns the same list instance until Clean clears it, so every caller sees one
                // shared list.
                return _templPredacessords;
                                
            }

            set { throw new NotImplementedException(); }
        }

        List<CylaLia.ProcessForce.Scheduling.Task.IResourceTask> CylaLia.ProcessForce.Scheduling.Task.IOperationTask.Childs
        {
            get
            {

                // Each read returns a new empty list, so this operation reports no resource tasks.
                var result=new List<CylaLia.ProcessForce.Scheduling.Task.IResourceTask>();

                return result;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IManufacturingOrderTask ManufacturingOrder
        {
            get
            {
                // Null when the parent document does not implement the manufacturing order task
                // interface.
                return BaseUdo as IManufacturingOrderTask;
            }
        }

        #endregion

        #region ITask Members

        public int DocNumber
        {
            get { throw new NotImplementedException(); }
        }

        public DateTime Start
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public DateTime Finish
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public CylaLia.ProcessForce.Scheduling.Task.IBaseTask Parent
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        /// <summary>
        /// Maps the stored relation type to the scheduler's type. StartingOperation and unset
        /// values both map to Standard.
        /// </summary>
        public RelationType RelationType
        {
            get
            {
                // FirstFinish and LastFinish keep their names, while Overloading becomes the
                // scheduler's Overload.
                switch (U_RelationType)
                {
                    case OperationRelationType.FirstFinish:
                        return RelationType.FirstFinish;
                    case OperationRelationType.LastFinish:
                        return RelationType.LastFinish;
                    case OperationRelationType.Overloading:
                        return RelationType.Overload;
                }

                return RelationType.Standard;
            }
        }


        /// <summary>
        /// Sprawdza czy aktywność można przesunąć.
        /// </summary>
        public bool CanMove()
        {
            // Always true, so the scheduler may move any routing operation.
            return true;

        }

        public List<CylaLia.ProcessForce.Scheduling.Task.IOperationTask> GetPossiblePredacessors()
        {
            throw new NotImplementedException();
        }

        private bool _isCleaning;

        /// <summary>
        /// Czyści wszystkie macierze relacji
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            // Predecessors and successors link back to this operation, so a recursive clean would
            // otherwise loop; a call that arrives while this clean is under way returns true at
            // once.
            if (_isCleaning) return true;
            _isCleaning = true;
            try
            {
                if (recurrentlyAll)
                {
                    // Reading Predacessors rebuilds the cache if it was empty, so the cached list
                    // is set for the third loop below.
                    foreach (var p in this.Predacessors)
                    {
                        p.Clean(recurrentlyAll);
                    }

                    foreach (var p in this.Sucessors)
                    {
                        p.Clean(recurrentlyAll);
                    }

                    // The cached list filled by the first loop is walked once more before it is
                    // dropped.
                    foreach (var p in this._templPredacessords)
                    {
                        p.Clean(recurrentlyAll);
                    }

                }
                // Dropping the cache makes Predacessors recompute from the current rows on its
                // next read.
                this._templPredacessords = null;
            }
            catch (Exception)
            {
                // Any exception from a neighbour's clean is reported as false, and in that case
                // the cache has not been dropped.
                return false;
            }
            finally
            {
                // Reset in every case so later calls are not turned away by the guard.
                _isCleaning = false;
            }

            return true;
        }

        #region RoutingOperations - DataDictionaryProps

        public string Code
        {
            // Each field property is a direct cast of the FieldDictionary entry, so the stored
            // value must already have the property's type.
            get { return (string)this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return (int)this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return (string)this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return (int)this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = value; }
        }

        [KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            // Marked as the key property and has no setter in this class.
            get { return (string)this.FieldDictionary["U_RtgCode"].Value; }
        }

        public int U_RtgOprCode
        {
            get { return (int)this.FieldDictionary["U_RtgOprCode"].Value; }
            set { this.FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public string U_OprCode
        {
            get { return (string)this.FieldDictionary["U_OprCode"].Value; }
            set { this.FieldDictionary["U_OprCode"].Value = value; }
        }

        public Int32 U_OprSequence
        {
            // Orders operations: Predacessors falls back to the nearest lower value and Added
            // spaces new rows ten apart.
            get { return (Int32)this.FieldDictionary["U_OprSequence"].Value; }
            set { this.FieldDictionary["U_OprSequence"].Value = value; }
        }

        public Int32 U_OprOverlayId
        {
            // Line number of the operation this one overlays; 0 means no overlay, and a change
            // refreshes DS_OperationOverlaySequence.
            get { return (Int32)this.FieldDictionary["U_OprOverlayId"].Value; }
            set { this.FieldDictionary["U_OprOverlayId"].Value = value; }
        }

        public string U_OprOverlayCode
        {
            get { return (string)this.FieldDictionary["U_OprOverlayCode"].Value; }
            set { this.FieldDictionary["U_OprOverlayCode"].Value = value; }
        }


        public double U_OprOverlayQty
        {
            get
            {
                // OnOprOverlayQtyValueChanging rejects negative values of this quantity.
                return (double)this.FieldDictionary["U_OprOverlayQty"].Value;
            }
            set { this.FieldDictionary["U_OprOverlayQty"].Value = value; }
        }
        public string U_Remarks
        {
            get { return (string)this.FieldDictionary["U_Remarks"].Value; }
            set { this.FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// The attribute pairs stored values 1 and 2 with the codes "Y" and "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_IgnoreYield
        {
            get { return (YesNoType)this.FieldDictionary["U_IgnoreYield"].Value; }
            set { this.FieldDictionary["U_IgnoreYield"].Value = value; }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_HasRelations
        {
            get
            {
                // Yes makes Predacessors use the Relations rows instead of overlay or sequence
                // order.
                return (YesNoType)this.FieldDictionary["U_HasRelations"].Value;
            }
            set { this.FieldDictionary["U_HasRelations"].Value = value; }
        }

        /// <summary>
        /// Stored values 1 to 5 pair with the codes "NO", "LF", "FF", "SO" and "OV".
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "NO", "LF", "FF", "SO", "OV" }, 1)]
        public OperationRelationType U_RelationType
        {
            get
            {
                // Read by Predacessors to skip starting operations and by RelationType for the
                // scheduler mapping.
                return (OperationRelationType)this.FieldDictionary["U_RelationType"].Value;
            }
            set { this.FieldDictionary["U_RelationType"].Value = value; }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_QCActive
        {
            get
            {
                return (YesNoType)this.FieldDictionary["U_QCActive"].Value;
            }
            set { this.FieldDictionary["U_QCActive"].Value = value; }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Rounding
        {
            get
            {
                return (YesNoType)this.FieldDictionary["U_Rounding"].Value;
            }

            set { this.FieldDictionary["U_Rounding"].Value = value; }
        }
        public string U_TestProtocolNo
        {
            get
            {
                return (string)this.FieldDictionary["U_TestProtocolNo"].Value;
            }
            set { this.FieldDictionary["U_TestProtocolNo"].Value = value; }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_ForceExecOrder
        {
            get
            {
                return (YesNoType)this.FieldDictionary["U_ForceExecOrder"].Value;
            }
            set { this.FieldDictionary["U_ForceExecOrder"].Value = value; }
        }

        #endregion

        #region Additional Props

        public string DS_OprName
        {
            get
            {
                // Display field declared in InitChild and filled from the operation's name when
                // the code changes.
                return (string)this.FieldDictionary["DS_OprName"].Value;
            }
            set { this.FieldDictionary["DS_OprName"].Value = value; }
        }

        public string DS_OperationOverlaySequence
        {
            get
            {                
                // Holds the overlaid operation's sequence as text, or empty, as set by
                // OnOprOverlayIdChanged.
                return (string)this.FieldDictionary["DS_OperationOverlaySequence"].Value;
            }
            set { this.FieldDictionary["DS_OperationOverlaySequence"].Value = value; }
        }
        #endregion


        #region IEnumerable<IRoutingOperations> Members

        public IEnumerator<IRoutingOperations> GetEnumerator()
        {
            // Enumeration is delegated to ChildBeansEnum wrapping this row object.
            return new ChildBeansEnum<IRoutingOperations>(this);
        }
        #endregion

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic one.
            return this.GetEnumerator();
        }

        #region ctors

        public RoutingOperations(ChildBeans child)
            : base(child)
        {
            return;
        }
        public RoutingOperations(bool master)
            : base(master)
        { }
        public RoutingOperations(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        { }
        #endregion

        #region Dynamic Events

        void OnOprOverlayQtyValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;

            // Reads the quantity from the row and throws a translated range exception instead of
            // setting cancel, so a negative value stops the change through the exception.
            if (U_OprOverlayQty < 0)
            {
                throw new OperationOverlayValueRnageException(Translation.GetTranslatedMessage("CT_PF_BOM_OperationOverlayValueValidation"));               
            }
        }

        void OnOprCodeValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;

            // An empty code returns before any checks.
            if (string.IsNullOrEmpty(U_OprCode))
            {
                return;
            }

            if (U_OprCode == null || (U_OprCode != null && this.U_OprCode != U_OprCode))
            {
                var prprLinesToDelete = new List<int>();
                var rscLinesToDelete = new List<int>();

                var mngDoc = this.BaseUdo as IRouting;


                var operationOverlayRelationsCount = mngDoc.Operations.Where(p => p.U_OprOverlayCode == this.U_OprCode && p.U_OprOverlayId == this.U_LineNum).Count();

                if (operationOverlayRelationsCount > 0)
                {
                    throw new RelatedOverlayOperationDetectedException(Translation.GetTranslatedMessage("CT_PF_BOM_CantChangeOperationOverlayRelationDetected"));    
                }

                #region Remove Operation Properties

                for (int i = 0; i < mngDoc.OperationProperties.Count; i++)
                {
                    mngDoc.OperationProperties.SetCurrentLine(i);

                    if (mngDoc.OperationProperties.U_RtgOprCode == this.U_RtgOprCode)
                    {
                        prprLinesToDelete.Add(i);
                    }
                }

                prprLinesToDelete.Reverse();
                foreach (var line in prprLinesToDelete)
                {
                    mngDoc.OperationProperties.DelRowAtPos(line);
                }

                #endregion

                prprLinesToDelete.Clear();

                #region Remove Operation Resources

                for (int i = 0; i < mngDoc.OperationResources.Count; i++)
                {
                    mngDoc.OperationResources.SetCurrentLine(i);

                    if (mngDoc.OperationResources.U_RtgOprCode == this.U_RtgOprCode)
                    {

                        #region Remove Resource Properties

                        var prprRscLinesToDelete = new List<int>();
                        for (int x = 0; x < mngDoc.OperationResourceProperties.Count; x++)
                        {
                            mngDoc.OperationResourceProperties.SetCurrentLine(x);

                            if (mngDoc.OperationResourceProperties.U_RtgOprCode == this.U_RtgOprCode)
                            {
                                prprRscLinesToDelete.Add(x);
                            }
                        }

                        prprRscLinesToDelete.Reverse();
                        foreach (var line in prprRscLinesToDelete)
                        {
                            mngDoc.OperationResourceProperties.DelRowAtPos(line);


                        }


                        #endregion

                        rscLinesToDelete.Add(i);
                    }
                }


                rscLinesToDelete.Reverse();
                foreach (var line in rscLinesToDelete)
                {
                    mngDoc.OperationResources.DelRowAtPos(line);
                }

                #endregion
            }
        }

        void OnOprCodeChanged(object sender, EventArgs e)
        {
            // An empty code leaves the row's existing data as it is.
            if (string.IsNullOrEmpty(U_OprCode))
            {
                return;
            }

            // A fresh Operation document is loaded by code; a nonzero result or any exception from
            // the lookup ends the handler with nothing copied.
            var operUdo = UdoFactoryClass.CreateDocument(
                this.Token, ObjectTypes.Operation) as IOperation;

            try
            {
                if (operUdo.GetByOprCode(U_OprCode) != 0)
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            try
            {
                ((this.BaseUdo as Routing)).ChangingFromUdo = true;


                #region Operation            


                // Set inside the try so the flag set above is cleared by the finally block even if
                // copying fails; the new number is one above the highest in the collection, so 3
                // becomes 4, and every copied child row is tagged with it.
                U_RtgOprCode = GetNextRtgOprCode();


                U_IgnoreYield = operUdo.U_IgnoreYield;
                U_Remarks = operUdo.U_Remarks;

                U_TestProtocolNo = operUdo.U_TestProtocolNo;
                U_QCActive = operUdo.U_QCActive;
                U_Rounding = operUdo.U_Rounding;

                U_ForceExecOrder = operUdo.U_ForceExecOrder;


                DS_OprName = operUdo.U_OprName;

                // Only user-defined fields present on both documents are copied, matched by name.
                foreach (var udfStr in operUdo.UDFItems.getUDFNames())
                {
                    if (this.UDFItems.getUDFNames().Contains(udfStr)) this.UDFItems.Item(udfStr).Value = operUdo.UDFItems.Item(udfStr).Value;
                }

                #endregion


                // Writes below go to the current row of each collection on the parent routing.
                var mng = (BaseUdo as IRouting);

                #region Operation Properties

                for (int i = 0; i < operUdo.OperationProperties.Count; i++)
                {
                    operUdo.OperationProperties.SetCurrentLine(i);
                    IOperationProperties item = operUdo.OperationProperties;

                    // Source rows without a property code are skipped.
                    if (!String.IsNullOrEmpty(item.U_PrpCode))
                    {
                        // A new row is added only when the current row already holds a property
                        // code; an empty current row is filled instead.
                        if (!String.IsNullOrEmpty(mng.OperationProperties.U_PrpCode)) mng.OperationProperties.Add();

                        mng.OperationProperties.U_RtgOprCode = this.U_RtgOprCode;
                        mng.OperationProperties.U_PrpCode = item.U_PrpCode;
                        mng.OperationProperties.U_PrpConType = item.U_PrpConType;
                        mng.OperationProperties.U_PrpConValue = item.U_PrpConValue;
                        mng.OperationProperties.U_PrpConValueTo = item.U_PrpConValueTo;
                        mng.OperationProperties.U_UnitOfMeasure = item.U_UnitOfMeasure;
                        mng.OperationProperties.U_WordCode = item.U_WordCode;
                        mng.OperationProperties.U_Remarks = item.U_Remarks;

                        foreach (var udfStr in item.UDFItems.getUDFNames())
                        {
                            if (mng.OperationProperties.UDFItems.getUDFNames().Contains(udfStr)) mng.OperationProperties.UDFItems.Item(udfStr).Value = item.UDFItems.Item(udfStr).Value;
                        }

                    }
                }

                #endregion

                #region Operation Resources

                for (int i = 0; i < operUdo.OperationResources.Count; i++)
                {
                    operUdo.OperationResources.SetCurrentLine(i);
                    IOperationResources itemRsc = operUdo.OperationResources;

                    // Resource rows without a resource code are skipped, and so are their resource
                    // properties.
                    if (!String.IsNullOrEmpty(itemRsc.U_RscCode))
                    {

                        if (!String.IsNullOrEmpty(mng.OperationResources.U_RscCode)) mng.OperationResources.Add();


                        mng.OperationResources.U_RtgOprCode = this.U_RtgOprCode;
                        // Computed after the routing operation number is set, so it counts
                        // resources already under this routing operation; with 1 and 2 present the
                        // new resource gets 3.
                        mng.OperationResources.U_RtgOprRscCode = GetNextRtgOprRscCode();
                        mng.OperationResources.U_RscCode = itemRsc.U_RscCode;
                        ((mng.OperationResources as RoutingOperationResources)).U_RscType = itemRsc.U_RscType;
                        mng.OperationResources.U_MachineCode = itemRsc.U_MachineCode;
                        mng.OperationResources.U_IsDefault = itemRsc.U_IsDefault;
                        mng.OperationResources.U_QueueTime = itemRsc.U_QueueTime;
                        mng.OperationResources.U_SetupTime = itemRsc.U_SetupTime;
                        mng.OperationResources.U_RunTime = itemRsc.U_RunTime;
                        mng.OperationResources.U_StockTime = itemRsc.U_StockTime;
                        mng.OperationResources.U_QueueRate = itemRsc.U_QueueRate;
                        mng.OperationResources.U_SetupRate = itemRsc.U_SetupRate;
                        mng.OperationResources.U_RunRate = itemRsc.U_RunRate;
                        mng.OperationResources.U_StockRate = itemRsc.U_StockRate;
                        mng.OperationResources.U_Remarks = itemRsc.U_Remarks;

                        mng.OperationResources.U_CycleCap = itemRsc.U_CycleCap;
                        mng.OperationResources.U_HasCycles = itemRsc.U_HasCycles;
                        mng.OperationResources.U_Project = itemRsc.U_Project;
                        mng.OperationResources.U_OcrCode = itemRsc.U_OcrCode;
                        mng.OperationResources.U_OcrCode2 = itemRsc.U_OcrCode2;
                        mng.OperationResources.U_OcrCode3 = itemRsc.U_OcrCode3;
                        mng.OperationResources.U_OcrCode4 = itemRsc.U_OcrCode4;
                        mng.OperationResources.U_OcrCode5 = itemRsc.U_OcrCode5;
                        mng.OperationResources.U_IssueType = itemRsc.U_IssueType;

                        foreach (var udfStr in itemRsc.UDFItems.getUDFNames())
                        {
                            if (mng.OperationResources.UDFItems.getUDFNames().Contains(udfStr)) mng.OperationResources.UDFItems.Item(udfStr).Value = itemRsc.UDFItems.Item(udfStr).Value;
                        }

                        // Resource properties come from the source operation for the resource on
                        // the current source line, matched on its operation and resource codes,
                        // and are linked to the new resource through the number just assigned,
                        // read back from the current resource row.
                        foreach (IOperationResourceProperties prp in operUdo.OperationResourceProperties.Where(p => p.U_OprCode == operUdo.OperationResources.U_OprCode && p.U_OprRscCode == operUdo.OperationResources.U_OprRscCode))
                        {
                            if (!String.IsNullOrEmpty(mng.OperationResourceProperties.U_PrpCode)) mng.OperationResourceProperties.Add();

                            mng.OperationResourceProperties.U_RtgOprCode = this.U_RtgOprCode;
                            mng.OperationResourceProperties.U_RtgOprRscCode = mng.OperationResources.U_RtgOprRscCode;
                            mng.OperationResourceProperties.U_PrpCode = prp.U_PrpCode;
                            mng.OperationResourceProperties.U_PrpConType = prp.U_PrpConType;
                            mng.OperationResourceProperties.U_PrpConValue = prp.U_PrpConValue;
                            mng.OperationResourceProperties.U_PrpConValueTo = prp.U_PrpConValueTo;
                            mng.OperationResourceProperties.U_UnitOfMeasure = prp.U_UnitOfMeasure;
                            mng.OperationResourceProperties.U_WordCode = prp.U_WordCode;
                            mng.OperationResourceProperties.U_Remarks = prp.U_Remarks;

                            foreach (var udfStr in prp.UDFItems.getUDFNames())
                            {
                                if (mng.OperationResourceProperties.UDFItems.getUDFNames().Contains(udfStr)) mng.OperationResourceProperties.UDFItems.Item(udfStr).Value = prp.UDFItems.Item(udfStr).Value;
                            }
                        }
                    }
                }

                #endregion
            }
            finally
            {
                ((BaseUdo as Routing)).ChangingFromUdo = false;
            }
        }

        private void OnOprOverlayIdChanged(object sender, EventArgs e)
        {
            // Zero means no overlay, so the displayed sequence is cleared.
            if (U_OprOverlayId == 0)
            {
                DS_OperationOverlaySequence = string.Empty;

                return;
            }

            // Looks up by line number among all operation rows, filled or not.
            var overlayedOperation = (this.BaseUdo as IRouting).Operations.FirstOrDefault(p => p.U_LineNum == this.U_OprOverlayId);

            // A missing line also clears the display; otherwise the sequence is shown as text, for
            // example "20".
            DS_OperationOverlaySequence = overlayedOperation == null ? string.Empty : overlayedOperation.U_OprSequence.ToString();
        }

        #endregion
        #region overrides

        public override bool IsRowFilled()
        {
            // A row counts as filled only once it has an operation code; Predacessors and Added
            // rely on this.
            return !String.IsNullOrEmpty(U_OprCode);
        }

        public override void InitChild()
        {

            // Sets the row-number data source and declares the two display fields before
            // base.InitChild runs, pairing each property name with a short data source name.
            RowNumUDS = "RowNumDS";
            var A = new UDSDeclaration("DS_OprName", "OprNameDS", typeof(string));
            UDSDeclaration.Add(A);
            var B = new UDSDeclaration("DS_OperationOverlaySequence", "OprOverlS", typeof(string));
            this.UDSDeclaration.Add(B);

            // The change handlers are attached here, so the hooks below fire only for rows that
            // went through InitChild.
            this.ValueChanging += new PropertyChangingEventHandler(RoutingOperations_ValueChanging);
            this.ValueChanged += new PropertyChangedEventHandler(RoutingOperations_ValueChanged);
            base.InitChild();
        }

        public override void Added(UdoEventArguments e)
        {
            // Internal adds and rows that already have a code keep their sequence; a row added by
            // the user gets the highest sequence plus 10, so with 10, 20 and 30 present it gets
            // 40.
            if (!e.Internal && !IsRowFilled())
            {
                U_OprSequence = this.GetMaxValue<int>("U_OprSequence") + 10;
            }
        }

        void RoutingOperations_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;

            // Only code and overlay quantity changes are checked; other properties pass with
            // cancel left false.
            switch (eventArgs.PropertyName)
            {
                case "U_OprCode":
                    OnOprCodeValueChanging(sender, eventArgs, out canel);
                    break;
                case "U_OprOverlayQty":
                    OnOprOverlayQtyValueChanging(sender, eventArgs, out canel);
                    break;
            }
        }

        void RoutingOperations_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // After a change, a new code pulls in the operation's data and a new overlay id
            // refreshes the displayed overlay sequence.
            switch (eventArgs.PropertyName)
            {
                case "U_OprCode":
                    OnOprCodeChanged(sender, eventArgs);
                    break;
                case "U_OprOverlayId":
                    OnOprOverlayIdChanged(sender, eventArgs);
                    break;
            }

        }

        public int GetNextRtgOprCode()
        {
            // Highest routing operation number in the collection plus one; with numbers 1 to 3
            // used, the result is 4.
            return this.GetMaxValue<int>("U_RtgOprCode") + 1;
        }

        public int GetNextRtgOprRscCode()
        {
            // Counts only resources with this row's routing code and routing operation number, so
            // numbering restarts for each operation.
            var allRsc = (this.BaseUdo as IRouting).OperationResources.Where(x => x.U_RtgCode == this.U_RtgCode && x.U_RtgOprCode == this.U_RtgOprCode).Select(x => x.U_RtgOprRscCode);

            // With no matching resources the result is 1.
            return (allRsc.Any() ? allRsc.Max() : 0) + 1;
        }

        #endregion

    }
}
