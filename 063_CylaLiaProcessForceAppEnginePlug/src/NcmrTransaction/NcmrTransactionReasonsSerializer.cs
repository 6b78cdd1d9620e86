/*
 * Maps NCMR transaction reason child rows between the ProcessForce UDO child bean and the
 * NcmrTransactionReasons model. ToModel copies LogInst, U_NcmrNo, U_NcmrRsnCode and U_LineNum
 * before the base UDF step. The write paths treat the reason code differently: Update guards it
 * with a null check, while FillNew and FillNewExtended assign it directly. Only FillNewExtended
 * also writes LogInst and U_LineNum.
 */
using System.Diagnostics.CodeAnalysis;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.NcmrTransaction
{
    public  class NcmrTransactionReasonsSerializer : ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, INcmrTransactionReasons>
    {
        public override NcmrTransactionReasons ToModel(INcmrTransactionReasons udoChild)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            NcmrTransactionReasons model = new NcmrTransactionReasons();
            
                // All four fixed fields are read here, so the model holds LogInst and U_LineNum
                // even though only FillNewExtended can write them back.
                model.LogInst = udoChild.LogInst;
                model.U_NcmrNo = udoChild.U_NcmrNo;
                model.U_NcmrRsnCode = udoChild.U_NcmrRsnCode;
                model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// U_NcmrNo and U_NcmrRsnCode follow the skip-if-null rule, so a model without a reason
        /// code keeps the stored code.
        /// </summary>
        public override INcmrTransactionReasons Update(INcmrTransactionReasons udoChild, NcmrTransactionReasons model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                if (model.U_NcmrNo != null)
                {
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                if (model.U_NcmrRsnCode != null)
                {
                    udoChild.U_NcmrRsnCode = model.U_NcmrRsnCode;
                }
            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        /// <summary>
        /// Reason code always written, number only when present, LogInst and U_LineNum
        /// untouched.
        /// </summary>
        public override INcmrTransactionReasons FillNew(INcmrTransactionReasons udoChild, NcmrTransactionReasons model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                if (model.U_NcmrNo != null)
                {
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                // With no guard, a model whose U_NcmrRsnCode is null passes null to the bean
                // instead of keeping an earlier code.
                udoChild.U_NcmrRsnCode = model.U_NcmrRsnCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        protected override INcmrTransactionReasons FillNewExtended(INcmrTransactionReasons udoChild, NcmrTransactionReasons model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                // LogInst and U_LineNum go through the string indexer unguarded. The remaining
                // writes match FillNew: the number is null-checked and the reason code is assigned
                // directly.
                udoChild["LogInst"] = model.LogInst;
                udoChild["U_LineNum"] = model.U_LineNum;
                if (model.U_NcmrNo != null)
                {
                    udoChild.U_NcmrNo = model.U_NcmrNo.Value;
                }
                udoChild.U_NcmrRsnCode = model.U_NcmrRsnCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
