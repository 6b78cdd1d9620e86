/*
 * Converts work registration manufacturing order rows to WorkRegistrationManufacturingOrders
 * models and back. ToModel reads the document entry, routing code, routing operation code and line
 * number, plus UDFs. Update and FillNew write the three order fields when the model sets them, and
 * FillNewExtended additionally stores the line number. UDF copying goes through the base class in
 * patch mode.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WorkRegistration
{
    public class WorkRegistrationManufacturingOrdersSerializer : ProcessForceUdoChildBeanSerializer<WorkRegistrationManufacturingOrders, IWorkRegistrationManufacturingOrders>
    {
        /// <summary>
        /// Only the four order columns and the UDFs reach the model; the row's system columns are
        /// not copied here.
        /// </summary>
        public override WorkRegistrationManufacturingOrders ToModel(IWorkRegistrationManufacturingOrders udoChild)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            var model = new WorkRegistrationManufacturingOrders()
            {
                U_DocEntry = udoChild.U_DocEntry,
                U_RtgCode = udoChild.U_RtgCode,
                U_RtgOprCode = udoChild.U_RtgOprCode,
                U_LineNum = udoChild.U_LineNum
            };

            UDFsToModel(udoChild, model);
            return model;
        }

        public override IWorkRegistrationManufacturingOrders Update(IWorkRegistrationManufacturingOrders udoChild, WorkRegistrationManufacturingOrders model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            // Applies each field only when it is non-null, so Update acts as a partial update of
            // the existing row.
            if (model.U_DocEntry != null)
            {
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            // Assigns U_RtgCode as is, without unwrapping, unlike the nullable numeric fields.
            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }
            if (model.U_RtgOprCode != null)
            {
                udoChild.U_RtgOprCode = model.U_RtgOprCode.Value;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Performs the same writes as Update; the row passed in is the newly added one that
        /// FillRow supplies.
        /// </summary>
        public override IWorkRegistrationManufacturingOrders FillNew(IWorkRegistrationManufacturingOrders udoChild, WorkRegistrationManufacturingOrders model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            if (model.U_DocEntry != null)
            {
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }
            if (model.U_RtgOprCode != null)
            {
                udoChild.U_RtgOprCode = model.U_RtgOprCode.Value;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        protected override IWorkRegistrationManufacturingOrders FillNewExtended(IWorkRegistrationManufacturingOrders udoChild, WorkRegistrationManufacturingOrders model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            // U_LineNum is the only column set through the indexer here, and it is written
            // whatever the model holds. A new row therefore carries the model's line number, which
            // is the value UpdateRow matches rows by.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_DocEntry != null)
            {
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }
            if (model.U_RtgOprCode != null)
            {
                udoChild.U_RtgOprCode = model.U_RtgOprCode.Value;
            }
            UDFsToUdo(udoChild, model);

            return udoChild;
        }
    }
}
