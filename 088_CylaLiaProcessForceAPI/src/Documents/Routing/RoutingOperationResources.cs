/*
 * Holds the resource lines attached to the operations of a routing, with each field read from and
 * written to the inherited FieldDictionary. InitChild subscribes two dispatchers that check edits
 * to the resource code and machine code before they are stored, and that fill the line from the
 * resource master data once a new resource code is stored. When tool lines refer to a machine
 * whose code is being replaced, the changing handler saves the old code in oldResourceCode and the
 * changed handler uses it to point those lines at the new code. The routing's ChangingFromUdo flag
 * is state shared by every line: while it is true all three handlers return at once, which lets
 * the changed handler set many fields without setting off validation again. Rejected edits raise
 * UDOException, and the cancel flag is always left false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.Resource;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
	[Log("extreeme")]
    internal class RoutingOperationResources : ChildBeans, IRoutingOperationResources
    {
        #region UDO Properities

    /// <summary>
    /// The routing code is the key property and the only one here without a setter. The resource
    /// code duplicate check compares it together with the operation code.
    /// </summary>
    [KeyProperty("U_RtgCode")] public string U_RtgCode
    {
        get { return FieldDictionary["U_RtgCode"].Value; }
    }
    public int U_RtgOprCode
    {
        get { return FieldDictionary["U_RtgOprCode"].Value; }
        set { FieldDictionary["U_RtgOprCode"].Value = value; }
    }
    /// <summary>
    /// Numbers this resource line within its operation and links it to its rows in
    /// OperationResourceProperties. When a resource code is applied, it is reassigned as the
    /// operation's highest number plus one.
    /// </summary>
    public int U_RtgOprRscCode
    {
        get { return FieldDictionary["U_RtgOprRscCode"].Value; }
        set { FieldDictionary["U_RtgOprRscCode"].Value = value; }
    }
    /// <summary>
    /// Setting this runs OnRscCodeValueChanging before the value is stored and OnRscCodeChanged
    /// after, unless the routing's ChangingFromUdo flag is set.
    /// </summary>
    public string U_RscCode
    {
        get { return FieldDictionary["U_RscCode"].Value; }
        set { FieldDictionary["U_RscCode"].Value = value; }
    }

    [EnumType(new int[]{1,2,3,4}, new string[]{"M", "L", "T", "S"}, 1)] public ResourceType U_RscType
    {
        get { return FieldDictionary["U_RscType"].Value; }
        set { FieldDictionary["U_RscType"].Value = value; }
    }
    /// <summary>
    /// Only tool lines may hold a non-empty machine code, and it must name a machine resource that
    /// appears exactly once in the same operation. Replacing that machine's resource code rewrites
    /// this field on the referring lines.
    /// </summary>
    public string U_MachineCode
    {
        get { return FieldDictionary["U_MachineCode"].Value; }
        set { FieldDictionary["U_MachineCode"].Value = value; }
    }
    /// <summary>
    /// Set to "N" whenever a new resource code is applied.
    /// </summary>
    public string U_IsDefault
    {
        get { return FieldDictionary["U_IsDefault"].Value; }
        set { FieldDictionary["U_IsDefault"].Value = value; }
    }
    public double U_QueueTime
    {
        get { return FieldDictionary["U_QueueTime"].Value; }
        set { FieldDictionary["U_QueueTime"].Value = value; }
    }
    public double U_SetupTime
    {
        get { return FieldDictionary["U_SetupTime"].Value; }
        set { FieldDictionary["U_SetupTime"].Value = value; }
    }
    public double U_RunTime
    {
        get { return FieldDictionary["U_RunTime"].Value; }
        set { FieldDictionary["U_RunTime"].Value = value; }
    }
    public double U_StockTime
    {
        get { return FieldDictionary["U_StockTime"].Value; }
        set { FieldDictionary["U_StockTime"].Value = value; }
    }

    /// <summary>
    /// The four rate properties below carry identical attribute arguments, so any change to the
    /// allowed rate codes must be made in all four.
    /// </summary>
    [EnumType(new int[]{1,2,3,4,5,6,7,8,9}, new string[]{"FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH"}, 2)] public RateType U_QueueRate
    {
        get { return FieldDictionary["U_QueueRate"].Value; }
        set { FieldDictionary["U_QueueRate"].Value = value; }
    }

    [EnumType(new int[]{1,2,3,4,5,6,7,8,9}, new string[]{"FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH"}, 2)] public RateType U_SetupRate
    {
        get { return FieldDictionary["U_SetupRate"].Value; }
        set { FieldDictionary["U_SetupRate"].Value = value; }
    }

    [EnumType(new int[]{1,2,3,4,5,6,7,8,9}, new string[]{"FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH"}, 2)] public RateType U_RunRate
    {
        get { return FieldDictionary["U_RunRate"].Value; }
        set { FieldDictionary["U_RunRate"].Value = value; }
    }

    [EnumType(new int[]{1,2,3,4,5,6,7,8,9}, new string[]{"FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH"}, 2)] public RateType U_StockRate
    {
        get { return FieldDictionary["U_StockRate"].Value; }
        set { FieldDictionary["U_StockRate"].Value = value; }
    }

    [EnumType(new int[]{1,2}, new string[]{"Y", "N"}, 2)] public YesNoType U_HasCycles
    {
        get { return FieldDictionary["U_HasCycles"].Value; }
        set { FieldDictionary["U_HasCycles"].Value = value; }
    }
    public double U_CycleCap
    {
        get { return FieldDictionary["U_CycleCap"].Value; }
        set { FieldDictionary["U_CycleCap"].Value = value; }
    }

    [EnumType(new int[]{1,2}, new string[]{"M", "B"}, 1)] public IssueType U_IssueType
    {
        get { return FieldDictionary["U_IssueType"].Value; }
        set { FieldDictionary["U_IssueType"].Value = value; }
    }
    public string U_Remarks
    {
        get { return FieldDictionary["U_Remarks"].Value; }
        set { FieldDictionary["U_Remarks"].Value = value; }
    }
    public string U_Project
    {
        get { return FieldDictionary["U_Project"].Value; }
        set { FieldDictionary["U_Project"].Value = value; }
    }
    public string U_OcrCode
    {
        get { return FieldDictionary["U_OcrCode"].Value; }
        set { FieldDictionary["U_OcrCode"].Value = value; }
    }
    public string U_OcrCode2
    {
        get { return FieldDictionary["U_OcrCode2"].Value; }
        set { FieldDictionary["U_OcrCode2"].Value = value; }
    }
    public string U_OcrCode3
    {
        get { return FieldDictionary["U_OcrCode3"].Value; }
        set { FieldDictionary["U_OcrCode3"].Value = value; }
    }
    public string U_OcrCode4
    {
        get { return FieldDictionary["U_OcrCode4"].Value; }
        set { FieldDictionary["U_OcrCode4"].Value = value; }
    }
    public string U_OcrCode5
    {
        get { return FieldDictionary["U_OcrCode5"].Value; }
        set { FieldDictionary["U_OcrCode5"].Value = value; }
    }
    public string Object
    {
           get { return FieldDictionary["Object"].Value; }
           set { FieldDictionary["Object"].Value = value; }
    }
    public int LogInst
    {
           get { return FieldDictionary["LogInst"].Value; }
           set { FieldDictionary["LogInst"].Value = value; }
    }
    public string Code
    {
           get { return FieldDictionary["Code"].Value; }
           set { FieldDictionary["Code"].Value = value; }
    }
    public int LineId
    {
           get { return FieldDictionary["LineId"].Value; }
           set { FieldDictionary["LineId"].Value = value; }
    }

        #endregion

        /// <summary>
        /// Passes the previous machine code from OnRscCodeValueChanging to OnRscCodeChanged. It is
        /// set only when tool lines in the same operation refer to the old code, and the changed
        /// handler clears it before doing anything else.
        /// </summary>
        private string oldResourceCode = string.Empty;

        /// <summary>
        /// The constructors only forward to ChildBeans; the change handlers are attached later, in
        /// InitChild.
        /// </summary>
        public RoutingOperationResources(ChildBeans child)
            : base(child)
        {
        }
        public RoutingOperationResources(bool master)
            : base(master)
        {
        }
        public RoutingOperationResources(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }
        /// <summary>
        /// Rejects a bad machine code by throwing UDOException, not through cancel, which always
        /// stays false. Clearing the code is allowed on any line.
        /// </summary>
        private void OnMachineCodeValueChanging(object sender, PropertyChangingEventArgs evetargs, out bool cancel)
        {
            cancel = false;
            if (((Routing)BaseUdo).ChangingFromUdo)
                return;
            string newMachineCode = evetargs.NewValue as string;


            if (string.IsNullOrEmpty(newMachineCode))
                return;

            // A non-empty machine code is refused on any line whose type is not Tool.
            if (U_RscType != ResourceType.Tool)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Routing_MachineCodeIsReadOnly"), "Operation");

            // The code is looked up as a resource through Token, and any code that resolves to a
            // type other than Machine fails here.
            if (Tools.ItemUtils.Technology.GetResourceType(Token, newMachineCode) != ResourceType.Machine)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Operation_MachineCodeMustBeMachine"), "Operation");

            // Exactly one line of this operation must carry the code as its resource code. With
            // zero matches, such as a machine used only in another operation, the edit fails.
            if (((Routing)(IRouting)BaseUdo).OperationResources.Count(p => p.U_RscCode == newMachineCode && p.U_RtgOprCode==U_RtgOprCode) != 1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MachineCodeNotFound"), "Operation");
        }

        /// <summary>
        /// Checks a resource code edit. When the line already had a code, it removes that code's
        /// property rows so OnRscCodeChanged can add fresh ones.
        /// </summary>
        private void OnRscCodeValueChanging(object sender, PropertyChangingEventArgs evetargs, out bool cancel)
        {
            cancel = false;
            if (((Routing)BaseUdo).ChangingFromUdo)
                return;
            // U_RscCode still holds the old value here, while the incoming value is only available
            // from the event arguments.
            string oldRscCode = U_RscCode;
            string newRscCode = evetargs.NewValue as string;

            IRouting routing = (IRouting)BaseUdo;

            // If any line of the same routing and operation, this line included, already holds the
            // new code, the edit fails.
            if (routing.OperationResources.Count(p => p.U_RtgCode == U_RtgCode && p.U_RtgOprCode == U_RtgOprCode && p.U_RscCode == newRscCode) > 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Routing_ResourceExists"), "Routing");

            // If tool lines point at this machine line through U_MachineCode, the new code must
            // also be a machine. The old code is then kept for the changed handler. Example: tools
            // in an operation refer to machine M1; changing M1 to another machine stores M1 in
            // oldResourceCode.
            if (U_RscType == ResourceType.Machine && !string.IsNullOrEmpty(U_RscCode))
            {
                int countWithMachineCode = routing.OperationResources.Count(p => p.U_MachineCode == oldRscCode && p.U_RtgOprCode == U_RtgOprCode);

                if (countWithMachineCode > 0 && Tools.ItemUtils.Technology.GetResourceType(Token, newRscCode) != ResourceType.Machine)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "Routing");
                else if (countWithMachineCode > 0)
                    oldResourceCode = oldRscCode;
            }

            // Property rows belong to this line through the pair of operation code and line
            // number, so every row matching both is removed.
            if (!string.IsNullOrEmpty(oldRscCode))
            {
                    List<int> pos = new List<int>();

                    // SetCurrentLine moves the shared cursor of OperationResourceProperties, and
                    // the field reads on the next line refer to the row it points at.
                    for (int i = 0; i < routing.OperationResourceProperties.Count; i++)
                    {
                      routing.OperationResourceProperties.SetCurrentLine(i);

                      if (routing.OperationResourceProperties.U_RtgOprRscCode == U_RtgOprRscCode && routing.OperationResourceProperties.U_RtgOprCode==U_RtgOprCode)
                            pos.Add(i);
                    }

                    // Deleting from the highest index down keeps the lower indexes that are still
                    // to be deleted valid. With matches at 1 and 3, deleting 1 first would shift
                    // the row at 3 down to 2.
                    pos.Reverse();
                    foreach (int p in pos)
                        routing.OperationResourceProperties.DelRowAtPos(p);
            }
        }
        /// <summary>
        /// After a new resource code is stored, copies the resource master data into the line and,
        /// if needed, points tool lines at the new machine code.
        /// </summary>
        private void OnRscCodeChanged(object sender, EventArgs e)
        {
            if (((Routing)BaseUdo).ChangingFromUdo)
            	return;
            
            // The saved code is taken and cleared before any early return, so a value left over
            // from one change cannot be applied during a later one.
            string rewriteOldResourceCode = this.oldResourceCode; 
            oldResourceCode = string.Empty;

            if (string.IsNullOrEmpty(U_RscCode))
                return;

            if (!((Routing)BaseUdo).ChangingFromUdo)
            {
                // If the resource cannot be loaded, whether through a nonzero return or an
                // exception, the line keeps the new code but no master data is copied.
                IResource r = UdoFactoryClass.CreateDocument(Token,ObjectTypes.Resource) as IResource;
                try
                {
                    if (r.GetByRscCode(U_RscCode) != 0)
                        return;
                }
                catch
                {
                    return;
                }

                IRouting routing = (IRouting)(Routing)BaseUdo;

                // The new line number is one above the highest number in this operation, the
                // current line included. With numbers 1, 2 and 5 present it becomes 6.
                int rtgsOprRscCode = routing.OperationResources.Where(child=>child.U_RtgOprCode == U_RtgOprCode).Max(child => child.U_RtgOprRscCode) + 1;

                // ChangingFromUdo is raised for the whole copy, so the setters below fire events
                // whose handlers return at once. The finally block lowers it again even when a
                // copy step throws.
                try
                {
                    ((Routing)routing).ChangingFromUdo = true;
                    this.U_IsDefault = "N";
                    this.U_QueueTime = r.U_QueueTime;
                    this.U_SetupTime = r.U_SetupTime;
                    this.U_RunTime = r.U_RunTime;
                    this.U_StockTime = r.U_StockTime;
                    this.U_QueueRate = r.U_QueueRate;
                    this.U_SetupRate = r.U_SetupRate;
                    this.U_RunRate = r.U_RunRate;
                    this.U_StockRate = r.U_StockRate;
                    // This must be set before the property loop, which copies U_RtgOprRscCode into
                    // each property row it writes.
                    this.U_RtgOprRscCode = rtgsOprRscCode;
                    this.U_HasCycles = r.U_HasCycles;
                    this.U_CycleCap = r.U_CycleCap;
                    this.U_RscType = r.U_RscType;
                    this.U_Remarks = r.U_Remarks;
                    this.U_Project = r.U_Project;
                    this.U_OcrCode = r.U_OcrCode;
                    this.U_OcrCode2 = r.U_OcrCode2;
                    this.U_OcrCode3 = r.U_OcrCode3;
                    this.U_OcrCode4 = r.U_OcrCode4;
                    this.U_OcrCode5 = r.U_OcrCode5;

                    // U_RscType has just been copied from the resource, so a machine code is kept
                    // only if the new resource is a tool.
                    if (!string.IsNullOrEmpty(U_MachineCode)
                        && U_RscType != ResourceType.Tool)
                        U_MachineCode = string.Empty;

                    // Only user-defined fields that exist on both the resource and this line are
                    // copied; all others keep their values.
                    foreach (string udfName in r.UDFItems.getUDFNames())
                        if (UDFItems.getUDFNames().Contains(udfName))
                            UDFItems.Item(udfName).Value = r.UDFItems.Item(udfName).Value;

                    for (int i = 0; i < r.Properties.Count; i++)
                    {
                        r.Properties.SetCurrentLine(i);
                        if (!string.IsNullOrEmpty(r.Properties.U_PrpCode))
                        {
                            // The current property row is reused when its property code is empty;
                            // otherwise a row is added before the fields are written. Once a
                            // property code has been written, each further property adds a row.
                            if (!string.IsNullOrEmpty(routing.OperationResourceProperties.U_PrpCode))
                                routing.OperationResourceProperties.Add();

                            routing.OperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                            routing.OperationResourceProperties.U_RtgOprRscCode = U_RtgOprRscCode;
                            routing.OperationResourceProperties.U_PrpCode = r.Properties.U_PrpCode;
                            routing.OperationResourceProperties.U_PrpConType = r.Properties.U_PrpConType;
                            routing.OperationResourceProperties.U_PrpConValue = r.Properties.U_PrpConValue;
                            routing.OperationResourceProperties.U_PrpConValueTo = r.Properties.U_PrpConValueTo;
                            routing.OperationResourceProperties.U_UnitOfMeasure = r.Properties.U_UnitOfMeasure;
                            routing.OperationResourceProperties.U_WordCode = r.Properties.U_WordCode;
                            routing.OperationResourceProperties.U_Remarks = r.Properties.U_Remarks;
                            foreach (string udfName in r.Properties.UDFItems.getUDFNames())
                                if (routing.OperationResourceProperties.UDFItems.getUDFNames().Contains(udfName))
                                    routing.OperationResourceProperties.UDFItems.Item(udfName).Value = r.Properties.UDFItems.Item(udfName).Value;
                        }
                    }

                    // Tool lines of this operation that still name the old machine code are
                    // switched to this line's new code, so they keep referring to the same line.
                    if( !string.IsNullOrEmpty(rewriteOldResourceCode))
                    {
                        foreach(IRoutingOperationResources p in ((Routing)BaseUdo).OperationResources.Where(child=> child.U_MachineCode == rewriteOldResourceCode && child.U_RtgOprCode == U_RtgOprCode))
                        {
                                // set Value without calling the value changed handlers
                                (p as RoutingOperationResources).FieldDictionary.SetValueWithoutHandling("U_MachineCode",this.U_RscCode);
                        }
                    }
                }
                finally
                {
                    ((Routing)routing).ChangingFromUdo = false;
                }
            }
        }

        /// <summary>
        /// A line counts as filled only when it has a resource code; values in other fields alone
        /// do not make it filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_RscCode))
                return true;
            return false;
        }

        /// <summary>
        /// The handlers are attached here, so edits made on a line before InitChild runs are not
        /// checked or followed up.
        /// </summary>
        public override void InitChild()
        {
            ValueChanging += new PropertyChangingEventHandler(RoutingOperationResources_ValueChanging);
            ValueChanged += new PropertyChangedEventHandler(RoutingOperationResources_ValueChanged);
            
            base.InitChild();
        }

        /// <summary>
        /// Routes a pending change by property name. Only the resource code and the machine code
        /// are checked; any other field passes with cancel left false.
        /// </summary>
        private void RoutingOperationResources_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode":
                    this.OnRscCodeValueChanging(sender, eventArgs, out canel);
                    break;
                case "U_MachineCode":
                    this.OnMachineCodeValueChanging(sender, eventArgs, out canel);
                    break;
            }
        }

        /// <summary>
        /// Only a stored resource code needs follow-up work; the machine code needs none once it
        /// has passed the check.
        /// </summary>
        private void RoutingOperationResources_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode":
                    this.OnRscCodeChanged(sender, eventArgs);
                    break;
            }
        }


        #region IEnumerable Members

        /// <summary>
        /// Walks the lines as IRoutingOperationResources through ChildBeansEnum, so foreach and
        /// LINQ can work with them; the non-generic version forwards here.
        /// </summary>
        public IEnumerator<IRoutingOperationResources> GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationResources>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

    }
}
