/*
 * Converts quality control test batch lines between the child bean and its model. It follows the
 * same shape as the attachment serializer but has no DocEntry. Reading copies every field
 * unchecked. The plain update and fill paths write only the test number and the batch code when
 * present. The extended fill also writes Object, LogInst and U_LineNum through the indexer.
 */
using System;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using M = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;	
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public class QualityControlTestBatchesSerializer : ProcessForceUdoChildBeanSerializer<M.QualityControlTestBatches, CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTestBatches>
    {
        /// <summary>
        /// Object, LogInst, U_QcTestNo, U_Batch and U_LineNum are copied straight from the bean,
        /// and UDFsToModel adds the user-defined fields afterwards.
        /// </summary>
        public override M.QualityControlTestBatches ToModel(IQualityControlTestBatches udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;

            var result = new M.QualityControlTestBatches();
            result.Object = udoChild.Object;
            result.LogInst = udoChild.LogInst;
            result.U_QcTestNo = udoChild.U_QcTestNo;
            result.U_Batch = udoChild.U_Batch;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// A model with neither a test number nor a batch code changes nothing on the line except
        /// what UDFsToUdo writes.
        /// </summary>
        public override IQualityControlTestBatches Update(IQualityControlTestBatches udoChild, M.QualityControlTestBatches model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            if (model.U_QcTestNo.HasValue)
                udoChild.U_QcTestNo = model.U_QcTestNo.Value;
            if(model.U_Batch != null)
                udoChild.U_Batch = model.U_Batch;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


        /// <summary>
        /// Writes exactly what Update writes, so the key fields of a new line are not taken from
        /// the model here.
        /// </summary>
        public override IQualityControlTestBatches FillNew(IQualityControlTestBatches udoChild, M.QualityControlTestBatches model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            if (model.U_QcTestNo.HasValue)
                udoChild.U_QcTestNo = model.U_QcTestNo.Value;
            if(model.U_Batch != null)
                udoChild.U_Batch = model.U_Batch;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IQualityControlTestBatches FillNewExtended(IQualityControlTestBatches udoChild, M.QualityControlTestBatches model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            // The three key fields are assigned unguarded before the optional ones, replacing
            // whatever the line held.
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_QcTestNo.HasValue)
                udoChild.U_QcTestNo = model.U_QcTestNo.Value;
            if(model.U_Batch != null)
                udoChild.U_Batch = model.U_Batch;
            // User-defined fields are written last, on the same bean that is returned.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }

}
