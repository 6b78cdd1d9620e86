/*
 * Gives a print-label definition record in table CT_PF_OPLD its master-data setup, lookup and
 * pre-save rules. The constructor starts it with empty child collections and binds it to the
 * table. GetByDefCode turns a U_DefCode value into a Code and passes that to GetByKey. BeforeAdd
 * checks the required fields, assigns a generated code and then runs the base add logic. Changes
 * to U_UsrQueryObjType raise a change event for subscribers.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PrintLabelDefinition;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
    {
        public event EventHandler U_UsrQueryObjTypeChanged
        {
            add { usrQueryObjTypeChanged += value; }
            remove { usrQueryObjTypeChanged -= value; }
        }

        /// <summary>
        /// Setting an equal value does nothing. A new value is stored first and then raises
        /// U_UsrQueryObjTypeChanged only when RaiseEvents is true and a handler is attached, so
        /// handlers already see the updated value.
        /// </summary>
        public int U_UsrQueryObjType
        {
            get { return _u_UsrQueryObjType; }
            set
            {
                if (_u_UsrQueryObjType != value)
                {
                    _u_UsrQueryObjType = value;
                    if (usrQueryObjTypeChanged != null && RaiseEvents)
                        usrQueryObjTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// String fields default to empty, and the date and time fields capture the day and moment
        /// the object is constructed.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_DefCode = string.Empty;
        private string _u_LblCode = string.Empty;
        private string _u_PrtCode = string.Empty;
        private string _u_UserQueryName = string.Empty;

        /// <summary>
        /// Starts with empty child, child-name and dynamic-field dictionaries and binds the object
        /// to table CT_PF_OPLD.
        /// </summary>
        public PrintLabelDefinition()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = ObjectCode;
            TableName = "CT_PF_OPLD";
            List_DynamicFields = new Dictionary<string, string>();
        }

        public int GetByDefCode(string defCode)
        {
            try
            {
                string key = QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_OPLD", "Code", "U_DefCode", defCode);
                if (string.IsNullOrEmpty(key))
                {
                    return -1;
                }
                return GetByKey(key);
            }
            finally { }
        }

        protected override bool BeforeAdd()
        {
            try
            {
                // The code is generated before validation but written to Code and Name only after
                // every check passes, so a rejected record keeps its previous Code and Name.
                string code = new CodeGenerator("CT_PF_OPLD").GenerateCode(this.Token);
                if (string.IsNullOrEmpty(code))
                    throw new UDOException("The code value could not be generated.", "CT_PF_PrintLbfDef");

                if (string.IsNullOrEmpty(this.U_DefCode))
                    throw new UDOException("The code value must be defined", "CT_PF_PrintLbfDef");

                if (string.IsNullOrEmpty(this.U_LblCode))
                    throw new UDOException("The label code must be defined", "CT_PF_PrintLbfDef");

                if (string.IsNullOrEmpty(this.U_PrtCode))
                    throw new UDOException("The printer code must be defined", "CT_PF_PrintLbfDef");

                // Quantity must be strictly positive, so 0 and negative values are rejected. The
                // user query category and internal key must both be nonzero, and so must the
                // object type.
                if (this.U_Quantity <= 0)
                    throw new UDOException("Quantity cannot be less or equal to 0", "CT_PF_PrintLbfDef");

                if (this.U_UsrQueryCategory == 0 || this.U_UsrQueryIntKey == 0)
                    throw new UDOException("User Query is not selected.", "CT_PF_PrintLbfDef");

                if (this.U_UsrQueryObjType == 0)
                    throw new UDOException("User Query object is notselected.", "CT_PF_PrintLbfDef");

                this.Code = code;
                this.Name = code;

                bool result = base.BeforeAdd();
                return result;
            }
            finally { }
        }

        protected override bool BeforeUpdate()
        {
            try
            {
                // Adds no checks of its own; the result comes straight from the base class.
                bool result = base.BeforeUpdate();
                return result;
            }
            finally
            { }
        }
    }
}
