/*
 * Maps one time and quantity registration record, stored under the UDO code and table CT_PF_OTQY,
 * onto typed properties that read and write a shared FieldDictionary by column name. Before an add
 * or an update, it queries the @CT_PF_OMOR table for the row whose DocEntry equals U_BaseEntry and
 * blocks the save with a translated UDOException when that row's status is CL or FI. It then tries
 * to build U_BrowseBy from the operation and resource codes looked up for U_BaseEntry and
 * U_BaseLine. Add returns true itself, while update passes the base class result on.
 */
namespace CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration
{
    using System.Collections.Generic;

    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Queries;

    /// <summary>
    /// Marks the bean as needing the ProcessForce licence through RequireLicence.
    /// </summary>
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal class TimeQuantityRegistration : AutoIncrementUDOBean, ITimeQuantityRegistration
    {
        /// <summary>
        /// Child collections are created empty with capacity 1, and the UDO code and table name
        /// share one value.
        /// </summary>
        public TimeQuantityRegistration()
        {
            this.NewMechanism = true;
            this.DocumentType = UDOTypes.NoObject;
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
            this.UDOCode = "CT_PF_OTQY";
            this.TableName = "CT_PF_OTQY";
        }

        /// <summary>
        /// Each property reads or writes the FieldDictionary entry keyed by its column name, so the
        /// key string must match the table column exactly.
        /// </summary>
        public int Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }

            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return this.FieldDictionary["Name"].Value;
            }

            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }

        public int U_BaseEntry
        {
            get
            {
                return this.FieldDictionary["U_BaseEntry"].Value;
            }

            set
            {
                this.FieldDictionary["U_BaseEntry"].Value = value;
            }
        }

        public int U_BaseLine
        {
            get
            {
                return this.FieldDictionary["U_BaseLine"].Value;
            }

            set
            {
                this.FieldDictionary["U_BaseLine"].Value = value;
            }
        }

        public int U_EmpID
        {
            get
            {
                return this.FieldDictionary["U_EmpID"].Value;
            }

            set
            {
                this.FieldDictionary["U_EmpID"].Value = value;
            }
        }

        public double U_Quantity
        {
            get
            {
                return this.FieldDictionary["U_Quantity"].Value;
            }

            set
            {
                this.FieldDictionary["U_Quantity"].Value = value;
            }
        }

        public string U_ReasonCode
        {
            get
            {
                return this.FieldDictionary["U_ReasonCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_ReasonCode"].Value = value;
            }
        }

        public string U_ReasonType
        {
            get
            {
                return this.FieldDictionary["U_ReasonType"].Value;
            }

            set
            {
                this.FieldDictionary["U_ReasonType"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value;
            }

            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }

        public int U_SourceEntry
        {
            get
            {
                return this.FieldDictionary["U_SourceEntry"].Value;
            }

            set
            {
                this.FieldDictionary["U_SourceEntry"].Value = value;
            }
        }

        public int U_SourceLine
        {
            get
            {
                return this.FieldDictionary["U_SourceLine"].Value;
            }

            set
            {
                this.FieldDictionary["U_SourceLine"].Value = value;
            }
        }

        public string U_SourceType
        {
            get
            {
                return this.FieldDictionary["U_SourceType"].Value;
            }

            set
            {
                this.FieldDictionary["U_SourceType"].Value = value;
            }
        }

        public string U_Type 
        { 
            get
            {
                return this.FieldDictionary["U_Type"].Value;
            }

            set
            {
                this.FieldDictionary["U_Type"].Value = value;
            }
        }

        public string U_TileCode
        {
            get
            {
                return this.FieldDictionary["U_TileCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_TileCode"].Value = value;
            }
        }

        /// <summary>
        /// SetBrowseByField overwrites this value on add and update whenever its lookup returns
        /// exactly one row.
        /// </summary>
        public string U_BrowseBy
        {
            get
            {
                return this.FieldDictionary["U_BrowseBy"].Value;
            }

            set
            {
                this.FieldDictionary["U_BrowseBy"].Value = value;
            }
        }

        /// <summary>
        /// Deletion is allowed with no status or reference check.
        /// </summary>
        public override bool CanDelete()
        {
            return true;
        }

        /// <summary>
        /// The status check runs first, so a CL or FI order throws before U_BrowseBy is computed;
        /// base.BeforeAdd is not called.
        /// </summary>
        protected override bool BeforeAdd()
        {
            this.CheckPFStatuses();
            this.SetBrowseByField();
            return true;
        }

        /// <summary>
        /// Same two steps as BeforeAdd, but the final answer comes from the base class.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            this.CheckPFStatuses();
            this.SetBrowseByField();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Any returned row means the order named by U_BaseEntry has status CL or FI, and the save
        /// is stopped by the exception.
        /// </summary>
        private void CheckPFStatuses()
        {
            QueryManager qManager = new QueryManager { CommandText = @"select ""DocEntry""  from ""@CT_PF_OMOR"" where ""U_Status"" in ('CL','FI') and ""DocEntry"" in (@DocEntry)" };
            qManager.AddParameter("DocEntry", this.U_BaseEntry);

            // The using block disposes the record set even when the exception is thrown inside it.
            using (var rec = qManager.Execute(this.Token))
                if (rec.RecordCount > 0)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TimeRecordingMorIsClosed"), this.UDOCode);
        }

        /// <summary>
        /// Fills U_BrowseBy on a best-effort basis, and its failure never stops the save.
        /// </summary>
        private void SetBrowseByField()
        {
            try
            {
                // The lookup is keyed by both U_BaseEntry and U_BaseLine, so both must already be
                // set when this runs.
                using (var rs = Query.TechnologyQueries.GetOperationAndResourceCodes(this.Token, this.U_BaseEntry, this.U_BaseLine))
                {
                    // Zero or several rows leave U_BrowseBy as it was, because one operation and
                    // resource pair can't be chosen.
                    if (rs.RecordCount == 1)
                    {
                        string oprCode = rs.Fields.Item("U_OprCode").Value.ToString();
                        string rscCode = rs.Fields.Item("U_RscCode").Value.ToString();

                        // D10 zero-pads the entry to ten digits: entry 42, operation OP1 and
                        // resource R1 give 0000000042_OP1_R1.
                        this.U_BrowseBy = $"{this.U_BaseEntry:D10}_{oprCode}_{rscCode}";
                    }
                }
            }
            catch (System.Exception) { }
        }
    }
}
