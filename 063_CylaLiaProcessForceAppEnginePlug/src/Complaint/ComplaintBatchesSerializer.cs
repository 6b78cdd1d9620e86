/*
 * Maps complaint batch rows between IComplaintBatches and the ComplaintBatches model. ToModel
 * copies Object, LogInst, U_ComplaintNo, U_Batch and U_LineNum, then runs UDFsToModel. Update and
 * FillNew share the same body: they copy U_ComplaintNo and U_Batch only when these are not null,
 * then call UDFsToUdo. FillNewExtended first writes Object, LogInst and U_LineNum through the
 * indexer.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Complaint
{
	public class ComplaintBatchesSerializer : ProcessForceUdoChildBeanSerializer<ComplaintBatches, IComplaintBatches>
	{
		public override ComplaintBatches ToModel(IComplaintBatches udoChild)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			ComplaintBatches _model = new ComplaintBatches
			{
							Object = udoChild.Object,
							LogInst = udoChild.LogInst,
							U_ComplaintNo = udoChild.U_ComplaintNo,
							U_Batch = udoChild.U_Batch,
							U_LineNum = udoChild.U_LineNum,
			};
			this.UDFsToModel(udoChild, _model);
			return _model;
		}

		public override IComplaintBatches Update(IComplaintBatches udoChild, ComplaintBatches model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// U_ComplaintNo is nullable on the model and is unwrapped with .Value. A null leaves
			// the row's value unchanged, so a model carrying only U_Batch updates that one column.
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_Batch != null)
			{
				udoChild.U_Batch = model.U_Batch;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		public override IComplaintBatches FillNew(IComplaintBatches udoChild, ComplaintBatches model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_Batch != null)
			{
				udoChild.U_Batch = model.U_Batch;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		protected override IComplaintBatches FillNewExtended(IComplaintBatches udoChild, ComplaintBatches model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// Object, LogInst and U_LineNum are set by name only on this path, ahead of the
			// conditional copies. DocEntry is not set here.
			udoChild["Object"] = model.Object;
			udoChild["LogInst"] = model.LogInst;
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_Batch != null)
			{
				udoChild.U_Batch = model.U_Batch;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
	}
}
