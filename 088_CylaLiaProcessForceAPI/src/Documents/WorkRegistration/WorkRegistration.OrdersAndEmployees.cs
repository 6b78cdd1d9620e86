/*
 * Holds a master-data work registration record and its two child collections, manufacturing orders
 * and employees, which the constructor registers under fixed keys and also maps from table names.
 * The ManufacturingOrders and Employees properties read and replace the current child through
 * those same keys. The work result and remarks setters raise change events only when the value
 * actually changes. Before an add, the record checks its reference number and work result, then
 * generates a code that becomes both Code and Name.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    internal partial class WorkRegistration : UDOBean, IWorkRegistration
    {
        #region Fields
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields take DateTime.Today (midnight) and time fields take DateTime.Now, both fixed
        /// when the instance is built.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_RefNo = string.Empty;
        private string _u_Remarks = string.Empty;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkRegistration"/> class.
        /// </summary>
        public WorkRegistration()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            // These child keys must match the keys used by the ManufacturingOrders and Employees
            // accessors and the values in ChildDictionary; a mismatch makes those accessors throw
            // KeyNotFoundException.
            Childs.Add("wrgMOrMtx", new WorkRegistrationManufacturingOrders(true, this));
            Childs.Add("wrgEmpMtx", new WorkRegistrationEmployees(true, this));
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            // Maps each child table name to the key of its entry in Childs.
            ChildDictionary.Add("CT_PF_WRG1", "wrgMOrMtx");
            ChildDictionary.Add("CT_PF_WRG2", "wrgEmpMtx");
            UDOCode = "CT_PF_WorkReg";
            TableName = "CT_PF_OWRG";
            List_DynamicFields = new Dictionary<string, string>();
        }

        #region IWorkRegistration Members

        #region Events
        /// <summary>
        /// Subscribers are stored in warehouseChangedHandler, which the U_WorkResult setter
        /// invokes.
        /// </summary>
        public event EventHandler U_WorkResultChanged
        {
            add
            {
                warehouseChangedHandler += value;
            }
            remove
            {
                warehouseChangedHandler -= value;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the U_ work result.
        /// </summary>
        /// <value>
        /// The U_ work result.
        /// </value>
        public double U_WorkResult
        {
            get
            {
                return _u_WorkResult;
            }
            set
            {
                // Assigning an equal value, such as 5.0 over 5.0, neither stores nor notifies; a
                // new value is stored even when RaiseEvents is false, but then no handler runs.
                if (_u_WorkResult != value)
                {
                    _u_WorkResult = value;
                    if (warehouseChangedHandler != null && RaiseEvents)
                        warehouseChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers are stored in routingChangedHandler, which the U_Remarks setter invokes.
        /// </summary>
        public event EventHandler U_RemarksChanged
        {
            add
            {
                routingChangedHandler += value;
            }
            remove
            {
                routingChangedHandler -= value;
            }
        }


        /// <summary>
        /// Gets or sets the U_ remarks.
        /// </summary>
        /// <value>
        /// The U_ remarks.
        /// </value>
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (routingChangedHandler != null && RaiseEvents)
                        routingChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the manufacturing orders.
        /// </summary>
        /// <value>
        /// The manufacturing orders.
        /// </value>
        public IWorkRegistrationManufacturingOrders ManufacturingOrders
        {
            get
            {
                // The as cast returns null when the current child does not implement this
                // interface.
                return Childs["wrgMOrMtx"].CurrentChild as IWorkRegistrationManufacturingOrders;
            }
            set
            {
                Childs["wrgMOrMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// Gets or sets the employees.
        /// </summary>
        /// <value>
        /// The employees.
        /// </value>
        public IWorkRegistrationEmployees Employees
        {
            get
            {
                return Childs["wrgEmpMtx"].CurrentChild as IWorkRegistrationEmployees;
            }
            set
            {
                Childs["wrgEmpMtx"].CurrentChild = value;
            }
        }
        #endregion

        protected override bool BeforeAdd()
        {

            // Checks run in order: reference number, then work result, then code generation, so an
            // invalid record throws before any code is generated.
            if (string.IsNullOrEmpty(U_RefNo))
                throw new UDOException("Reference no. cannot be empty.", "CT_PF_WorkReg");

            // Zero or negative results are rejected; a result of -1 or 0 throws, while 0.5 passes.
            if (U_WorkResult <= 0)
                throw new UDOException("Invalid work result.", "CT_PF_WorkReg");

            string localCode = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OWRG").GenerateCode(Token);
            if (string.IsNullOrEmpty(localCode))
                throw new UDOException("The code value could not be generated.", "CT_PF_WorkReg");

            // The generated code serves as both the key and the display name.
            Code = localCode;
            Name = localCode;

            // Returns whatever the base class's own pre-add step returns, once the code is set.
            return base.BeforeAdd();
        }
    }
}
