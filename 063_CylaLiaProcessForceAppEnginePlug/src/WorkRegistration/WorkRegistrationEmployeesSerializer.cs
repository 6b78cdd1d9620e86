/*
 * Converts work registration employee rows to WorkRegistrationEmployees models and back, for use
 * as a child-row serializer. ToModel copies the row's columns and UDFs into a new model. Update
 * and FillNew write the model's employee id and quality time onto an existing row, and
 * FillNewExtended also sets the key and line number columns. Model fields left null leave the
 * row's value untouched.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WorkRegistration
{
    public class WorkRegistrationEmployeesSerializer : ProcessForceUdoChildBeanSerializer<WorkRegistrationEmployees, IWorkRegistrationEmployees>
    {
        /// <summary>
        /// Builds the model from the row's system columns, employee fields and line number, then
        /// fills UDFs from the bean.
        /// </summary>
        public override WorkRegistrationEmployees ToModel(IWorkRegistrationEmployees udoChild)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            var model = new WorkRegistrationEmployees()
            {
                Code = udoChild.Code,
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                U_EmpId = udoChild.U_EmpId,
                U_QualityTime = udoChild.U_QualityTime,
                U_LineNum = udoChild.U_LineNum
            };

            UDFsToModel(udoChild, model);
            return model;
        }

        public override IWorkRegistrationEmployees Update(IWorkRegistrationEmployees udoChild, WorkRegistrationEmployees model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            // Writes only the values the model actually carries, so a model with just
            // U_QualityTime set changes only that column.
            if (model.U_EmpId != null)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_QualityTime != null)
            {
                udoChild.U_QualityTime = model.U_QualityTime.Value;
            }
            // Uses the default patch mode, so UDFs absent from the model keep their values.
            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        public override IWorkRegistrationEmployees FillNew(IWorkRegistrationEmployees udoChild, WorkRegistrationEmployees model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            if (model.U_EmpId != null)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_QualityTime != null)
            {
                udoChild.U_QualityTime = model.U_QualityTime.Value;
            }
            UDFsToUdo(udoChild, model);



            return udoChild;
        }

        /// <summary>
        /// Unlike FillNew, also writes Code, Object, LogInst and U_LineNum through the bean's
        /// string indexer, copying them unconditionally even when they are null.
        /// </summary>
        protected override IWorkRegistrationEmployees FillNewExtended(IWorkRegistrationEmployees udoChild, WorkRegistrationEmployees model)
        {
            var parentUdo = (((IAdvancedUDOChildBean)udoChild).Parent);
            udoChild["Code"] = model.Code;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_EmpId != null)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_QualityTime != null)
            {
                udoChild.U_QualityTime = model.U_QualityTime.Value;
            }
            UDFsToUdo(udoChild, model);

            return udoChild;
        }
    }
}
