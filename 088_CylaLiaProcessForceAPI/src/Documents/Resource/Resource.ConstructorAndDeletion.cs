/*
 * Sets up the resource master-data document and its deletion guard. The constructor maps child
 * tables to matrix names, declares extra string data-source fields, and registers four child
 * collections keyed by those same matrix names. Init mirrors the resource code into a data-source
 * field whenever it changes, and queues after-commit bulk actions for costing and calendar work.
 * Both deletion checks refuse when the resource code is referenced elsewhere, leaving a translated
 * message in _Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.Translations;

using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal partial class Resource : UDOBean, IResource
    {
        public Resource()
        {
            DocumentType = UDOTypes.MasterData;
            // Maps each child table to its matrix name. CT_PF_RSC3 maps to itself. The values here
            // must match the keys used in MatrixInformation and Childs below.
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_RSC1", "rscPrpMtx");
            ChildDictionary.Add("CT_PF_RSC2", "rscLToMtx");
            ChildDictionary.Add("CT_PF_RSC9", "rscAttMtx");
            ChildDictionary.Add("CT_PF_RSC3", "CT_PF_RSC3");

            UDOCode = "CT_PF_Resource";
            TableName = "CT_PF_ORSC";
            List_DynamicFields = new Dictionary<string, string>();


            // Each declaration adds a string data-source field. DS_RscCode is read and written by
            // name through FieldDictionary in the property below, so the two names must stay
            // identical.
            var fieldGrpDescription = new UDSDeclaration("ResourceGroupName", "GrpNameDS", typeof(string));
            UDSDeclaration.Add(fieldGrpDescription);
            var fieldRsc_Code = new UDSDeclaration("DS_RscCode", "ORCL_DbCod", typeof(string));
            UDSDeclaration.Add(fieldRsc_Code);
            var vendor = new UDSDeclaration("DS_VendorName", "VenName", typeof(string));
            UDSDeclaration.Add(vendor);
            var itemName = new UDSDeclaration("DS_ItemName", "ItemName", typeof(string));
            UDSDeclaration.Add(itemName);
            var icode = new UDSDeclaration("DS_MICode", "MICode", typeof(string));
            UDSDeclaration.Add(icode);
            var iname = new UDSDeclaration("DS_MIName", "MIName", typeof(string));
            UDSDeclaration.Add(iname);
            UDSDeclaration.Add(new UDSDeclaration("BinCode", "BinAbs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("RBinCode", "RBinAbs", typeof(string)));

            MatrixInformation = new Dictionary<string, List<string>>();
            List<string> rscChilds = new List<string>();

            rscChilds.Add("rscPrpMtx");
            rscChilds.Add("rscLToMtx");
            rscChilds.Add("rscAttMtx");
            rscChilds.Add("CT_PF_RSC3");


            // Lists the four matrix names under this document's UDOCode, in the same order as the
            // table mapping above.
            MatrixInformation.Add(UDOCode, rscChilds);

            Childs = new Dictionary<string, ChildBeans>();
            // Each child collection receives this resource as its owner.
            Childs.Add("rscPrpMtx", new ResourceProperties(true, this));
            Childs.Add("rscLToMtx", new ResourceLinkedTools(true, this));
            Childs.Add("rscAttMtx", new ResourceAttachments(true, this));
            Childs.Add("CT_PF_RSC3", new ResourcePlanningInformation(true, this));


            NewMechanism = true;
        }

        public override void Init()
        {

            try
            {
                base.Init();
                FieldDictionary.ValueChanged += Resource_U_RscCodeChanged;

                // Runs once per bulk transaction after commit, for any change type, and only when
                // the commit succeeded.
                _bulkHanlders.Add(new Core.Bulk.BulkTransactionAction { ExecuteWhen = Core.Bulk.MomentOfExecution.AfterCommit, ExecutionMode = Core.Bulk.ExecuteAtionType.Once, ChangeType = Core.Bulk.ScopeofChangeType.All, Type = "CostingRestoraton", Handle = (bean, beans, dbconnecton, sucess) =>
                    {
                        if (sucess) this.CostingSynchronize();

                    }
                });
                // Runs for each updated resource after commit, and only on success.
                _bulkHanlders.Add(new Core.Bulk.BulkTransactionAction { ExecuteWhen = Core.Bulk.MomentOfExecution.AfterCommit, ExecutionMode = Core.Bulk.ExecuteAtionType.onEachObject, ChangeType = Core.Bulk.ScopeofChangeType.Update, Type = "CallendarRestoratonOnUpdate", Handle = (bean, beans, dbconnecton, sucess) =>
                    {
                        if (sucess) ((Resource)bean).ResourceCallendarChangeAfterUpdate();

                    }
                });
                // Runs once for a batch of additions. Unlike the two actions above, it is invoked
                // whatever the outcome: it passes the success flag together with the U_RscCode of
                // every bean in the batch.
                _bulkHanlders.Add(new Core.Bulk.BulkTransactionAction { ExecuteWhen = Core.Bulk.MomentOfExecution.AfterCommit, ExecutionMode = Core.Bulk.ExecuteAtionType.Once, ChangeType = Core.Bulk.ScopeofChangeType.Add, Type = "CallendarRestoratonOnAdd", Handle = (bean, beans, dbconnecton, sucess) =>
                    {
                        ((Resource)bean).ResourceCallendarAdd(sucess, beans.Select(p => ((Resource)p.Udo).U_RscCode), dbconnecton);

                    }
                });
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its stack trace intact.
                throw;

            }

        }
      
        /// <summary>
        /// Changes to any other property are ignored. For example, setting U_RscCode to "R1" sets
        /// DS_RscCode to "R1", and clearing it copies the empty value across as well.
        /// </summary>
        private void Resource_U_RscCodeChanged(object sender, PropertyChangedEventArgs args)
        {
           

            if (args.PropertyName != "U_RscCode") return;
            DS_RscCode = U_RscCode;
            if (string.IsNullOrEmpty(U_RscCode)) return;
            

        }

        public string DS_RscCalTableCode
        {
            get
            {
                // Looks up Code in @CT_PF_ORCL for the row whose U_ResourceCode equals this
                // resource's code. The query runs on every read, and nothing is cached.
                return SqlQueryManager.GetValue(Token, "@CT_PF_ORCL", "Code", "U_ResourceCode", U_RscCode);
            }
        }

        public string DS_RscCode
        {

            get { return (string)FieldDictionary["DS_RscCode"].Value; }
            set { FieldDictionary["DS_RscCode"].Value = value; }
        }


        public bool IsInUse()
        {


            using (CTRecordset rsObj = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.IsResourceUsed(Token, U_RscCode))
            {
                // Any row returned by the usage query counts as in use. The using block disposes
                // the recordset after the count is read.
                return rsObj.RecordCount > 0;
            }



        }

        public override bool CanDelete()
        {

            if (IsInUse())
            {
                // The translated message is stored in _Error so callers can show why deletion was
                // refused.
                _Error = Translation.GetTranslatedMessage("CT_PF_RSC_DELMsg");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same check and message as the parameterless overload, based on this
        /// instance's U_RscCode.
        /// </summary>
        public bool CanDelete(string rscCode)
        {

            if (IsInUse())
            {
                _Error = Translation.GetTranslatedMessage("CT_PF_RSC_DELMsg");
                return false;
            }

            return true;
        }

    }
}
