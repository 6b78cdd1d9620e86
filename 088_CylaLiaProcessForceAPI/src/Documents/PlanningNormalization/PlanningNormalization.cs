/*
 * Maps one record of the user-defined object CT_PF_OPNO onto typed properties: each property reads
 * or writes the entry in the inherited FieldDictionary whose key is the column name written in
 * that accessor. The constructor names the object and table, and sets up empty child collections
 * before any field is touched. On add, the BeforeAdd hook fills Code and Name with a newly
 * generated value, then rejects the record unless both base references are non-zero. Every
 * property goes through the same dictionary, so whatever the base class fills or saves is what
 * these properties return.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.PlanningNormalization
{
    /// <summary>
    /// PlanningNormalization Header implementation
    /// </summary>
    [RequireLicence(RequiredLicenceType.Production)]
    internal class PlanningNormalization : UDOBean, IPlanningNormalization
    {
        /// <summary>
        /// Hides the inherited Code with the new modifier, so callers holding the base type reach
        /// the base member and not this one. The value lives in the "Code" dictionary entry, which
        /// BeforeAdd overwrites with a generated value.
        /// </summary>
        public new string Code
        {
            get
            { return FieldDictionary["Code"].Value; }
            set
            { FieldDictionary["Code"].Value = value; }
        }

        /// <summary>
        /// Also hides the base member. BeforeAdd sets Name to the same generated value as Code, so
        /// on a fresh add the two always match.
        /// </summary>
        public new string Name
        {
            get
            { return FieldDictionary["Name"].Value; }
            set
            { FieldDictionary["Name"].Value = value; }
        }

        /// <summary>
        /// BeforeAdd treats zero here as empty, so a record whose U_BaseEntry is still 0 cannot be
        /// added.
        /// </summary>
        public int U_BaseEntry
        {
            get
            { return FieldDictionary["U_BaseEntry"].Value; }
            set
            { FieldDictionary["U_BaseEntry"].Value = value; }
        }

        /// <summary>
        /// Checked together with U_BaseEntry in BeforeAdd: either one being 0 aborts the add, even
        /// when the other is set.
        /// </summary>
        public int U_BaseLine
        {
            get
            { return FieldDictionary["U_BaseLine"].Value; }
            set
            { FieldDictionary["U_BaseLine"].Value = value; }
        }

        /// <summary>
        /// Queue, Run, Setup and Stock each have start and end values, and each value is split into
        /// a Date and a Time property backed by separate dictionary keys. Callers must set both
        /// halves to record a full moment.
        /// </summary>
        public DateTime U_QueueEndDate
        {
            get
            { return FieldDictionary["U_QueueEndDate"].Value; }
            set
            { FieldDictionary["U_QueueEndDate"].Value = value; }
        }

        public DateTime U_QueueEndTime
        {
            get
            { return FieldDictionary["U_QueueEndTime"].Value; }
            set
            { FieldDictionary["U_QueueEndTime"].Value = value; }
        }

        public DateTime U_QueueStartDate
        {
            get
            { return FieldDictionary["U_QueueStartDate"].Value; }
            set
            { FieldDictionary["U_QueueStartDate"].Value = value; }
        }

        public DateTime U_QueueStartTime
        {
            get
            { return FieldDictionary["U_QueueStartTime"].Value; }
            set
            { FieldDictionary["U_QueueStartTime"].Value = value; }
        }

        public DateTime U_RunEndDate
        {
            get
            { return FieldDictionary["U_RunEndDate"].Value; }
            set
            { FieldDictionary["U_RunEndDate"].Value = value; }
        }

        public DateTime U_RunEndTime
        {
            get
            { return FieldDictionary["U_RunEndTime"].Value; }
            set
            { FieldDictionary["U_RunEndTime"].Value = value; }
        }

        public DateTime U_RunStartDate
        {
            get
            { return FieldDictionary["U_RunStartDate"].Value; }
            set
            { FieldDictionary["U_RunStartDate"].Value = value; }
        }

        public DateTime U_RunStartTime
        {
            get
            { return FieldDictionary["U_RunStartTime"].Value; }
            set
            { FieldDictionary["U_RunStartTime"].Value = value; }
        }

        public DateTime U_SetupEndDate
        {
            get
            { return FieldDictionary["U_SetupEndDate"].Value; }
            set
            { FieldDictionary["U_SetupEndDate"].Value = value; }
        }

        public DateTime U_SetupEndTime
        {
            get
            { return FieldDictionary["U_SetupEndTime"].Value; }
            set
            { FieldDictionary["U_SetupEndTime"].Value = value; }
        }

        public DateTime U_SetupStartDate
        {
            get
            { return FieldDictionary["U_SetupStartDate"].Value; }
            set
            { FieldDictionary["U_SetupStartDate"].Value = value; }
        }

        public DateTime U_SetupStartTime
        {
            get
            { return FieldDictionary["U_SetupStartTime"].Value; }
            set
            { FieldDictionary["U_SetupStartTime"].Value = value; }
        }

        public DateTime U_StockEndDate
        {
            get
            { return FieldDictionary["U_StockEndDate"].Value; }
            set
            { FieldDictionary["U_StockEndDate"].Value = value; }
        }

        public DateTime U_StockEndTime
        {
            get
            { return FieldDictionary["U_StockEndTime"].Value; }
            set
            { FieldDictionary["U_StockEndTime"].Value = value; }
        }

        public DateTime U_StockStartDate
        {
            get
            { return FieldDictionary["U_StockStartDate"].Value; }
            set
            { FieldDictionary["U_StockStartDate"].Value = value; }
        }

        public DateTime U_StockStartTime
        {
            get
            { return FieldDictionary["U_StockStartTime"].Value; }
            set
            { FieldDictionary["U_StockStartTime"].Value = value; }
        }

        /// <summary>
        /// The properties with the To prefix repeat the same phase, start or end, and date or time
        /// layout as the ones above, each under its own key. Nothing in this class copies values
        /// between the two sets.
        /// </summary>
        public DateTime U_ToQueueEndDate
        {
            get
            { return FieldDictionary["U_ToQueueEndDate"].Value; }
            set
            { FieldDictionary["U_ToQueueEndDate"].Value = value; }
        }

        public DateTime U_ToQueueEndTime
        {
            get
            { return FieldDictionary["U_ToQueueEndTime"].Value; }
            set
            { FieldDictionary["U_ToQueueEndTime"].Value = value; }
        }

        public DateTime U_ToQueueStartDate
        {
            get
            { return FieldDictionary["U_ToQueueStartDate"].Value; }
            set
            { FieldDictionary["U_ToQueueStartDate"].Value = value; }
        }

        public DateTime U_ToQueueStartTime
        {
            get
            { return FieldDictionary["U_ToQueueStartTime"].Value; }
            set
            { FieldDictionary["U_ToQueueStartTime"].Value = value; }
        }

        public DateTime U_ToRunEndDate
        {
            get
            { return FieldDictionary["U_ToRunEndDate"].Value; }
            set
            { FieldDictionary["U_ToRunEndDate"].Value = value; }
        }

        public DateTime U_ToRunEndTime
        {
            get
            { return FieldDictionary["U_ToRunEndTime"].Value; }
            set
            { FieldDictionary["U_ToRunEndTime"].Value = value; }
        }

        public DateTime U_ToRunStartDate
        {
            get
            { return FieldDictionary["U_ToRunStartDate"].Value; }
            set
            { FieldDictionary["U_ToRunStartDate"].Value = value; }
        }

        public DateTime U_ToRunStartTime
        {
            get
            { return FieldDictionary["U_ToRunStartTime"].Value; }
            set
            { FieldDictionary["U_ToRunStartTime"].Value = value; }
        }

        public DateTime U_ToSetupEndDate
        {
            get
            { return FieldDictionary["U_ToSetupEndDate"].Value; }
            set
            { FieldDictionary["U_ToSetupEndDate"].Value = value; }
        }

        public DateTime U_ToSetupEndTime
        {
            get
            { return FieldDictionary["U_ToSetupEndTime"].Value; }
            set
            { FieldDictionary["U_ToSetupEndTime"].Value = value; }
        }

        public DateTime U_ToSetupStartDate
        {
            get
            { return FieldDictionary["U_ToSetupStartDate"].Value; }
            set
            { FieldDictionary["U_ToSetupStartDate"].Value = value; }
        }

        public DateTime U_ToSetupStartTime
        {
            get
            { return FieldDictionary["U_ToSetupStartTime"].Value; }
            set
            { FieldDictionary["U_ToSetupStartTime"].Value = value; }
        }

        public DateTime U_ToStockEndDate
        {
            get
            { return FieldDictionary["U_ToStockEndDate"].Value; }
            set
            { FieldDictionary["U_ToStockEndDate"].Value = value; }
        }

        public DateTime U_ToStockEndTime
        {
            get
            { return FieldDictionary["U_ToStockEndTime"].Value; }
            set
            { FieldDictionary["U_ToStockEndTime"].Value = value; }
        }

        public DateTime U_ToStockStartDate
        {
            get
            { return FieldDictionary["U_ToStockStartDate"].Value; }
            set
            { FieldDictionary["U_ToStockStartDate"].Value = value; }
        }

        public DateTime U_ToStockStartTime
        {
            get
            { return FieldDictionary["U_ToStockStartTime"].Value; }
            set
            { FieldDictionary["U_ToStockStartTime"].Value = value; }
        }

        /// <summary>
        /// Runs before any property access and prepares the state the base class reads when loading
        /// or saving.
        /// </summary>
        public PlanningNormalization()
        {
            // Creates an empty child map, so no child tables are attached to this object.
            Childs = new Dictionary<string, ChildBeans>();
            NewMechanism = true;
            ChildDictionary = new Dictionary<string, string>();
            // The object code and table name are the same string, and BeforeAdd passes that string
            // to CodeGenerator as well. A change to one should be mirrored in the others.
            UDOCode = "CT_PF_OPNO";
            TableName = "CT_PF_OPNO";
        }

        /// <summary>
        /// Passes the form straight to the base implementation with no added work, so filling the
        /// form's data sources behaves exactly as in UDOBean.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            base.FillAllUserDataSource(frm);
        }

        /// <summary>
        /// Runs before a new record is added and returns true to let the add go ahead. Any failure
        /// is reported by throwing UDOException, not by returning false.
        /// </summary>
        protected override bool BeforeAdd()
        {
            var returnValue = false;
            // The code comes from CodeGenerator for this table, using the inherited Token. It is
            // generated and assigned before the check below, so Code and Name have already been
            // changed when the check throws.
            string newCode = new CodeGenerator("CT_PF_OPNO").GenerateCode(Token);
            Code = newCode;
            Name = newCode;
            // Uses OR, so both references must be non-zero. For example, U_BaseEntry 15 with
            // U_BaseLine 0 still throws, with the UDO name included in the exception.
            if (U_BaseEntry == 0 || U_BaseLine == 0)
                throw new UDOException("Cannot Add empty data", this.UdoName);
            // Reached only when validation passes, so this method never returns false.
            returnValue = true;
            return returnValue;
        }
    }
}
