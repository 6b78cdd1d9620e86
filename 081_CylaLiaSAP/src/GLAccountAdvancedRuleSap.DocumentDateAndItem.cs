/*
 * Exposes date-range, item and warehouse criteria by passing each property get and set straight
 * through to the same-named member of the glaccountadvancedrule object held by this instance.
 * Nothing is checked, converted or cached here, so reads reflect that object's current state and
 * writes land on it at once.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, GLAccountAdvancedRule
    {
        /// <summary>
        /// Dates pass through unchanged, so these setters impose no ordering between from and to
        /// dates.
        /// </summary>
        public DateTime ToDueDate
        {
            get
            {
                return this.glaccountadvancedrule.ToDueDate;
            }
            set
            {
                this.glaccountadvancedrule.ToDueDate = value;
            }
        }

        public DateTime FromDocumentDate
        {
            get
            {
                return this.glaccountadvancedrule.FromDocumentDate;
            }
            set
            {
                this.glaccountadvancedrule.FromDocumentDate = value;
            }
        }

        public DateTime ToDocumentDate
        {
            get
            {
                return this.glaccountadvancedrule.ToDocumentDate;
            }
            set
            {
                this.glaccountadvancedrule.ToDocumentDate = value;
            }
        }

        /// <summary>
        /// Strings are forwarded as given, null or empty ones included.
        /// </summary>
        public string ItemCode
        {
            get
            {
                return this.glaccountadvancedrule.ItemCode;
            }
            set
            {
                this.glaccountadvancedrule.ItemCode = value;
            }
        }

        /// <summary>
        /// The integer is forwarded unchanged, with no range applied here.
        /// </summary>
        public int ItemGroup
        {
            get
            {
                return this.glaccountadvancedrule.ItemGroup;
            }
            set
            {
                this.glaccountadvancedrule.ItemGroup = value;
            }
        }
       
        public string Warehouse
        {
            get
            {
                return this.glaccountadvancedrule.Warehouse;
            }
            set
            {
                this.glaccountadvancedrule.Warehouse = value;
            }
        }     
        
    }
}
