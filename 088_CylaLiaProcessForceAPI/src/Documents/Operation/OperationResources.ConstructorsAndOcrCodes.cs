/*
 * Holds the resource rows of an operation: the backing fields for each row's values, enumeration
 * over the rows, and validation of resource and machine code changes. Each constructor subscribes
 * the same three handlers. The two "Before" handlers throw a UDOException to reject a bad value;
 * their cancel output is always false. InitChild registers the computed row number, resource name
 * and joined OcrCodes as dynamic fields before base initialisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using ItemUtils = CylaLia.ProcessForce.API.Tools.ItemUtils;
using Translations = CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    partial class OperationResources : ChildBeans, IOperationResources, IEnumerable<IOperationResources>
    {
        /// <summary>
        /// Backing delegate for U_OcrCode5Changed. The setter invokes it only when the value
        /// actually changes and RaiseEvents is true.
        /// </summary>
        private EventHandler resourceExtraHandlerFive;
        private string _code = string.Empty;
        private string _object = string.Empty;
        private string _u_Remarks = string.Empty;
        private string _u_RscCode = string.Empty;
        private string _u_OprCode = string.Empty;
        private string _u_MachineCode = string.Empty;
        private string _u_IsDefault = "N";
        private string _u_Project = string.Empty;


        private string _u_OcrCode = string.Empty;
        private string _u_OcrCode2 = string.Empty;
        private string _u_OcrCode3 = string.Empty;
        private string _u_OcrCode4 = string.Empty;
        private string _u_OcrCode5 = string.Empty;

        public event EventHandler U_OcrCode5Changed
        {
            add { resourceExtraHandlerFive += value; }
            remove { resourceExtraHandlerFive -= value; }
        }
        /// <summary>
        /// Recomputed on every read by GetOcrCodes, so it has no backing field and always reflects
        /// the five current codes.
        /// </summary>
        public string OcrCodes { get{ return this.GetOcrCodes(); } }

        public string U_OcrCode5
        {
            get
            { return _u_OcrCode5; }
            set
            {
                // Assigning the current value again neither stores anything nor fires the change
                // event.
                if (_u_OcrCode5 != value)
                {
                    _u_OcrCode5 = value;
                    if (resourceExtraHandlerFive != null && RaiseEvents)
                        resourceExtraHandlerFive(this, EventArgs.Empty);
                }
            }
        }
       

        public IEnumerator<IOperationResources> GetEnumerator()
        {
            return new ChildBeansEnum<IOperationResources>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// CurrentPos is zero-based, so the row at position 0 shows "1".
        /// </summary>
        public string RowNumDS 
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// Cleared at the start of every resource-code check. It keeps the previous code only when
        /// the row being replaced is a machine that other rows reference as their machine code.
        /// </summary>
        private string oldResourceCode = string.Empty;

        /// <summary>
        /// All three constructors wire the same handlers. A new constructor must do the same, or
        /// resource and machine code changes would go unvalidated.
        /// </summary>
        public OperationResources(bool master):base(master){
        
        this.U_RscCodeChanged += this.OperationResources_U_RscCodeChanged;
        this.BeforeU_RscCodeChanged += this.OperationResources_BeforeU_RscCodeChanged;
        this.BeforeMachineCodeChanged += this.OperationResources_BeforeMachineCodeChanged;

        }

        public OperationResources(bool master, IUDOBean masterbean):base(master,masterbean)
        {
            this.U_RscCodeChanged += this.OperationResources_U_RscCodeChanged;
            this.BeforeU_RscCodeChanged += this.OperationResources_BeforeU_RscCodeChanged;
            this.BeforeMachineCodeChanged += this.OperationResources_BeforeMachineCodeChanged;
        }

        public OperationResources(ChildBeans child):base(child)
        {
            this.U_RscCodeChanged += this.OperationResources_U_RscCodeChanged;
            this.BeforeU_RscCodeChanged += this.OperationResources_BeforeU_RscCodeChanged;
            this.BeforeMachineCodeChanged += this.OperationResources_BeforeMachineCodeChanged;
        }

        public override void InitChild()
        {
            this.List_DynamicFields.Add("RowNumDS", "RowNumDS2");
            this.List_DynamicFields.Add("ResName", "ResName");
            this.List_DynamicFields.Add("OcrCodes", "OcrCodeIDS");
            base.InitChild();
        }

        public string ResName
        {
            get
            {
                // An empty resource code returns "" without a lookup through the token.
                if (string.IsNullOrEmpty(this.U_RscCode))
                    return "";
                return ItemUtils.Technology.GetResourceName(this.Token, this.U_RscCode);
            }
        }

        void OperationResources_BeforeMachineCodeChanged(object newValue, out bool cancel)
        {

            cancel = false;

            // Only tool rows may carry a machine code; on any other resource type the field is
            // read-only.
            if (this.U_RscType != ResourceType.Tool)
                throw new UDOException(Translations.Translation.GetTranslatedMessage("CT_PF_Operation_MachineCodeIsReadOnly"), "Operation");


            if (ItemUtils.Technology.GetResourceType(this.Token, (string)newValue) != ResourceType.Machine)
                throw new UDOException(Translations.Translation.GetTranslatedMessage("CT_PF_Operation_MachineCodeMustBeMachine"), "Operation");

            // The new machine code must match the resource code of exactly one row in the same
            // operation. Zero matches and duplicate matches are both rejected.
            if ((this.BaseUdo as Operation).OperationResources.Count(p => p.U_RscCode == (string)newValue) != 1)
                throw new UDOException(Translations.Translation.GetTranslatedMessage("CT_PF_MachineCodeNotFound"), "Operation");

        }

        void OperationResources_BeforeU_RscCodeChanged(string new_value, out bool cancel)
        {
            this.oldResourceCode = string.Empty;

            cancel = false;

            // Clearing the code skips every check, including the check for tools linked to the old
            // machine.
            if (string.IsNullOrEmpty(new_value))
                return;
            Operation operation = this.BaseUdo as Operation;

            // Rows are compared by U_LineNum, so entering the row's own current code again is not
            // treated as a duplicate.
            if (operation.OperationResources.Count(p => p.U_RscCode == new_value && p.U_LineNum != this.U_LineNum) > 0)
            {
                throw new UDOException(Translations.Translation.GetTranslatedMessage("CT_PF_Operation_ResourceExists"), "Resource");
            }

            // Counts rows whose machine code points at this machine row's current code, i.e. tools
            // attached to it.
            if (this.U_RscType == ResourceType.Machine && !String.IsNullOrEmpty(this.U_RscCode))
            {
                int c = operation.OperationResources.Count(p => p.U_MachineCode == this.U_RscCode);
                
                // With two tools linked to machine M1, replacing M1 by another machine passes and
                // M1 is remembered in oldResourceCode. Replacing it by a non-machine resource
                // throws.
                if (c > 0 && ItemUtils.Technology.GetResourceType(this.Token,new_value) != ResourceType.Machine)
                    throw new UDOException(Translations.Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "Operation");

                if (c > 0)
                    this.oldResourceCode = this.U_RscCode;
            }


        }

        /// <summary>
        /// Joins the non-empty codes in order 1 to 5 with "; ". For example, "A", "", "B", "", ""
        /// gives "A; B", and five empty codes give "".
        /// </summary>
        internal string GetOcrCodes()
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(this.U_OcrCode))
                result += U_OcrCode;

            if (!string.IsNullOrEmpty(this.U_OcrCode2))
            {
                // The separator is added only when something already precedes, so the result never
                // starts with "; ".
                if (!string.IsNullOrEmpty(result))
                    result += "; " + this.U_OcrCode2;
                else result += U_OcrCode2;
            }

            if (!string.IsNullOrEmpty(this.U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(result))
                    result += "; " + this.U_OcrCode3;
                else result += U_OcrCode3;
            }

            if (!string.IsNullOrEmpty(this.U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(result))
                    result += "; " + this.U_OcrCode4;
                else result += U_OcrCode4;
            }

            if (!string.IsNullOrEmpty(this.U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(result))
                    result += "; " + this.U_OcrCode5;
                else result += U_OcrCode5;
            }
            return result;
        }
    }
}
