/*
 * Records time and temperature entries against a resource line of a manufacturing order, with
 * child collections for lines and materials, and checks the order's state before each save.
 * BeforeAdd and BeforeUpdate first validate the order references and the resource, and may reject
 * lines when the order's operation enforces execution order. Where the order needs a status
 * change, they start a transaction and set the order to Started. They record in two fields whether
 * this bean opened that transaction, and AfterAdd and AfterUpdate read those fields to commit or
 * roll back. Each Before call must therefore be followed by its After call on the same instance.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{
    /// <summary>
    /// Time and Temp Reg Entry DocType 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
    internal class TimeTempRegEntry : UDOBean, ITimeTempRegEntry
    {
        #region Transaction Handling
        /// <summary>
        /// True when a transaction was already open before this bean's Before step ran. The After
        /// step then leaves committing or rolling back to the outer owner.
        /// </summary>
        private bool wasInTransaction;
        /// <summary>
        /// Result of IsMoStatusChangeRequired, stored by BeforeAdd or BeforeUpdate so the matching
        /// After method knows whether a transaction of its own may be pending.
        /// </summary>
        private bool updateRequired;
        #endregion Transaction Handling

        #region Properties

        /// <summary>
        /// Document Number
        /// </summary>
        public string Code
        {
            get
            {
                // Each property keeps no value of its own: it reads and writes the FieldDictionary
                // entry whose key is the field name.
                return FieldDictionary["Code"].Value;
            }

            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Document Entry
        /// </summary>
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }

            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        /// <summary>
        /// Origin Document Entry
        /// </summary>
        public int U_BaseEntry
        {
            get
            {
                return FieldDictionary["U_BaseEntry"].Value;
            }

            set
            {
                FieldDictionary["U_BaseEntry"].Value = value;
            }
        }

        /// <summary>
        /// Origin Document Line
        /// </summary>
        public int U_BaseNum
        {
            get
            {
                return FieldDictionary["U_BaseNum"].Value;
            }

            set
            {
                FieldDictionary["U_BaseNum"].Value = value;
            }
        }

        /// <summary>
        /// Document Date
        /// </summary>
        public DateTime U_DocDate
        {
            get
            {
                return FieldDictionary["U_DocDate"].Value;
            }

            set
            {
                FieldDictionary["U_DocDate"].Value = value;
            }
        }

        /// <summary>
        /// Resource Code
        /// </summary>
        public string U_RscCode
        {
            get
            {
                return FieldDictionary["U_RscCode"].Value;
            }

            set
            {
                FieldDictionary["U_RscCode"].Value = value;
            }
        }

        /// <summary>
        /// Resource Line
        /// </summary>
        public int U_RscLine
        {
            get
            {
                return FieldDictionary["U_RscLine"].Value;
            }

            set
            {
                FieldDictionary["U_RscLine"].Value = value;
            }
        }

        /// <summary>
        /// Status
        /// </summary>
        public string U_Status
        {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }

            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }

        /// <summary>
        /// Operation Code
        /// </summary>
        public string U_OprCode
        {
            get
            {
                return FieldDictionary["U_OprCode"].Value;
            }

            set
            {
                FieldDictionary["U_OprCode"].Value = value;
            }
        }

        /// <summary>
        /// Operation Name
        /// </summary>
        public string U_OprName
        {
            get
            {
                return FieldDictionary["U_OprName"].Value;
            }

            set
            {
                FieldDictionary["U_OprName"].Value = value;
            }
        }

        /// <summary>
        /// Operation Sequence
        /// </summary>
        public int U_OprSequence
        {
            get
            {
                return FieldDictionary["U_OprSequence"].Value;
            }

            set
            {
                FieldDictionary["U_OprSequence"].Value = value;
            }
        }

        /// <summary>
        /// Employee ID
        /// </summary>
        public int U_EmplID
        {
            get
            {
                return FieldDictionary["U_EmplID"].Value;
            }

            set
            {
                FieldDictionary["U_EmplID"].Value = value;
            }
        }

        /// <summary>
        /// Parent Code
        /// </summary>
        public string U_ParentCode
        {
            get
            {
                return FieldDictionary["U_ParentCode"].Value;
            }

            set
            {
                FieldDictionary["U_ParentCode"].Value = value;
            }
        }

        /// <summary>
        /// Labour Code
        /// </summary>
        public string U_LabourCode
        {
            get
            {
                return FieldDictionary["U_LabourCode"].Value;
            }

            set
            {
                FieldDictionary["U_LabourCode"].Value = value;
            }
        }

        /// <summary>
        /// Remark
        /// </summary>
        public string U_Remark
        {
            get
            {
                return FieldDictionary["U_Remark"].Value;
            }

            set
            {
                FieldDictionary["U_Remark"].Value = value;
            }
        }

        #endregion Properties

        #region Childs

        /// <summary>
        /// Lines
        /// </summary>
        public ITimeTempRegLines Lines
        {
            get
            {
                // Children are looked up by the short keys registered in the constructor. The as
                // cast yields null if the current child is not an ITimeTempRegLines.
                return Childs["zm"].CurrentChild as ITimeTempRegLines;
            }

            set
            {
                // A value that is not a ChildBeans is stored as null because of the as cast.
                Childs["zm"].CurrentChild = value as ChildBeans;
            }
        }

        /// <summary>
        /// Materials
        /// </summary>
        public ITimeTempMaterials Materials
        {
            get
            {
                return Childs["mat"].CurrentChild as ITimeTempMaterials;
            }

            set
            {
                Childs["mat"].CurrentChild = value as ChildBeans;
            }
        }

        #endregion Childs

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTempRegEntry"/> class.
        /// </summary>
        public TimeTempRegEntry()
            : base()
        {
            // Both dictionaries are created here before any child is added. ChildDictionary maps
            // each child table name to the key under which Childs holds that child's bean
            // collection.
            NewMechanism = true;
            UDOCode = "CT_PF_TimeTempEntr";
            TableName = "CT_PF_OTRT";
            //UDOBeans which get create together with this bean
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            // The "zm" and "mat" keys must stay in step with the Lines and Materials properties,
            // which read Childs by these same keys.
            ChildDictionary.Add("CT_PF_TRT1", "zm");
            Childs.Add(
                "zm",
                new TimeTempRegLines(true, this));
            ChildDictionary.Add("CT_PF_TRT2", "mat");
            Childs.Add(
                "mat",
                new TimeTempRegMaterials(true, this));
        }
        #endregion constructor
        /// <summary>
        /// Runs the stored query only when at least one line has U_Type "R" or "S". The order entry
        /// and resource line are its parameters.
        /// </summary>
        private void UpdateOperationStatusIfNeeded()
        {
            if ((Lines.Any(p => p.U_Type == "R" || p.U_Type == "S")))
            {
                var query = QueryResourceManager.GetResurce("CT_PF_StartOperationOnMorIfNeeded");
                var qm = new QueryManager { CommandText = query };
                qm.AddParameter("DocEntry", U_BaseEntry);
                qm.AddParameter("LineNum", U_RscLine);
                // The query is run only for its effect on the database; the result is disposed
                // without being read.
                using (var tmpResult = qm.Execute(Token))
                {
                }
            }
        }
        #region Events/Code/Overrides

        /// <summary>
        /// This method is called before the bean is added to the database
        /// </summary>
        /// <returns></returns>
        protected override bool BeforeAdd()
        {
            try
            {
                // Both references must be positive; for example, U_BaseEntry 12 with U_RscLine 0
                // throws before any database check runs.
                if (U_BaseEntry <= 0 || U_RscLine <= 0)
                {
                    throw new UDOException("No References to Document ", UdoTableName);
                }

                // The availability check needs an active ("Y") resource row for this order and
                // line. The active check then rejects open lines on a row marked "N".
                CheckResourceAvailability();
                CheckResourceActive();

                // A Code is generated only when none was supplied, and Name is set to the same
                // value. An explicit Code is kept as given.
                if (string.IsNullOrEmpty(Code))
                {
                    var generator = new UDOCodeGeneratorEx(this, false, "Code");
                    Code = generator.NextCode();
                    Name = Code;
                }

                // The order's operation row for U_OprCode decides whether execution order is
                // enforced. The comparison ignores case, so "y" also enforces it. A null result
                // does not match, so the checks below are skipped.
                if ("Y".Equals(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR12", "U_ForceExecOrder", new[] { "DocEntry", "U_OprCode" }, new object[] { U_BaseEntry.ToString(), U_OprCode }), StringComparison.CurrentCultureIgnoreCase))
                {
                    // The order check matters only if some line has a start date set but its end
                    // date still at DateTime.MinValue, meaning an interval is open.
                    if (Lines.Any(p => p.U_StartDate != DateTime.MinValue && p.U_EndDate == DateTime.MinValue))
                    {
                        string lastOperationBlockType = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_PDCBlockTimeType");
                        var q = QueryResourceManager.GetResurce("CanStartOperation");

                        // The line number of the operation row matching U_OprCode is passed as
                        // MorLineNum to the CanStartOperation query. Its CanStart column set to 1
                        // means the operation may start.
                        int previousOperationLineNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_MOR12", "U_LineNum", new[] { "DocEntry", "U_OprCode" }, new object[] { U_BaseEntry.ToString(), U_OprCode });
                        bool canStart = false;
                        var qm = new QueryManager { CommandText = q };
                        qm.AddParameter("MorEntry", U_BaseEntry);
                        qm.AddParameter("MorLineNum", previousOperationLineNum);
                        using (var result = qm.Execute(this.Token))
                            if (result.Fields.Item("CanStart").Value == 1)
                            {
                                canStart = true;
                            }

                        // When starting is not allowed, block type "A" rejects every open
                        // interval. Any other block type rejects only an open interval on a line
                        // of type "R". For example, with type "B" an open "S" line passes, while
                        // an open "R" line throws.
                        if (!canStart)
                        {
                            if (lastOperationBlockType.Equals("A", StringComparison.CurrentCultureIgnoreCase))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PreviousOperationIsNotFinished"));
                            }

                            if (Lines.Any(p => p.U_Type == "R" && p.U_StartDate != DateTime.MinValue && p.U_EndDate == DateTime.MinValue))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PreviousOperationIsNotFinished"));
                            }
                        }
                    }
                }

                // Both fields are reset on every call so values from an earlier save cannot leak
                // into the After step.
                updateRequired = IsMoStatusChangeRequired();
                wasInTransaction = false;
                if (updateRequired)
                {
                    try
                    {
                        // The transaction is opened here only if none exists, so ChangeStatusInMor
                        // and the bean's own save commit or roll back together in AfterAdd.
                        wasInTransaction = ConnectionHolder.InTransaction(Token);
                        if (!wasInTransaction)
                        {
                            ConnectionHolder.StartTransaction(Token);
                        }

                        ChangeStatusInMor();
                    }
                    catch (Exception)
                    {
                        // If starting the transaction or the status change fails, only a
                        // transaction this call opened is rolled back. An outer caller's
                        // transaction is left to that caller.
                        if (!wasInTransaction && ConnectionHolder.InTransaction(Token))
                        {
                            ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                    }
                }

                // Runs for each add, whether or not the order status was changed above.
                UpdateOperationStatusIfNeeded();
                return base.BeforeAdd();
            }
            finally
            {
            }
        }

        private void CheckResourceAvailability()
        {
            // Throws when no active row exists in the order's resource table for this order and
            // resource line, including when the query returns null or an empty string.
            if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR16", "U_RscCode", new[] { "U_LineNum", "DocEntry", "U_Active" }, new object[] { U_RscLine, U_BaseEntry, "Y" })))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CheckResource"));
            }
        }

        private void CheckResourceActive()
        {
            // Only a row explicitly marked "N" is checked. Here both DateTime.MinValue and
            // DateTime.MaxValue count as unset dates, so a line with a real start and no real end
            // counts as started.
            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR16", "U_Active", new[] { "U_LineNum", "DocEntry" }, new object[] { U_RscLine, U_BaseEntry }) == "N")
            {
                if (Lines.Any(p => (p.U_StartDate != DateTime.MinValue && p.U_StartDate != DateTime.MaxValue) && (p.U_EndDate == DateTime.MinValue || p.U_EndDate == DateTime.MaxValue)))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_PDCCantStartOnInactiveRsc"));
                }
            }
        }

        /// <summary>
        /// This method is called after a bean is added to the database, and after the 'BeforeAdd' method.
        /// </summary>
        /// <param name="sucess">Flag which informs whether the operation finished with success or not.</param>
        public override void AfterAdd(bool sucess)
        {
            try
            {
                // A commit or rollback happens only when this bean opened the transaction, a
                // status change was needed, and the transaction is still open. The success flag
                // then picks commit or rollback.
                if (!wasInTransaction && updateRequired && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, sucess ? SAPbobsCOM.BoWfTransOpt.wf_Commit : SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }

                base.AfterAdd(sucess);
            }
            finally
            {
            }
        }

        /// <summary>
        /// This method is called before the bean is updated in the database
        /// </summary>
        /// <returns></returns>
        protected override bool BeforeUpdate()
        {
            try
            {
                // Same reference rule as BeforeAdd. Unlike add, update neither checks resource
                // availability nor generates a Code.
                if (U_BaseEntry <= 0 || U_RscLine <= 0)
                {
                    throw new UDOException("No References to Source Document ", UdoTableName);
                }

                // The inactive resource check runs only while the entry's status is "O", in any
                // case. Equals is called on U_Status, so it must not be null here.
                if (U_Status.Equals("O", StringComparison.InvariantCultureIgnoreCase))
                {
                    CheckResourceActive();
                }

                updateRequired = IsMoStatusChangeRequired();
                wasInTransaction = false;

                // This repeats the execution order check from BeforeAdd. Here the null or empty
                // result is tested explicitly before comparing with "Y".
                var doForceOrder = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR12", "U_ForceExecOrder", new[] { "DocEntry", "U_OprCode" }, new object[] { U_BaseEntry.ToString(), U_OprCode });
                if ((!string.IsNullOrEmpty(doForceOrder) && doForceOrder.Equals("Y", StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (Lines.Any(p => p.U_StartDate != DateTime.MinValue && p.U_EndDate == DateTime.MinValue))
                    {
                        string lastOperationBlockType = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_PDCBlockTimeType");
                        var q = QueryResourceManager.GetResurce("CanStartOperation");

                        int previousOperationLineNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_MOR12", "U_LineNum", new[] { "DocEntry", "U_OprCode" }, new object[] { U_BaseEntry.ToString(), U_OprCode });
                        bool canStart = false;
                        var qm = new QueryManager { CommandText = q };
                        qm.AddParameter("MorEntry", U_BaseEntry);
                        qm.AddParameter("MorLineNum", previousOperationLineNum);
                        using (var result = qm.Execute(this.Token))
                            if (result.Fields.Item("CanStart").Value == 1)
                            {
                                canStart = true;
                            }

                        if (!canStart)
                        {
                            if (lastOperationBlockType.Equals("A", StringComparison.CurrentCultureIgnoreCase))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PreviousOperationIsNotFinished"));
                            }

                            if (Lines.Any(p => p.U_Type == "R" && p.U_StartDate != DateTime.MinValue && p.U_EndDate == DateTime.MinValue))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PreviousOperationIsNotFinished"));
                            }
                        }
                    }
                }
                // Same transaction handling as in BeforeAdd; wasInTransaction was reset above,
                // before the order check.
                if (updateRequired)
                {
                    try
                    {
                        wasInTransaction = ConnectionHolder.InTransaction(Token);
                        if (!wasInTransaction)
                        {
                            ConnectionHolder.StartTransaction(Token);
                        }

                        ChangeStatusInMor();
                    }
                    catch (Exception)
                    {
                        if (!wasInTransaction && ConnectionHolder.InTransaction(Token))
                        {
                            ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                    }
                }

                // As in BeforeAdd, the operation status query depends only on the line types, not
                // on whether the order status changed.
                UpdateOperationStatusIfNeeded();
                return base.BeforeUpdate();
            }
            finally
            {
            }
        }

        /// <summary>
        /// This method is called after a bean is updated in the database, and after the 'BeforeUpdate' method.
        /// </summary>
        /// <param name="sucess">Flag which informs whether the operation finished with success or not.</param>
        public override void AfterUpdate(bool sucess)
        {
            try
            {
                // Same rule as AfterAdd: only a transaction opened by BeforeUpdate is ended here.
                if (!wasInTransaction && updateRequired && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, sucess ? SAPbobsCOM.BoWfTransOpt.wf_Commit : SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }

                base.AfterUpdate(sucess);
            }
            finally
            {
            }
        }
        #endregion Events/Code/Overrides

        #region Helpers

        /// <summary>
        /// Returns true only when at least one line is filled and the order's header status is
        /// "RL". Otherwise it returns false, and with no filled lines no query is run.
        /// </summary>
        private bool IsMoStatusChangeRequired()
        {
            // Each line is cast to ChildBeans to call IsRowFilled, so only lines that hold data
            // can trigger a status change.
            if (!Lines.Any(p => (p as ChildBeans).IsRowFilled()))
            {
                return false;
            }

            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Status", "DocEntry", U_BaseEntry) == "RL")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the manufacturing order referenced by U_BaseEntry through the document factory,
        /// sets its status to Started and saves it. It runs inside the transaction opened by the
        /// calling Before method.
        /// </summary>
        private void ChangeStatusInMor()
        {
            IManufacturingOrder mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
            // The order key is passed as a string, converted from the integer U_BaseEntry.
            mo.GetByKey(U_BaseEntry.ToString());
            mo.U_Status = ManufacturingOrderStatus.Started;
            mo.Update();
        }

        #endregion Helpers
    }
}
