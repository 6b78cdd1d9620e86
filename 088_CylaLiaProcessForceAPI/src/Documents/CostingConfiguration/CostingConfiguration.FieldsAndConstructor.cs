/*
 * Backing fields and constructor for a costing configuration master-data record. The constructor
 * sets the document type, empty child collections, and one identifier used as both code and table
 * name. BeforeAdd performs no checks.
 */
namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    using System;
    using System.Collections.Generic;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.Core.DI.Attributes;

    /// <summary>
    /// Costing configuration class logic.
    /// </summary>
    internal partial class CostingConfiguration : UDOBean, ICostingConfiguration
    {
        private string _code = string.Empty;
        private string _name = string.Empty;

        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields take DateTime.Today, which is midnight of the current day. Time fields take
        /// DateTime.Now, the full current moment at construction.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;

        /// <summary>
        /// Fields with the _u_ prefix are all held as strings and start empty.
        /// </summary>
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_CCtCode = string.Empty;
        private string _u_OvHeadAM = string.Empty;
        private string _u_CAMCoPrd = string.Empty;
        private string _u_CAMRUScr = string.Empty;
        private string _u_CAMNUScr = string.Empty;
        /// <summary>
        /// Initializes a new instance of the <see cref="CostingConfiguration"/> class.
        /// </summary>
        public CostingConfiguration()
        {
            DocumentType = UDOTypes.MasterData;
            // Both child collections start empty, so no child entries exist until added elsewhere.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // UDOCode and TableName are given the same value.
            UDOCode = "CT_PC_OCCF";
            TableName = "CT_PC_OCCF";
        }

        protected override bool BeforeAdd()
        {
            // Always returns true, without checking any field.
            return true;
        }
    }
}
