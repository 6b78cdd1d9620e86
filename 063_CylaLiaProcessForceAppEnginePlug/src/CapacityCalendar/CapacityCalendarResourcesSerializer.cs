/*
 * Maps capacity calendar resource rows between the API child object and the plugin model. ToModel
 * copies LogInst, the calendar and resource codes, the remarks and U_LineNum. The write paths set
 * U_CalCode unconditionally and the resource code and remarks only when not null, then call
 * UDFsToUdo.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CapacityCalendar
{
    public class CapacityCalendarResourcesSerializer : ProcessForceUdoChildBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources, ICapacityCalendarResources>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources ToModel(ICapacityCalendarResources udoChild)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources()
            {
                LogInst = udoChild.LogInst,
                U_CalCode = udoChild.U_CalCode,
                U_RscCode = udoChild.U_RscCode,
                U_RscRemarks = udoChild.U_RscRemarks,
U_LineNum = udoChild.U_LineNum
            };

            this.UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Update and FillNew do not touch LogInst or U_LineNum, so those keep the row's current
        /// values; a null U_RscRemarks leaves existing remarks in place rather than clearing them.
        /// </summary>
        public override ICapacityCalendarResources Update(ICapacityCalendarResources udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources model)
        {
            // U_CalCode is copied even when it is null.
            udoChild.U_CalCode = model.U_CalCode;
			if (model.U_RscCode != null)
				udoChild.U_RscCode = model.U_RscCode;

			if (model.U_RscRemarks != null)
				udoChild.U_RscRemarks = model.U_RscRemarks;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override ICapacityCalendarResources FillNew(ICapacityCalendarResources udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources model)
        {
            udoChild.U_CalCode = model.U_CalCode;
			if (model.U_RscCode != null)
				udoChild.U_RscCode = model.U_RscCode;

			if (model.U_RscRemarks != null)
				udoChild.U_RscRemarks = model.U_RscRemarks;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override ICapacityCalendarResources FillNewExtended(ICapacityCalendarResources udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarResources model)
        {
            // LogInst and U_LineNum are written only here, by column name through the indexer and
            // without null checks; the typed fields then follow the same rules as FillNew.
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_CalCode = model.U_CalCode;
			if (model.U_RscCode != null)
				udoChild.U_RscCode = model.U_RscCode;

			if (model.U_RscRemarks != null)
				udoChild.U_RscRemarks = model.U_RscRemarks;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
