/*
 * Holds one routing row of a bill of materials and, when its routing code changes, pulls that
 * routing's whole structure into the bill's child collections. Every column is read and written by
 * name through FieldDictionary. InitChild registers the derived RtgName column and hooks the
 * ValueChanging and ValueChanged handlers. Before U_RtgCode changes, the code rejects a code
 * already used on another row and deletes the bill's routing operations that carry the old code.
 * After the change, it copies operations, resources, properties, resource properties and relations
 * from a Routing document. The owning BillOfMaterial's ChangingFromUdo flag is shared state that
 * mutes these handlers while copying, and most methods move the current line of shared child
 * collections and put it back afterwards.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Documents.Routing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// One line of the bill's routings child collection; the default and roll-up default flags are
    /// kept exclusive across its sibling lines by the change handlers below.
    /// </summary>
    internal class BillOfMaterialRouting : ChildBeans, IBillOfMaterialRouting
    {
        public string Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value as string;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                // The unboxing cast throws if the stored value is null or not an int, whereas the
                // string properties use "as" and yield null instead.
                return (int)this.FieldDictionary["LineId"].Value;
            }
            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value as string;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return (int)this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }

        /// <summary>
        /// Has only a getter, so this class never writes it; the attribute links it to the key name
        /// U_ItemCode.
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_BomCode
        {
            get
            {
                return this.FieldDictionary["U_BomCode"].Value as string;
            }
        }

        [KeyProperty("U_Revision")]
        public string U_RevCode
        {
            get
            {
                return this.FieldDictionary["U_RevCode"].Value as string;
            }
        }

        /// <summary>
        /// Reset to 1 by OnU_RtgCodeChanged each time a routing is copied into this row.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int U_NextRtgOprCode
        {
            get
            {
                return (int)this.FieldDictionary["U_NextRtgOprCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_NextRtgOprCode"].Value = value;
            }
        }

        /// <summary>
        /// Changing this value drives the duplicate check, the deletion of old operations and the
        /// routing copy through the ValueChanging and ValueChanged handlers.
        /// </summary>
        public string U_RtgCode
        {
            get
            {
                return this.FieldDictionary["U_RtgCode"].Value as string;
            }
            set
            {
                this.FieldDictionary["U_RtgCode"].Value = value;
            }
        }

        /// <summary>
        /// When set to "Y" with ChangingFromUdo clear, OnU_IsDefaultChanged sets every other row to
        /// "N".
        /// </summary>
        [System.ComponentModel.DefaultValue("N")]
        public string U_IsDefault
        {
            get
            {
                return this.FieldDictionary["U_IsDefault"].Value as string;
            }
            set
            {
                this.FieldDictionary["U_IsDefault"].Value = value;
            }
        }
        /// <summary>
        /// Kept exclusive across rows in the same way as U_IsDefault, by
        /// OnU_IsRollUpDefaultChanged.
        /// </summary>
        [System.ComponentModel.DefaultValue("N")]
        public string U_IsRollUpDefault
        {
            get
            {
                return this.FieldDictionary["U_IsRollUpDefault"].Value as string;
            }
            set
            {
                this.FieldDictionary["U_IsRollUpDefault"].Value = value;
            }
        }




        public DateTime U_ValidF
        {
            get
            {
                // Like the int properties, this cast throws when the stored value is null or of
                // another type.
                return (DateTime)this.FieldDictionary["U_ValidF"].Value;
            }
            set
            {
                this.FieldDictionary["U_ValidF"].Value = value;
            }
        }

        public DateTime U_ValidT
        {
            get
            {
                return (DateTime)this.FieldDictionary["U_ValidT"].Value;
            }
            set
            {
                this.FieldDictionary["U_ValidT"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value as string;
            }
            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }


        /// <summary>
        /// Both explicit interface enumerators forward to the public GetEnumerator, so every way of
        /// enumerating yields the same ChildBeansEnum over this object.
        /// </summary>
        IEnumerator<IBillOfMaterialRouting> IEnumerable<IBillOfMaterialRouting>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Typed as object and filled through the UDS declaration made in InitChild, not through a
        /// fixed string column.
        /// </summary>
        public object RtgName
        {
            get { return this.FieldDictionary["RtgName"].Value; }
            set { this.FieldDictionary["RtgName"].Value = value; }
        }
        public string U_TechInstructions
        {
            get
            {
                return this.FieldDictionary["U_TechInstructions"].Value as string;
            }
            set
            {
                this.FieldDictionary["U_TechInstructions"].Value = value;
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public new ChildBeansEnum<IBillOfMaterialRouting> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialRouting>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public BillOfMaterialRouting(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public BillOfMaterialRouting(bool master)
            : base(master)
        {
        }

        public BillOfMaterialRouting(ChildBeans beans)
            : base(beans)
        {
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override void InitChild()
        {
            // The row-number and RtgName declarations are set up before base.InitChild runs, and
            // the handlers are attached only after it returns.
            RowNumUDS = "RowNumDR";
            // Declares RtgName as a String column whose value comes from the RtgNameDS property of
            // this class.
            UDSDeclaration rtg = new UDSDeclaration("RtgName", "RtgNameDS", typeof(String));
            UDSDeclaration.Add(rtg);
            base.InitChild();
            // The handlers are attached after base initialisation, so they react only to changes
            // made from this point on.
            this.ValueChanged += new PropertyChangedEventHandler(this.BillOfMaterialRouting_ValueChanged);
            this.ValueChanging += new PropertyChangingEventHandler(this.BillOfMaterialRouting_ValueChanging);
        }

        /// <summary>
        /// Only U_RtgCode can be cancelled; for every other property cancel stays false.
        /// </summary>
        private void BillOfMaterialRouting_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_RtgCode":
                    this.OnBeforeU_RtgCodeChanged(sender, eventArgs, out canel);
                    break;
            }
        }
        /// <summary>
        /// Dispatches by property name; names other than these three are ignored.
        /// </summary>
        private void BillOfMaterialRouting_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_RtgCode":
                    this.OnU_RtgCodeChanged(sender, eventArgs);
                    break;
                case "U_IsDefault":
                    this.OnU_IsDefaultChanged(sender, eventArgs);
                    break;
                case "U_IsRollUpDefault":
                    this.OnU_IsRollUpDefaultChanged(sender, eventArgs);
                    break;
            }
        }

        public string DsRowNum
        {
            get
            {
                // Converts the zero-based CurrentPos into the one-based number shown to users, for
                // example CurrentPos 0 gives "1".
                return (CurrentPos + 1).ToString();
            }
        }

        public string RtgNameDS
        {
            get
            {
                // Looks the name up again on every read from the token and the current U_RtgCode;
                // nothing is cached.
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetRoutingName(Token, U_RtgCode);
            }
        }

        /// <summary>
        /// Reports whether any line other than the current one has the given code. It moves the
        /// current line of the master's child while searching and restores it before returning.
        /// </summary>
        private bool ContainsRtgCode(string RtgCode)
        {
            bool result = false;
            int pos = this.CurrentPos;
            // Checks every line without stopping at the first match, so the final SetCurrentLine
            // always runs with pos.
            for (int i = 0; i < MasterBean.Count; i++)
            {
                MasterBean.CurrentChild.SetCurrentLine(i);
                // Uses string ==, so a null or empty code also matches another line holding the
                // same null or empty value.
                if (i != pos && RtgCode == ((IBillOfMaterialRouting)this.MasterBean.CurrentChild).U_RtgCode)
                {
                    result = true;
                }
            }
            MasterBean.CurrentChild.SetCurrentLine(pos);
            return result;
        }

        /// <summary>
        /// Runs while U_RtgCode still holds its old value, with the incoming value available in
        /// e.NewValue.
        /// </summary>
        private void OnBeforeU_RtgCodeChanged(object sender, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;
            // Copies made by OnU_RtgCodeChanged set this flag, so the check and deletion are
            // skipped while that copy runs.
            if (((BillOfMaterial)this.BaseUdo).ChangingFromUdo == true)
            {
                return;
            }
            int pos = this.CurrentPos;
            for (int i = 0; i < MasterBean.Count; i++)
            {
                MasterBean.CurrentChild.SetCurrentLine(i);
                IBillOfMaterialRouting r = ((IBillOfMaterialRouting)this.MasterBean.CurrentChild);
                // An empty or null new value skips the duplicate check, so several rows may be
                // cleared without error.
                if (!string.IsNullOrEmpty((string)e.NewValue))
                {
                    if (r.U_RtgCode == (string)e.NewValue && i != pos)
                    {
                        // The current line is restored before throwing so the shared child
                        // collection is not left on another row; cancel is also set to true.
                        MasterBean.CurrentChild.SetCurrentLine(pos);
                        cancel = true;
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_RoutingCodeExist"), "Bill of Manufacturing");
                    }

                }

            }
            // Restores the line moved by the scan, so U_RtgCode below reads this row's old code
            // again.
            MasterBean.CurrentChild.SetCurrentLine(pos);
            if (!string.IsNullOrEmpty(U_RtgCode))
            {
                IBillOfMaterial bomUDO = (IBillOfMaterial)BaseUdo;

                // Collects the indexes of every operation line that carries the old code, across
                // the bill's whole operation collection.
                List<int> ids = new List<int>();
                for (int i = 0; i < bomUDO.RoutingOperations.Count; i++)
                {
                    bomUDO.RoutingOperations.SetCurrentLine(i);
                    if (bomUDO.RoutingOperations.U_RtgCode == U_RtgCode)
                    {
                        ids.Add(i);
                    }
                }

                // Deleting from the highest index down keeps the lower indexes valid; for ids [1,
                // 3, 4] the rows are removed as 4, 3, 1, whereas deleting 1 first would shift 3
                // and 4.
                ids.Reverse();

                foreach (var id in ids)
                {
                    bomUDO.RoutingOperations.DelRowAtPos(id);
                }
            }
        }
        /// <summary>
        /// Copies the routing named by the new U_RtgCode into the bill. The whole copy runs with
        /// ChangingFromUdo set, so changes it makes do not re-enter these handlers, and the finally
        /// block clears the flag even after an early return or exception.
        /// </summary>
        private void OnU_RtgCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (((BillOfMaterial)this.BaseUdo).ChangingFromUdo == true)
            {
                return;
            }
            ((BillOfMaterial)this.BaseUdo).ChangingFromUdo = true;
            try
            {
                // A fresh Routing document is created with this row's token and loaded by code
                // below.
                Documents.Routing.IRouting r = API.Core.Factory.UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.Routing) as Documents.Routing.IRouting;

                // Any nonzero result from GetByRtgCode stops the copy; the finally block still
                // restores the line and clears the flag.
                if (r.GetByRtgCode(U_RtgCode) != 0)
                {
                    return;
                }

                IBillOfMaterial bomUDO = (IBillOfMaterial)BaseUdo;
                // When exactly one routing row is filled, that row becomes both the default and
                // the roll-up default. Because ChangingFromUdo is already set, the IsDefault
                // handlers return at once if they are raised.
                if (bomUDO.Routings.Where(p => (p as BillOfMaterialRouting).IsRowFilled()).Count() == 1)
                {
                    U_IsDefault = "Y";
                    U_IsRollUpDefault = "Y";
                }

                // If another row already holds this code, nothing is copied.
                if (ContainsRtgCode(U_RtgCode))
                {
                    ((BillOfMaterial)this.BaseUdo).ChangingFromUdo = true;
                    return;
                }
                // Header remarks, technical instructions and user-defined fields come from the
                // routing document.
                U_Remarks = r.U_Remarks;
                U_TechInstructions = r.U_TechInstructions;
                // Copies only the user-defined fields that exist on both sides under the same
                // name; an exception on one field is ignored and the loop moves on to the next.
                foreach (string val in r.UDFItems.getUDFNames())
                {
                    try
                    {
                        if (UDFItems.Contains(val))
                        {
                            UDFItems.Item(val).Value = r.UDFItems.Item(val).Value;
                        }
                    }
                    catch
                    {
                    }
                }
               
                this.U_NextRtgOprCode = 1;
                // The copy loops below write into the current line and then call Add, so each
                // collection first moves to its last line and gets a fresh one if that line
                // already holds a key code.
                bomUDO.RoutingOperations.SetCurrentLine(bomUDO.RoutingOperations.Count - 1);
                if (!string.IsNullOrEmpty(bomUDO.RoutingOperations.U_OprCode))
                {
                    bomUDO.RoutingOperations.Add();
                }
                bomUDO.RoutingOperationResources.SetCurrentLine(bomUDO.RoutingOperationResources.Count - 1);
                if (!string.IsNullOrEmpty(bomUDO.RoutingOperationResources.U_RscCode))
                {
                    bomUDO.RoutingOperationResources.Add();
                }
                bomUDO.RoutingOperationProperties.SetCurrentLine(bomUDO.RoutingOperationProperties.Count - 1);
                if (!string.IsNullOrEmpty(bomUDO.RoutingOperationProperties.U_PrpCode))
                {
                    bomUDO.RoutingOperationProperties.Add();
                }
                bomUDO.RoutingsOperationResourceProperties.SetCurrentLine(bomUDO.RoutingsOperationResourceProperties.Count - 1);
                if (!string.IsNullOrEmpty(bomUDO.RoutingsOperationResourceProperties.U_PrpCode))
                {
                    bomUDO.RoutingsOperationResourceProperties.Add();
                }
                // Maps each source operation's U_LineNum to the U_LineNum of the bill line it was
                // copied into; overlay and relation references are translated through it.
                Dictionary<int, int> newLines = new Dictionary<int, int>();
                // Only filled source operations are copied, in ascending U_OprSequence order, so
                // an overlay target that comes earlier in sequence is already in newLines when it
                // is referenced.
                foreach (IRoutingOperations op in r.Operations.Where(p => ((RoutingOperations)p).IsRowFilled()).OrderBy(k => k.U_OprSequence))
                {
                    // Asked again for every operation, because each Add puts another line into the
                    // collection. The result becomes U_RtgOprCode of the operation and of all its
                    // resources and properties, which ties them together in the bill.
                    int maxKey = (bomUDO.RoutingOperations as BillOfMaterialRoutingOperations).GetMaxKey(U_RtgCode);
                    string opCode = op.U_OprCode;
                    // The source operation's own key is kept to find its resources and properties
                    // in the routing document.
                    int rtgOpCode = op.U_RtgOprCode;
                    bomUDO.RoutingOperations.U_RtgCode = U_RtgCode;
                    ((BillOfMaterialRoutingOperations)bomUDO.RoutingOperations).U_RtgOprCode = maxKey;
                    bomUDO.RoutingOperations.U_OprCode = op.U_OprCode;
                    newLines.Add(op.U_LineNum, bomUDO.RoutingOperations.U_LineNum);
                    bomUDO.RoutingOperations.U_OprOverlayCode = op.U_OprOverlayCode;
                    (bomUDO.RoutingOperations as BillOfMaterialRoutingOperations).U_HasRelations = op.U_HasRelations;
                    (bomUDO.RoutingOperations as BillOfMaterialRoutingOperations).U_RelationType = op.U_RelationType;
                    // An overlay id of 0 stays 0; any other id is translated through newLines, and
                    // the indexer throws if that operation was not copied earlier in this loop.
                    bomUDO.RoutingOperations.U_OprOverlayId = op.U_OprOverlayId == 0 ? 0 : newLines[op.U_OprOverlayId];
                    bomUDO.RoutingOperations.U_OprOverlayQty = op.U_OprOverlayQty;
                    bomUDO.RoutingOperations.U_OprSequence = op.U_OprSequence;
                    bomUDO.RoutingOperations.U_IgnoreYield = op.U_IgnoreYield;
                    bomUDO.RoutingOperations.U_Remarks = op.U_Remarks;
                    bomUDO.RoutingOperations.U_TestProtocolNo = op.U_TestProtocolNo;
                    bomUDO.RoutingOperations.U_QCActive = op.U_QCActive;
                    bomUDO.RoutingOperations.U_Rounding = op.U_Rounding;
                    bomUDO.RoutingOperations.U_ForceExecOrder = op.U_ForceExecOrder;
                    foreach (string val in r.Operations.UDFItems.getUDFNames())
                    {
                        try
                        {
                            if (bomUDO.RoutingOperations.UDFItems.Contains(val))
                            {
                                bomUDO.RoutingOperations.UDFItems.Item(val).Value = op.UDFItems.Item(val).Value;
                            }
                        }
                        catch
                        {
                        }
                    }
                    (bomUDO.RoutingOperations as BillOfMaterialRoutingOperations).FieldDictionary.SetAllFieldsAsChanged();
                    // Scans every source resource line and copies those whose U_RtgOprCode matches
                    // the current source operation.
                    for (int j = 0; j < r.OperationResources.Count; j++)
                    {
                        r.OperationResources.SetCurrentLine(j);
                        if (r.OperationResources.U_RtgOprCode == rtgOpCode)
                        {
                            // The source resource key is kept both as the bill line's
                            // U_RtgOprRscCode and to pick out this resource's properties below.
                            int rtgOprRsc = r.OperationResources.U_RtgOprRscCode;
                            bomUDO.RoutingOperationResources.U_IsDefault = r.OperationResources.U_IsDefault;
                            bomUDO.RoutingOperationResources.U_OprCode = opCode;
                            bomUDO.RoutingOperationResources.U_QueueTime = r.OperationResources.U_QueueTime;
                            bomUDO.RoutingOperationResources.U_Remarks = r.OperationResources.U_Remarks;
                            bomUDO.RoutingOperationResources.U_RtgCode = U_RtgCode;
                            bomUDO.RoutingOperationResources.U_RscCode = r.OperationResources.U_RscCode;
                            bomUDO.RoutingOperationResources.U_RtgOprCode = maxKey;
                            ((BillOfMaterialRoutingOperationResources)bomUDO.RoutingOperationResources).U_RtgOprRscCode = rtgOprRsc;
                            ((BillOfMaterialRoutingOperationResources)bomUDO.RoutingOperationResources).U_RscType = r.OperationResources.U_RscType;
                            bomUDO.RoutingOperationResources.U_MachineCode = r.OperationResources.U_MachineCode;
                            bomUDO.RoutingOperationResources.U_IssueType = r.OperationResources.U_IssueType;
                            bomUDO.RoutingOperationResources.U_RunRate = r.OperationResources.U_RunRate;
                            bomUDO.RoutingOperationResources.U_RunTime = r.OperationResources.U_RunTime;
                            bomUDO.RoutingOperationResources.U_SetupTime = r.OperationResources.U_SetupTime;
                            bomUDO.RoutingOperationResources.U_SetupRate = r.OperationResources.U_SetupRate;
                            bomUDO.RoutingOperationResources.U_StockTime = r.OperationResources.U_StockTime;
                            bomUDO.RoutingOperationResources.U_StockRate = r.OperationResources.U_StockRate;
                            bomUDO.RoutingOperationResources.U_QueueRate = r.OperationResources.U_QueueRate;
                            bomUDO.RoutingOperationResources.U_CycleCap = r.OperationResources.U_CycleCap;
                            bomUDO.RoutingOperationResources.U_HasCycles = r.OperationResources.U_HasCycles;
                            bomUDO.RoutingOperationResources.U_Project = r.OperationResources.U_Project;
                            bomUDO.RoutingOperationResources.U_OcrCode = r.OperationResources.U_OcrCode;
                            bomUDO.RoutingOperationResources.U_OcrCode2 = r.OperationResources.U_OcrCode2;
                            bomUDO.RoutingOperationResources.U_OcrCode3 = r.OperationResources.U_OcrCode3;
                            bomUDO.RoutingOperationResources.U_OcrCode4 = r.OperationResources.U_OcrCode4;
                            bomUDO.RoutingOperationResources.U_OcrCode5 = r.OperationResources.U_OcrCode5;
                            // Worked out from the resource code through the token instead of being
                            // copied from the routing.
                            bomUDO.RoutingOperationResources.U_NrOfResources = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetNumberOfResources(this.Token, bomUDO.RoutingOperationResources.U_RscCode);
                            foreach (string val in r.OperationResources.UDFItems.getUDFNames())
                            {
                                try
                                {
                                    if (bomUDO.RoutingOperationResources.UDFItems.Contains(val))
                                    {
                                        bomUDO.RoutingOperationResources.UDFItems.Item(val).Value = r.OperationResources.UDFItems.Item(val).Value;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            (bomUDO.RoutingOperationResources as BillOfMaterialRoutingOperationResources).FieldDictionary.SetAllFieldsAsChanged();
                            // Closes this resource line before its properties are copied; they go
                            // into a separate collection, so the order does not affect them.
                            bomUDO.RoutingOperationResources.Add();
                            for (int k = 0; k < r.OperationResourceProperties.Count; k++)
                            {
                                r.OperationResourceProperties.SetCurrentLine(k);
                                // A resource property belongs to this resource only when both the
                                // operation key and the resource key match.
                                if (r.OperationResourceProperties.U_RtgOprCode == rtgOpCode
                                    && r.OperationResourceProperties.U_RtgOprRscCode == rtgOprRsc)
                                {
                                    bomUDO.RoutingsOperationResourceProperties.U_PrpCode = r.OperationResourceProperties.U_PrpCode;
                                    bomUDO.RoutingsOperationResourceProperties.U_OprCode = opCode;
                                    bomUDO.RoutingsOperationResourceProperties.U_PrpConType = r.OperationResourceProperties.U_PrpConType;
                                    bomUDO.RoutingsOperationResourceProperties.U_PrpConValue = r.OperationResourceProperties.U_PrpConValue;
                                    bomUDO.RoutingsOperationResourceProperties.U_PrpConValueTo = r.OperationResourceProperties.U_PrpConValueTo;
                                    bomUDO.RoutingsOperationResourceProperties.U_RtgCode = U_RtgCode;
                                    // Both keys are rewritten to the bill's values: the new
                                    // operation key maxKey and the copied resource key.
                                    bomUDO.RoutingsOperationResourceProperties.U_RtgOprCode = maxKey;
                                    bomUDO.RoutingsOperationResourceProperties.U_RtOpRscCode = rtgOprRsc;
                                    bomUDO.RoutingsOperationResourceProperties.U_UnitOfMeasure = r.OperationResourceProperties.U_UnitOfMeasure;
                                    bomUDO.RoutingsOperationResourceProperties.U_WordCode = r.OperationResourceProperties.U_WordCode;
                                    bomUDO.RoutingsOperationResourceProperties.U_Remarks = r.OperationResourceProperties.U_Remarks;
                                    foreach (string val in r.OperationResourceProperties.UDFItems.getUDFNames())
                                    {
                                        try
                                        {
                                            if (bomUDO.RoutingsOperationResourceProperties.UDFItems.Contains(val))
                                            {
                                                bomUDO.RoutingsOperationResourceProperties.UDFItems.Item(val).Value = r.OperationResourceProperties.UDFItems.Item(val).Value;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    (bomUDO.RoutingsOperationResourceProperties as BillOfMaterialRoutingOperationResourceProperties).FieldDictionary.SetAllFieldsAsChanged();
                                    bomUDO.RoutingsOperationResourceProperties.Add();
                                }
                            }
                        }
                    }
                    // Operation properties are matched on the source operation key alone and
                    // re-keyed to maxKey in the bill.
                    for (int j = 0; j < r.OperationProperties.Count; j++)
                    {
                        r.OperationProperties.SetCurrentLine(j);
                        if (r.OperationProperties.U_RtgOprCode == rtgOpCode)
                        {
                            bomUDO.RoutingOperationProperties.U_OprCode = opCode;
                            bomUDO.RoutingOperationProperties.U_PrpCode = r.OperationProperties.U_PrpCode;
                            bomUDO.RoutingOperationProperties.U_PrpConType = r.OperationProperties.U_PrpConType;
                            bomUDO.RoutingOperationProperties.U_PrpConValue = r.OperationProperties.U_PrpConValue;
                            bomUDO.RoutingOperationProperties.U_PrpConValueTo = r.OperationProperties.U_PrpConValueTo;
                            bomUDO.RoutingOperationProperties.U_RtgCode = U_RtgCode;
                            bomUDO.RoutingOperationProperties.U_RtgOprCode = maxKey;
                            bomUDO.RoutingOperationProperties.U_UnitOfMeasure = r.OperationProperties.U_UnitOfMeasure;
                            bomUDO.RoutingOperationProperties.U_WordCode = r.OperationProperties.U_WordCode;
                            bomUDO.RoutingOperationProperties.U_Remarks = r.OperationProperties.U_Remarks;
                            foreach (string val in r.OperationProperties.UDFItems.getUDFNames())
                            {
                                try
                                {
                                    if (bomUDO.RoutingOperationProperties.UDFItems.Contains(val))
                                    {
                                        bomUDO.RoutingOperationProperties.UDFItems.Item(val).Value = r.OperationProperties.UDFItems.Item(val).Value;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            (bomUDO.RoutingOperationProperties as BillOfMaterialRoutingOperationProperties).FieldDictionary.SetAllFieldsAsChanged();

                            bomUDO.RoutingOperationProperties.Add();
                        }
                    }
                    // Closes the operation line only after all of its resources and properties
                    // have been written.
                    bomUDO.RoutingOperations.Add();
                }
                // Relations are copied after every operation so both ends can be translated. Base
                // line and predecessor line go through newLines, which throws if either points to
                // an operation that was not copied.
                foreach (IRoutingOperationRelations rel in r.Relations.Where(p => (p as ChildBeans).IsRowFilled()))
                {
                    ((BillOfMaterial)this.BaseUdo).RoutingsOperationRelation.U_BaseLine = newLines[rel.U_BaseLine];
                    ((BillOfMaterial)this.BaseUdo).RoutingsOperationRelation.U_POprLine = newLines[rel.U_POprLine];
                    ((BillOfMaterial)this.BaseUdo).RoutingsOperationRelation.Add();
                }
            }
            finally
            {
                ((BillOfMaterial)this.BaseUdo).Routings.SetCurrentLine(this.CurrentPos);
                ((BillOfMaterial)this.BaseUdo).ChangingFromUdo = false;
            }
        }
        /// <summary>
        /// Makes this row the only default: when it becomes "Y", every other row is set to "N".
        /// Setting "N" causes no further cascade, since the handler acts only on "Y".
        /// </summary>
        private void OnU_IsDefaultChanged(object sender, PropertyChangedEventArgs e)
        {
            if (((BillOfMaterial)this.BaseUdo).ChangingFromUdo == true)
            {
                return;
            }
            if (this.U_IsDefault == "Y")
            {
                for (int i = 0; i < MasterBean.Count; i++)
                {
                    // Rows are reached through MasterBean.Childs by index, so the current line of
                    // the collection is not moved.
                    if (i != CurrentPos)
                    {
                        ((BillOfMaterialRouting)this.MasterBean.Childs[i]).U_IsDefault = "N";
                    }
                }
            }
        }
        /// <summary>
        /// Same exclusive rule as OnU_IsDefaultChanged, applied to the roll-up default flag.
        /// </summary>
        private void OnU_IsRollUpDefaultChanged(object sender, PropertyChangedEventArgs e)
        {
            if (((BillOfMaterial)this.BaseUdo).ChangingFromUdo == true)
            {
                return;
            }
            if (this.U_IsRollUpDefault == "Y")
            {
                for (int i = 0; i < MasterBean.Count; i++)
                {
                    if (i != CurrentPos)
                    {
                        ((BillOfMaterialRouting)this.MasterBean.Childs[i]).U_IsRollUpDefault = "N";
                    }
                }
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a routing code; OnU_RtgCodeChanged uses this
            // to count routing rows, and an empty row is ignored there.
            if (string.IsNullOrEmpty(this.U_RtgCode))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
