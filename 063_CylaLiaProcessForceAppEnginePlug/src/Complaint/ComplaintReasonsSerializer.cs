/*
 * Maps complaint reason rows between IComplaintReasons and the ComplaintReasons model. ToModel
 * reads U_ComplaintNo, U_RsnCode and U_LineNum and then applies UDFsToModel. Update and FillNew
 * run identical code: any non-null model value among U_ComplaintNo and U_RsnCode overwrites the
 * row, and UDFsToUdo follows. FillNewExtended also sets U_LineNum through the indexer before doing
 * the same.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Complaint
{
	public class ComplaintReasonsSerializer : ProcessForceUdoChildBeanSerializer<ComplaintReasons, IComplaintReasons>
	{
		public override ComplaintReasons ToModel(IComplaintReasons udoChild)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			ComplaintReasons _model = new ComplaintReasons
			{
							U_ComplaintNo = udoChild.U_ComplaintNo,
							U_RsnCode = udoChild.U_RsnCode,
							U_LineNum = udoChild.U_LineNum,
			};
			this.UDFsToModel(udoChild, _model);
			return _model;
		}

		public override IComplaintReasons Update(IComplaintReasons udoChild, ComplaintReasons model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// Null model values are skipped rather than written. A model with U_RsnCode set and
			// U_ComplaintNo null changes only the reason code.
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_RsnCode != null)
			{
				udoChild.U_RsnCode = model.U_RsnCode;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		public override IComplaintReasons FillNew(IComplaintReasons udoChild, ComplaintReasons model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_RsnCode != null)
			{
				udoChild.U_RsnCode = model.U_RsnCode;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		protected override IComplaintReasons FillNewExtended(IComplaintReasons udoChild, ComplaintReasons model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// U_LineNum is written by name only on this path. Update and FillNew leave the row's
			// line number as it is.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_ComplaintNo != null)
			{
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;
			}
			if (model.U_RsnCode != null)
			{
				udoChild.U_RsnCode = model.U_RsnCode;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
	}
}
