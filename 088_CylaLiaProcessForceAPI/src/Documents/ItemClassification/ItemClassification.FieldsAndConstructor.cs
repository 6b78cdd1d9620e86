/*
 * Holds the state, constructor and several members of an item classification master-data record
 * kept in table CT_PF_OICL. The constructor sets the record's document type, UDO code, table name,
 * empty child maps and one dynamic field. U_Other raises U_OtherChanged only when its value
 * actually changes. Before an add, BeforeAdd fills a blank Code and Name and requires U_ClsCode.
 * CanDelete and GetByClsCode both query by U_ClsCode.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    partial class ItemClassification : UDOBean, IItemClassification
    {
        #region Fields

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields start at midnight today and time fields at the current moment, both taken
        /// when the instance is created.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_ClsCode = string.Empty;
        private string _u_ClsName = string.Empty;
        private string _u_GrpCode = string.Empty;
        private string _u_Remarks = string.Empty;
        private YesNoType _u_ProdOrders = YesNoType.No;
        private YesNoType _u_ShipDoc = YesNoType.No;
        private YesNoType _u_PickLists = YesNoType.No;
        private YesNoType msdsValue = YesNoType.No;
        private YesNoType _u_PurOrders = YesNoType.No;
        private YesNoType _u_Returns = YesNoType.No;
        private YesNoType _u_Other = YesNoType.No;
        #endregion
        public ItemClassification() : base()
        {
            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            this.List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
            // GroupName is listed as a dynamic field and is served by the computed GroupName
            // property below, which has no backing field.
            this.List_DynamicFields.Add("GroupName", "GroupName");
            this.UDOCode = "CT_PF_ItemClass";
            this.TableName = "CT_PF_OICL";
        }
        #region Properties

        /// <summary>
        /// Pairs the numeric values 1 and 2 with the stored strings "Y" and "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Other
        {
            get
            { return this._u_Other; }
            set
            {
                // Setting the same value again does nothing, so handlers see only real changes,
                // and only while RaiseEvents is true.
                if (this._u_Other != value)
                {
                    this._u_Other = value;
                    if (this.spareEventHandler22 != null && this.RaiseEvents)
                    {
                        this.spareEventHandler22(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler U_OtherChanged
        {
            add
            {
                // Lock-free subscribe: combine with the handler list just read, and install it
                // only if the field still holds that list; if another thread changed it meanwhile,
                // retry on the newer list so no subscription is lost.
                System.EventHandler eventHandler = this.spareEventHandler22;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.spareEventHandler22, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = this.spareEventHandler22;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Same retry loop for unsubscribing; removing a handler that was never added
                    // leaves the list unchanged.
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.spareEventHandler22, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        #endregion

        protected override bool BeforeAdd()
        {
            // An existing Code is kept, but when Code is empty both Code and Name are overwritten
            // with values from a generator built on this table name.
            if (string.IsNullOrEmpty(this.Code))
            {
                CodeGenerator codeGenerator = new CodeGenerator(this.TableName);
                this.Code = codeGenerator.GenerateCode(this.Token);
                this.Name = codeGenerator.GenerateCode(this.Token);
            }
            // This check runs after code generation and signals failure by throwing UDOException
            // with a translated message rather than returning false.
            if (string.IsNullOrEmpty(this.U_ClsCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemClassificationClsCode"), this.UDOCode);
            }
            return true;
        }

        public string GroupName
        {
            get
            {
                // A null or empty group code returns an empty string without a lookup.
                if (string.IsNullOrEmpty(this.U_GrpCode))
                {
                    return "";
                }
                return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemClassificationGroupName(this.Token, this.U_GrpCode);
            }
        }

        public override bool CanDelete()
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_IDT3";
                queryManager.SetSimpleResultFields(new string[]
                {
                    "Code"
                });
                queryManager.SetSimpleWhereFields(new string[]
                {
                    "U_ClsCode"
                });
                using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[]
                {
                    this.U_ClsCode
                }))
                {
                    return cTRecordset.RecordCount == 0;
                }
            }
            catch (System.Exception exc)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(exc.Message, true, exc);
            }
            return false;
        }

        public int GetByClsCode(string ClsCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OICL";
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            queryManager.SetSimpleWhereFields(new string[] { "U_ClsCode" });
            using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[] { ClsCode }))
            {
                if (cTRecordset.RecordCount == 0)
                {
                    // With no match, _Error is set and -1 is returned without loading anything, so
                    // the current field values stay as they were.
                    this._Error = "Classification not found ";
                    return -1;
                }
                return this.GetByKey(cTRecordset.Fields.Item("Code").Value);
            }
        }
    }
}
