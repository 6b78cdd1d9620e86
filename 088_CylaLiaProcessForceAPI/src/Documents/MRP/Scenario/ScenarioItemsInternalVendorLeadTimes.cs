using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// Child collection of a scenario: each row pairs an item and revision with a vendor or vendor
    /// address and an internal lead time. Every property reads and writes an entry in
    /// FieldDictionary, so field names here must match the dictionary keys exactly.
    /// </summary>
    class ScenarioItemsInternalVendorLeadTimes : ChildBeans, IScenarioItemsInternalVendorLeadTimes, IUDOChildBean, IEnumerable<IScenarioItemsInternalVendorLeadTimes>, IEnumerable
    {
        /// <summary>
        ///  ScenarioItemsInternalVendorLeadTimes
        /// </summary>
        /// <param name="master"> is this object a master object? used in LSL</param>

        public ScenarioItemsInternalVendorLeadTimes(bool master)
            : base(master)
        {
        }

        /// <summary>
        ///  ScenarioItemsInternalVendorLeadTimes
        /// </summary>
        /// <param name="childBeans">child bean object</param>
        public ScenarioItemsInternalVendorLeadTimes(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        /// <summary>
        ///  ScenarioItemsInternalVendorLeadTimes
        /// </summary>
        /// <param name="master"> is this object a master object? used in LSL</param>
        /// <param name="masterBean">master UDO object</param>
        public ScenarioItemsInternalVendorLeadTimes(bool master, IUDOBean masterBean)
            : base(master, masterBean)
        {
        }

        /// <summary>
        ///  Return LSL IEnumerator base on IScenarioItemsInternalVendorLeadTimes items
        /// </summary>
        /// <returns>IEnumerator of IScenarioItemsInternalVendorLeadTimes interface type objects</returns>
        public new IEnumerator<IScenarioItemsInternalVendorLeadTimes> GetEnumerator()
        {
            // Hides the base enumerator so callers iterating this collection get rows typed as
            // IScenarioItemsInternalVendorLeadTimes without casting.
            return new ChildBeansEnum<IScenarioItemsInternalVendorLeadTimes>(this);
        }

        /// <summary>
        ///  Return LSL IEnumerator base on IScenarioItemsInternalVendorLeadTimes items
        /// </summary>
        /// <returns>IEnumerator of IScenarioItemsInternalVendorLeadTimes interface type objects</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both foreach forms walk the
            // same rows in the same order.
            return GetEnumerator();
        }

        /// <summary>
        ///  Overriden method: determines based on some of the fields if row is fulfilled and used when reading from AddOn DB tables
        /// </summary>
        /// <returns>true if is filled</returns>
        public override bool IsRowFilled()
        {
            // Only the item code decides whether a row counts as filled; a row with vendor,
            // address or lead time set but an empty or null item code is treated as empty.
            return !string.IsNullOrEmpty(this.U_ItemCode);
        }

        #region Service Fields

        /// <summary>
        ///  Header table primary key
        /// </summary>
        public string Code
        {
            get
            {
                // Shared with the header row; it links this child row to its parent scenario.
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Line id
        /// </summary>
        public int LineId
        {
            get
            {
                // Identifies the row within the parent; together with Code it locates a single
                // line.
                return this.FieldDictionary["LineId"].Value;
            }
            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        /// <summary>
        /// Read-only: no setter is exposed, so callers cannot assign this value through this type.
        /// </summary>
        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
        }

        /// <summary>
        /// Read-only like Object; it has no setter here.
        /// </summary>
        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
        }

        #endregion

        #region Matrix Fields

        /// <summary>
        ///  Related Item code
        /// </summary>
        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        /// <summary>
        ///  Related Item Revision
        /// </summary>
        public string U_Revision
        {
            get
            {
                return this.FieldDictionary["U_Revision"].Value;
            }
            set
            {
                this.FieldDictionary["U_Revision"].Value = value;
            }
        }

        /// <summary>
        ///  Parent Vendor code
        /// </summary>
        public string U_CardCode
        {
            get
            {
                return this.FieldDictionary["U_CardCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_CardCode"].Value = value;
            }
        }

        /// <summary>
        ///  Parent Vendor Address name
        /// </summary>
        public string U_Address
        {
            get
            {
                // Narrows the row from a whole vendor to one of its addresses named here.
                return this.FieldDictionary["U_Address"].Value;
            }
            set
            {
                this.FieldDictionary["U_Address"].Value = value;
            }
        }

        /// <summary>
        ///  Specify if current line is for all Vendor or if is only for a single Vendor
        /// </summary>
        public YesNoType U_CustILeadTime
        {
            get
            {
                // When set to yes, U_ILeadTime replaces the default lead time for this item and
                // vendor.
                return this.FieldDictionary["U_CustILeadTime"].Value;
            }
            set
            {
                this.FieldDictionary["U_CustILeadTime"].Value = value;
            }
        }

        /// <summary>
        ///  Default Vendor lead time
        /// </summary>
        public int U_ILeadTime
        {
            get
            {
                // Returned as an int; its value is only meaningful when U_CustILeadTime marks the
                // default as overridden.
                return this.FieldDictionary["U_ILeadTime"].Value;
            }
            set
            {
                this.FieldDictionary["U_ILeadTime"].Value = value;
            }
        }

        #endregion
    }
}
