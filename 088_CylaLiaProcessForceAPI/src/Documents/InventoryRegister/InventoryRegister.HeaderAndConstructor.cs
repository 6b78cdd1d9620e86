namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
    using System;
    using System.Collections.Generic;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;

    internal partial class InventoryRegister : UDOBean, IInventoryRegister
    {
        private EventHandler logInstChangedHandler;
        private EventHandler userSignChangedHandler;
        private EventHandler transferedChangedHandler;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler dataSourceChangedHandler;

        private int _logInst;
        private int _userSign;
        private string _transfered = string.Empty;
        private DateTime _updateDate = DateTime.Today;
        /// <summary>
        /// Unlike _updateDate, this starts at DateTime.MinValue rather than at the current moment.
        /// </summary>
        private DateTime _updateTime = DateTime.MinValue;
        private string _dataSource = string.Empty;

        /// <summary>
        /// Register and child collection setup. The same key "CT_PF_IRG1" appears in Childs, in
        /// ChildDictionary and in the Lines property. Renaming it in one place only makes the Lines
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public InventoryRegister()
        {
            DocumentType = UDOTypes.Document;
            // The Lines property reads this key; ChildDictionary maps the child table CT_PF_IRG1 to it.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("CT_PF_IRG1", new InventoryRegisterLines(true, this));
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_IRG1", "CT_PF_IRG1");
            UDOCode = "CT_PF_InvReg";
            TableName = "CT_PF_OIRG";
        }

        public int DocEntry { get; set; }

        public int DocNum { get; set; }

        public int Period { get; set; }

        public int Instance { get; set; }

        public int Series { get; set; }

        public string Handwrtten { get; set; } = string.Empty;

        public string Canceled { get; set; } = string.Empty;

        public string Object { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public DateTime CreateDate { get; set; } = DateTime.Today;

        [TimeType]
        public DateTime CreateTime { get; set; }

        public string U_PFVersion { get; set; } = string.Empty;

        public string U_PFDBVersion { get; set; } = string.Empty;

        /// <summary>
        /// Stored as "O" (open) and "C" (closed), the codes the register is written with; "M" marks a
        /// manual close.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "O", "C", "M" }, 1)]
        public InventoryRegisterStatus U_Status { get; set; } = InventoryRegisterStatus.Open;

        public DateTime U_DocDate { get; set; }

        public int U_TrgDocEnt { get; set; }

        public int U_TrgDocTpe { get; set; }

        public IInventoryRegisterLines Lines
        {
            // The "as" casts give null when CurrentChild is not an IInventoryRegisterLines. On
            // set, a value that is not a ChildBeans stores null.
            get { return Childs["CT_PF_IRG1"].CurrentChild as IInventoryRegisterLines; }
            set { Childs["CT_PF_IRG1"].CurrentChild = value as ChildBeans; }
        }
    }
}
