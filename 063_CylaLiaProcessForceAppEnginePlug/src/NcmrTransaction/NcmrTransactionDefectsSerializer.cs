/*
 * Maps NCMR transaction defect child rows between the ProcessForce UDO child bean and the
 * NcmrTransactionDefects model. ToModel copies U_NcmrNo, U_DefCode and U_LineNum and then runs the
 * base UDF step. Update and FillNew write back U_NcmrNo and U_DefCode only when the model holds
 * them. FillNewExtended adds an unconditional U_LineNum write through the bean's string indexer
 * and, unlike the attachment and reason serializers, sets no LogInst.
 */
using System.Diagnostics.CodeAnalysis;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.NcmrTransaction
{
    public  class NcmrTransactionDefectsSerializer : ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, INcmrTransactionDefects>
    {
        public override NcmrTransactionDefects ToModel(INcmrTransactionDefects udoChild)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            NcmrTransactionDefects model = new NcmrTransactionDefects();
            
                model.U_NcmrNo = udoChild.U_NcmrNo;
                model.U_DefCode = udoChild.U_DefCode;
                model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        public override INcmrTransactionDefects Update(INcmrTransactionDefects udoChild, NcmrTransactionDefects model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                if (model.U_NcmrNo != null)
                {
                    // U_NcmrNo is nullable in the model. A null leaves the bean's stored number in
                    // place; otherwise its Value is assigned.
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                if (model.U_DefCode != null)
                {
                    udoChild.U_DefCode = model.U_DefCode;
                }
            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        /// <summary>
        /// Makes the same writes as Update, so U_LineNum stays at whatever the bean already holds.
        /// </summary>
        public override INcmrTransactionDefects FillNew(INcmrTransactionDefects udoChild, NcmrTransactionDefects model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                if (model.U_NcmrNo != null)
                {
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                if (model.U_DefCode != null)
                {
                    udoChild.U_DefCode = model.U_DefCode;
                }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        protected override INcmrTransactionDefects FillNewExtended(INcmrTransactionDefects udoChild, NcmrTransactionDefects model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                // The line number goes in through the indexer with no null check, so the model's
                // U_LineNum is passed on as it is, null included.
                udoChild["U_LineNum"] = model.U_LineNum;
                if (model.U_NcmrNo != null)
                {
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                if (model.U_DefCode != null)
                {
                    udoChild.U_DefCode = model.U_DefCode;
                }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
