/*
 * Converts one resource row of a saved Gantt view between the child business-object bean and its
 * model, in both directions. ToModel copies Code, Object, U_RscCode and U_LineNum and then the
 * user-defined fields. Update, FillNew and FillNewExtended copy model values back onto the row and
 * skip null model fields, so the row keeps what it already holds. They differ on the line number
 * and the keys: Update writes 0 for a null U_LineNum, and FillNewExtended also sets Code and
 * Object. Each write path ends with UDFsToUdo.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.MO360.Objects;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects;
using CylaLia.Core2.Beans;
using System;

namespace CylaLia.AppEngine.MO360.Plugin.Serializers.Serializers.Objects
{
    public class SavedGanttViewResourcesSerializer : UdoChildBeanSerializer<SavedGanttViewResources, ISavedGanttViewResources>
    {
        public override SavedGanttViewResources ToModel(ISavedGanttViewResources udoChild)
        {
            IAdvancedUDOChildBean udoChildBean = udoChild as IAdvancedUDOChildBean;
            var parent = udoChildBean.Parent;

            SavedGanttViewResources model = new SavedGanttViewResources
            {
                Code = udoChild.Code,
                Object = udoChild.Object,
                U_RscCode = udoChild.U_RscCode,
                U_LineNum = udoChild.U_LineNum,
            };

            // Runs after the fixed fields are set, so the user-defined values land on the same
            // model instance that is returned.
            UDFsToModel(udoChild, model);

            return model;
        }

        public override ISavedGanttViewResources Update(ISavedGanttViewResources udoChild, SavedGanttViewResources model)
        {
            IAdvancedUDOChildBean udoChildBean = udoChild as IAdvancedUDOChildBean;
            var parent = udoChildBean.Parent;

            // A null resource code leaves the row's current code in place, so a partial model
            // updates only what it carries.
            if (model.U_RscCode != null)
                udoChild.U_RscCode = model.U_RscCode;

            if (model.U_LineNum != null)
                udoChild.U_LineNum = model.U_LineNum.Value;
            else
                udoChild.U_LineNum = 0;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override ISavedGanttViewResources FillNew(ISavedGanttViewResources udoChild, SavedGanttViewResources model)
        {
            IAdvancedUDOChildBean udoChildBean = udoChild as IAdvancedUDOChildBean;
            var parent = udoChildBean.Parent;

            if (model.U_RscCode != null)
                udoChild.U_RscCode = model.U_RscCode;

            // A new row keeps its own default line number when the model gives none.
            if (model.U_LineNum != null)
                udoChild.U_LineNum = model.U_LineNum.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Also writes Code and Object onto the row through the string indexer of the ProcessForce
        /// child bean, which is the only write path here that sets them. The remaining fields
        /// follow the same null-skipping rules as FillNew.
        /// </summary>
        protected override ISavedGanttViewResources FillNewExtended(ISavedGanttViewResources udoChild, SavedGanttViewResources model)
        {
            IAdvancedUDOChildBean udoChildBean = udoChild as IAdvancedUDOChildBean;
            var parent = udoChildBean.Parent;
            (udoChild as CylaLia.ProcessForce.API.Core.IUDOChildBean)["Code"] = model.Code;
            (udoChild as CylaLia.ProcessForce.API.Core.IUDOChildBean)["Object"] = model.Object;

            if (model.U_RscCode != null)
                udoChild.U_RscCode = model.U_RscCode;

            if (model.U_LineNum != null)
                udoChild.U_LineNum = model.U_LineNum.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
