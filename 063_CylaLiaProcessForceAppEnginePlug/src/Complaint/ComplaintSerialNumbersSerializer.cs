/*
 * Maps complaint serial number rows between the API child object and the plugin model. ToModel
 * copies DocEntry, Object, LogInst, the complaint number, the system number and U_LineNum. Update
 * and FillNew write only the complaint and system numbers, each only when present. FillNewExtended
 * first writes the four other fields by column name.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Complaint
{
    public class ComplaintSerialNumbersSerializer : ProcessForceUdoChildBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers, IComplaintSerialNumbers>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers ToModel(IComplaintSerialNumbers udoChild)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers()
            {
                DocEntry = udoChild.DocEntry,
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                U_ComplaintNo = udoChild.U_ComplaintNo,
                U_SysNumber = udoChild.U_SysNumber,
U_LineNum = udoChild.U_LineNum
            };

            this.UDFsToModel(udoChild, model);

            return model;
        }

        public override IComplaintSerialNumbers Update(IComplaintSerialNumbers udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers model)
        {
            // Both values are nullable on the model and unwrapped with .Value; a model with
            // U_SysNumber null keeps the row's system number.
            if (model.U_ComplaintNo != null)
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;

			if (model.U_SysNumber != null)
				udoChild.U_SysNumber = model.U_SysNumber.Value;

            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Same as Update; DocEntry, Object, LogInst and U_LineNum stay at whatever the new row
        /// already holds.
        /// </summary>
        public override IComplaintSerialNumbers FillNew(IComplaintSerialNumbers udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers model)
        {
			if (model.U_ComplaintNo != null)
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;

			if (model.U_SysNumber != null)
				udoChild.U_SysNumber = model.U_SysNumber.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IComplaintSerialNumbers FillNewExtended(IComplaintSerialNumbers udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint.ComplaintSerialNumbers model)
        {
            // These four are written unconditionally through the indexer, so whatever the model
            // holds, null included, is passed to the row as it is.
            udoChild["DocEntry"] = model.DocEntry;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_ComplaintNo != null)
				udoChild.U_ComplaintNo = model.U_ComplaintNo.Value;

			if (model.U_SysNumber != null)
				udoChild.U_SysNumber = model.U_SysNumber.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
