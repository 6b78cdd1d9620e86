/*
 * Represents one row of account fields as a child bean: string values grouped under the Queue,
 * Setup, Run and Stock prefixes, plus the wip, WipOffPlAc and ResOffPlAc fields. The constructors
 * only pass their arguments to the ChildBeans base. The BeforeAdd, BeforeUpdate and InitChild
 * overrides call the base and add nothing. IsRowFilled tells whether any account is set. The
 * GetEnumerator pair walks the rows through ChildBeansEnum, so the class can be iterated as
 * IResourcesAccountingAccounts.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    [Log]
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts, IEnumerable<IResourcesAccountingAccounts>
    {
        /// <summary>
        /// Thirty-two EventHandler slots, numbered 1 to 32, sit among the other fields.
        /// </summary>
        private EventHandler ValueChangedHandler1;
        private int _lineId;
        private EventHandler ValueChangedHandler2;
        private EventHandler ValueChangedHandler3;
        private int _logInst;
        private EventHandler ValueChangedHandler4;
        private EventHandler ValueChangedHandler5;
        private EventHandler ValueChangedHandler6;
        private EventHandler ValueChangedHandler7;
        private EventHandler ValueChangedHandler8;
        private EventHandler ValueChangedHandler9;
        private EventHandler ValueChangedHandler10;
        private EventHandler ValueChangedHandler11;
        private EventHandler ValueChangedHandler12;
        private EventHandler ValueChangedHandler13;
        private EventHandler ValueChangedHandler14;
        private EventHandler ValueChangedHandler15;
        private EventHandler ValueChangedHandler16;
        private EventHandler ValueChangedHandler17;
        private EventHandler ValueChangedHandler18;
        private EventHandler ValueChangedHandler19;
        private EventHandler ValueChangedHandler20;
        private EventHandler ValueChangedHandler21;
        private EventHandler ValueChangedHandler22;
        private EventHandler ValueChangedHandler23;
        private EventHandler ValueChangedHandler24;
        private EventHandler ValueChangedHandler25;
        private EventHandler ValueChangedHandler26;
        private EventHandler ValueChangedHandler27;
        private EventHandler ValueChangedHandler28;
        private EventHandler ValueChangedHandler29;
        private EventHandler ValueChangedHandler30;
        private EventHandler ValueChangedHandler31;
        private EventHandler ValueChangedHandler32;

        /// <summary>
        /// Every backing string starts as string.Empty rather than null. IsRowFilled treats empty
        /// and null alike, so either way a fresh value counts as unset.
        /// </summary>
        private string _code = string.Empty;
        private string _object = string.Empty;
        private string _u_Title = string.Empty;
        private string _u_QueueTA = string.Empty;
        private string _u_QueueTFOA = string.Empty;
        private string _u_QueueTVOA = string.Empty;
        private string _u_SetupTA = string.Empty;
        private string _u_SetupTFOA = string.Empty;
        private string _u_SetupTVOA = string.Empty;
        private string _u_RunTA = string.Empty;
        private string _u_RunTFOA = string.Empty;
        private string _u_RunTVOA = string.Empty;
        private string _u_StockTA = string.Empty;
        private string _u_StockTFOA = string.Empty;
        private string _u_StockTVOA = string.Empty;
        private string _u_QueueTVA = string.Empty;
        private string _u_QueueTFOVA = string.Empty;
        private string _u_QueueTVOVA = string.Empty;
        private string _u_SetupTVA = string.Empty;
        private string _u_SetupTFOVA = string.Empty;
        private string _u_SetupTVOVA = string.Empty;
        private string _u_RunTVA = string.Empty;
        private string _u_RunTFOVA = string.Empty;
        private string _u_RunTVOVA = string.Empty;
        private string _u_StockTVA = string.Empty;
        private string _u_StockTFOVA = string.Empty;
        private string _u_StockTVOVA = string.Empty;
        private string _u_wip = string.Empty;
        private string _u_WipOffPlAc = string.Empty;
        private string _u_ResOffPlAc = string.Empty;


        /// <summary>
        /// The master flag goes to the base unchanged. This constructor does no work of its own.
        /// </summary>
        public ResourcesAccountingAccounts(bool master) : base(master)
        {
        }

        /// <summary>
        /// Builds the row from an existing ChildBeans instance, which is handed to the base
        /// constructor.
        /// </summary>
        public ResourcesAccountingAccounts(ChildBeans childBeans) : base(childBeans)
        {
        }

        /// <summary>
        /// Passes both the master flag and the owning UDO bean to the base, which links this row to
        /// that bean.
        /// </summary>
        public ResourcesAccountingAccounts(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// The base result is returned unchanged. Any check added here should AND its outcome into
        /// flag so that a base refusal still stops the add.
        /// </summary>
        public override bool BeforeAdd()
        {
            bool flag = base.BeforeAdd();
            return flag;
        }

        /// <summary>
        /// As with BeforeAdd, a false from the base must still reach the caller, or an update the
        /// base rejects would go ahead.
        /// </summary>
        public override bool BeforeUpdate()
        {
            bool flag = base.BeforeUpdate();
            return flag;
        }

        /// <summary>
        /// Initialisation is left entirely to the base.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
        }


        /// <summary>
        /// Checks 27 properties: six per Queue, Setup, Run and Stock group, plus U_WIP,
        /// U_WipOffPlAc and U_ResOffPlAc. For example, a row where only U_RunTVA is "X" returns
        /// true, and a row where all 27 are empty returns false.
        /// </summary>
        public override bool IsRowFilled()
        {

            bool flag;
            // An account counts as set when it is neither null nor empty, so a whitespace-only
            // value still marks the row filled. The title, code and object are outside this
            // test, so a row holding only those reports as not filled.
            if (!string.IsNullOrEmpty(this.U_QueueTA) || !string.IsNullOrEmpty(this.U_QueueTFOA) || !string.IsNullOrEmpty(this.U_QueueTFOVA) || !string.IsNullOrEmpty(this.U_QueueTVA) || !string.IsNullOrEmpty(this.U_QueueTVOA) || !string.IsNullOrEmpty(this.U_QueueTVOVA) || !string.IsNullOrEmpty(this.U_RunTA) || !string.IsNullOrEmpty(this.U_RunTFOA) || !string.IsNullOrEmpty(this.U_RunTFOVA) || !string.IsNullOrEmpty(this.U_RunTVA) || !string.IsNullOrEmpty(this.U_RunTVOA) || !string.IsNullOrEmpty(this.U_RunTVOVA) || !string.IsNullOrEmpty(this.U_SetupTA) || !string.IsNullOrEmpty(this.U_SetupTFOA) || !string.IsNullOrEmpty(this.U_SetupTFOVA) || !string.IsNullOrEmpty(this.U_SetupTVA) || !string.IsNullOrEmpty(this.U_SetupTVOA) || !string.IsNullOrEmpty(this.U_SetupTVOVA) || !string.IsNullOrEmpty(this.U_StockTA) || !string.IsNullOrEmpty(this.U_StockTFOA) || !string.IsNullOrEmpty(this.U_StockTFOVA) || !string.IsNullOrEmpty(this.U_StockTVA) || !string.IsNullOrEmpty(this.U_StockTVOA) || !string.IsNullOrEmpty(this.U_StockTVOVA) || !string.IsNullOrEmpty(this.U_WIP) || !string.IsNullOrEmpty(this.U_WipOffPlAc) || !string.IsNullOrEmpty(this.U_ResOffPlAc))
            {
                // The first non-empty value ends the || chain, so the properties after it are not
                // read.
                flag = true;
            }
            else
            {
                // Reached only when all 27 properties are null or empty.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// The new modifier hides the base GetEnumerator, so callers holding this type get the
        /// typed IResourcesAccountingAccounts sequence.
        /// </summary>
        public new IEnumerator<IResourcesAccountingAccounts> GetEnumerator()
        {
            // The enumerator is built over this instance, so it reflects the rows at the time
            // iteration runs.
            return new ChildBeansEnum<IResourcesAccountingAccounts>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards to the typed enumerator. As a result, foreach
        /// over either interface yields the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
