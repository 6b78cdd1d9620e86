/*
 * Holds one row of ingredient specification data as a child bean, with one backing field and one
 * change event per settable property. Each setter ignores a value equal to the current one.
 * Otherwise it stores the new value and, only while RaiseEvents is on, sets NeedUpdate and then
 * fires that property's event. DS_RowNo and BPName are computed on every read, and InitChild
 * registers them under other names in List_DynamicFields. IsRowFilled decides whether a row has
 * enough data, and enumeration walks the collection through ChildBeansEnum.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// Derives from ChildBeans, so rows are reached through this same object and enumerated by
    /// position rather than held as separate instances in this class.
    /// </summary>
    internal class IngredientSpecifications:ChildBeans,IIngredientSpecifications  
    {
        #region Data members
        
        public event System.EventHandler CodeChanged;
        private string _code = string.Empty;
        public string Code 
        {
            get {return _code;}
            set 
           { 
                // Reassigning the current value does nothing, so it neither marks the row dirty
                // nor fires CodeChanged.
                if (_code != value)
                {
                   _code = value;
                   // When RaiseEvents is off the field still changes but NeedUpdate is left as it
                   // was. NeedUpdate is set before the event fires, so handlers already see the
                   // row flagged.
                   if (RaiseEvents) NeedUpdate=true; 
                   // The null test skips the call when nothing has subscribed, which would
                   // otherwise throw a NullReferenceException; every setter below repeats this
                   // order of checks.
                   if ((this.CodeChanged != null) && (RaiseEvents))
                      CodeChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler LineIdChanged;
        private int _lineId;
        public int LineId 
        {
            get {return _lineId;}
            set 
           { 
                if (_lineId != value)
                {
                   _lineId = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.LineIdChanged != null) && (RaiseEvents))
                      LineIdChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler ObjectChanged;
        private string _object = string.Empty;
        public string Object 
        {
            get {return _object;}
            set 
           { 
                if (_object != value)
                {
                   _object = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.ObjectChanged != null) && (RaiseEvents))
                      ObjectChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler LogInstChanged;
        private int _logInst;
        public int LogInst 
        {
            get {return _logInst;}
            set 
           { 
                if (_logInst != value)
                {
                   _logInst = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.LogInstChanged != null) && (RaiseEvents))
                      LogInstChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_BPCodeChanged;
        private string _u_BPCode = string.Empty;
        public string U_BPCode 
        {
            get {return _u_BPCode;}
            set 
           { 
                if (_u_BPCode != value)
                {
                   _u_BPCode = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_BPCodeChanged != null) && (RaiseEvents))
                      U_BPCodeChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_SpecNumChanged;
        private string _u_SpecNum = string.Empty;
        public string U_SpecNum 
        {
            get {return _u_SpecNum;}
            set 
           { 
                if (_u_SpecNum != value)
                {
                   _u_SpecNum = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_SpecNumChanged != null) && (RaiseEvents))
                      U_SpecNumChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_SpecDateChanged;
        /// <summary>
        /// Starts at the date the object was constructed, not at DateTime.MinValue, so a new row
        /// carries a real date even if it is never set.
        /// </summary>
        private DateTime _u_SpecDate = DateTime.Today;
        public DateTime U_SpecDate 
        {
            get {return _u_SpecDate;}
            set 
           { 
                if (_u_SpecDate != value)
                {
                   _u_SpecDate = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_SpecDateChanged != null) && (RaiseEvents))
                      U_SpecDateChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_StatusChanged;
        /// <summary>
        /// A new row starts as NotApproved, so IngredientSpecificationStatus changes only when it
        /// is assigned explicitly.
        /// </summary>
        private IngredientSpecificationStatus _u_Status = IngredientSpecificationStatus.NotApproved;
        /// <summary>
        /// The attribute pairs the integers 1, 2 and 3 with the codes NA, P and A by position.
        /// </summary>
        [EnumType(new int[] {1,2,3},new string[] {"NA","P","A"},1)]
        public IngredientSpecificationStatus U_Status 
        {
            get {return _u_Status;}
            set 
           { 
                if (_u_Status != value)
                {
                   _u_Status = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_StatusChanged != null) && (RaiseEvents))
                      U_StatusChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_StatDateChanged;
        /// <summary>
        /// Like U_SpecDate, defaults to the day of construction, and it is not changed when
        /// U_Status changes.
        /// </summary>
        private DateTime _u_StatDate = DateTime.Today;
        public DateTime U_StatDate 
        {
            get {return _u_StatDate;}
            set 
           { 
                if (_u_StatDate != value)
                {
                   _u_StatDate = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_StatDateChanged != null) && (RaiseEvents))
                      U_StatDateChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_AttachmentChanged;
        private string _u_Attachment = string.Empty;
        public string U_Attachment 
        {
            get {return _u_Attachment;}
            set 
           { 
                if (_u_Attachment != value)
                {
                   _u_Attachment = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_AttachmentChanged != null) && (RaiseEvents))
                      U_AttachmentChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public event System.EventHandler U_RemarksChanged;
        private string _u_Remarks = string.Empty;
        public string U_Remarks 
        {
            get {return _u_Remarks;}
            set 
           { 
                if (_u_Remarks != value)
                {
                   _u_Remarks = value;
                   if (RaiseEvents) NeedUpdate=true; 
                   if ((this.U_RemarksChanged != null) && (RaiseEvents))
                      U_RemarksChanged(this,EventArgs.Empty);
                }
            }
        }
        
        public string DS_RowNo
        {
           // Converts the position to a one-based string, so a CurrentPos of 0 reads as "1" and a
           // CurrentPos of 4 reads as "5".
           get {return (this.CurrentPos + 1).ToString();}
        }
        public string BPName
        {
          // Looks up CardName in OCRD where CardCode equals U_BPCode, once on every read and with
          // no caching; changing U_BPCode changes the next result.
          get { return MasterDataHelper.GetMasterDataSingleValue(Token, "OCRD", "CardName", "CardCode", this.U_BPCode); }
        }
        #endregion

        #region Enumerator

        /// <summary>
        /// The enumerator is built over this object itself, so foreach moves through the rows of
        /// the collection and yields each one through the interface type.
        /// </summary>
        public IEnumerator<IIngredientSpecifications> GetEnumerator()
        {

            return new ChildBeansEnum<IIngredientSpecifications>(this);
        }

        /// <summary>
        /// The non-generic form forwards to the generic one, so both kinds of iteration share one
        /// path.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion Enumerator

        #region Constructors
        /// <summary>
        /// All three constructors only pass their arguments to the matching ChildBeans constructor
        /// and set nothing of their own.
        /// </summary>
        public IngredientSpecifications(bool master) : base(master) { }
        public IngredientSpecifications(ChildBeans childBeans) : base(childBeans) { }
        public IngredientSpecifications(bool master,IUDOBean masterbean) : base(master, masterbean)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Adds no check of its own and returns whatever the base decides.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        /// <summary>
        /// Like BeforeAdd, returns the base result unchanged.
        /// </summary>
        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        public override void InitChild() {
            // Registers the two computed read-only properties under the names SpecRowNo and
            // SpecBpName; the names on the left must match the property names above.
            List_DynamicFields.Add("DS_RowNo", "SpecRowNo");
            List_DynamicFields.Add("BPName", "SpecBpName");
        }

        public override bool IsRowFilled()
        {
           bool res=false;
           // Both the business partner code and the spec number must be non-empty. A row with
           // U_BPCode "C1" and an empty U_SpecNum returns false, as does a row with only a spec
           // number. Other fields, including status and dates, are not looked at.
           if (!string.IsNullOrEmpty(U_BPCode) && !string.IsNullOrEmpty(U_SpecNum))
                 res=true;
           return res;
        }
        #endregion
    }
}
