/*
 * Converts complaint attachment rows between the IComplaintAttachments object and the
 * ComplaintAttachments model, in both directions. ToModel reads each listed column and then lets
 * UDFsToModel fill in the rest. Update and FillNew run the same body: they write back only the
 * model values that are not null, then pass the row and model to UDFsToUdo. FillNewExtended does
 * the same after first writing DocEntry, Object, LogInst and U_LineNum by name through the string
 * indexer, which the other two write paths never touch.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Complaint
{
	public class ComplaintAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<ComplaintAttachments, IComplaintAttachments>
	{
		public override ComplaintAttachments ToModel(IComplaintAttachments udoChild)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			ComplaintAttachments _model = new ComplaintAttachments
			{
							DocEntry = udoChild.DocEntry,
							Object = udoChild.Object,
							LogInst = udoChild.LogInst,
							U_Path = udoChild.U_Path,
							U_FullPath = udoChild.U_FullPath,
							U_FileName = udoChild.U_FileName,
							U_AttDate = udoChild.U_AttDate,
							U_LineNum = udoChild.U_LineNum,
			};
			// UDFsToModel runs after the initializer, so it works on a model whose listed columns
			// are already filled.
			this.UDFsToModel(udoChild, _model);
			return _model;
		}

		public override IComplaintAttachments Update(IComplaintAttachments udoChild, ComplaintAttachments model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// A null model value means the row keeps its current value. For example, a model with
			// U_Path set and U_FileName null overwrites only U_Path.
			if (model.U_Path != null)
			{
				udoChild.U_Path = model.U_Path;
			}
			if (model.U_FullPath != null)
			{
				udoChild.U_FullPath = model.U_FullPath;
			}
			if (model.U_FileName != null)
			{
				udoChild.U_FileName = model.U_FileName;
			}
			// U_AttDate is nullable on the model, so .Value unwraps it only after the null check
			// has passed.
			if (model.U_AttDate != null)
			{
				udoChild.U_AttDate = model.U_AttDate.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		public override IComplaintAttachments FillNew(IComplaintAttachments udoChild, ComplaintAttachments model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			if (model.U_Path != null)
			{
				udoChild.U_Path = model.U_Path;
			}
			if (model.U_FullPath != null)
			{
				udoChild.U_FullPath = model.U_FullPath;
			}
			if (model.U_FileName != null)
			{
				udoChild.U_FileName = model.U_FileName;
			}
			if (model.U_AttDate != null)
			{
				udoChild.U_AttDate = model.U_AttDate.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

		protected override IComplaintAttachments FillNewExtended(IComplaintAttachments udoChild, ComplaintAttachments model)
		{
			var document = (udoChild as IAdvancedUDOChildBean).Parent;
			// Only this path writes these four columns. It does so by name through the indexer,
			// before the same conditional copies that FillNew makes.
			udoChild["DocEntry"] = model.DocEntry;
			udoChild["Object"] = model.Object;
			udoChild["LogInst"] = model.LogInst;
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_Path != null)
			{
				udoChild.U_Path = model.U_Path;
			}
			if (model.U_FullPath != null)
			{
				udoChild.U_FullPath = model.U_FullPath;
			}
			if (model.U_FileName != null)
			{
				udoChild.U_FileName = model.U_FileName;
			}
			if (model.U_AttDate != null)
			{
				udoChild.U_AttDate = model.U_AttDate.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
	}
}
