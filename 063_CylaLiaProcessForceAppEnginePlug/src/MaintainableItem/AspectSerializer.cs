/*
 * Converts the aspect child rows of a document to and from the Aspect model, one named field at a
 * time. ToModel reads every fixed field from the row, including the descriptions and the line
 * number, and then adds the user-defined fields. Update, FillNew and FillNewExtended go the other
 * way. They copy a coded or numeric model field onto the row only when it is not null, so a partly
 * filled model changes just the fields it carries. Only FillNewExtended writes the description
 * fields and the line number back, through the row's string indexer. Each of the three write
 * methods ends by calling UDFsToUdo with the flag true, after the fixed fields are set.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
    public class AspectSerializer : ProcessForceUdoChildBeanSerializer<Aspect, IAspect>
    {
        /// <summary>
        /// Builds a new Aspect that mirrors the row. Every fixed field is copied as read, null or
        /// not, and UDFsToModel then adds the user-defined fields to the same model instance.
        /// </summary>
        public override Aspect ToModel(IAspect udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new Aspect();
            model.U_Aspect = udoChild.U_Aspect;
            model.U_AspectDescription = udoChild.U_AspectDescription;
            model.U_AspectClassCode = udoChild.U_AspectClassCode;
            model.U_AspectClassDescription = udoChild.U_AspectClassDescription;
            model.U_MethodCode = udoChild.U_MethodCode;
            model.U_MethodDescription = udoChild.U_MethodDescription;
            model.U_MethodClassCode = udoChild.U_MethodClassCode;
            model.U_MethodClassDescription = udoChild.U_MethodClassDescription;
            model.U_NominalValue = udoChild.U_NominalValue;
            model.U_Uom = udoChild.U_Uom;
            model.U_MinExtreme = udoChild.U_MinExtreme;
            model.U_MinCritical = udoChild.U_MinCritical;
            model.U_MinPreventive = udoChild.U_MinPreventive;
            model.U_MinStdWO = udoChild.U_MinStdWO;
            model.U_MinPrevWO = udoChild.U_MinPrevWO;
            model.U_MinExtremeWO = udoChild.U_MinExtremeWO;
            model.U_MaxExtreme = udoChild.U_MaxExtreme;
            model.U_MaxCritical = udoChild.U_MaxCritical;
            model.U_MaxPreventive = udoChild.U_MaxPreventive;
            model.U_MaxStdWO = udoChild.U_MaxStdWO;
            model.U_MaxPrevWO = udoChild.U_MaxPrevWO;
            model.U_MaxExtremeWO = udoChild.U_MaxExtremeWO;
            // The line number is read through IUDOChildBean rather than IAspect, so the row must
            // implement that interface too. A failed as-cast yields null, and this member access
            // would then throw.
            model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes the model onto an existing row, where a null model field means leave the row's
        /// value as it is. For example, with U_MinExtreme 2.5 and U_MaxExtreme null, the row's
        /// MinExtreme becomes 2.5 and its MaxExtreme keeps its earlier value. The four description
        /// fields and the line number are not written here.
        /// </summary>
        public override IAspect Update(IAspect udoChild, Aspect model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;
            if (model.U_AspectClassCode != null)
                udoChild.U_AspectClassCode = model.U_AspectClassCode;
            if (model.U_MethodCode != null)
                udoChild.U_MethodCode = model.U_MethodCode;
            if (model.U_MethodClassCode != null)
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            // The null test guards the explicit cast to double, which would throw on a nullable
            // with no value. When the value is missing, the row keeps its current number instead.
            if (model.U_NominalValue != null)
                udoChild.U_NominalValue = (double)model.U_NominalValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_MinExtreme != null)
                udoChild.U_MinExtreme = (double)model.U_MinExtreme;
            if (model.U_MinCritical != null)
                udoChild.U_MinCritical = (double)model.U_MinCritical;
            if (model.U_MinPreventive != null)
                udoChild.U_MinPreventive = (double)model.U_MinPreventive;
            // The work-order limit fields are assigned without a cast, unlike the numeric limits
            // around them.
            if (model.U_MinStdWO != null)
                udoChild.U_MinStdWO = model.U_MinStdWO;
            if (model.U_MinPrevWO != null)
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            if (model.U_MinExtremeWO != null)
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            if (model.U_MaxExtreme != null)
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme;
            if (model.U_MaxCritical != null)
                udoChild.U_MaxCritical = (double)model.U_MaxCritical;
            if (model.U_MaxPreventive != null)
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive;
            if (model.U_MaxStdWO != null)
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            if (model.U_MaxPrevWO != null)
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            if (model.U_MaxExtremeWO != null)
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;

            // Copies the model's user-defined fields onto the row once the fixed fields are in
            // place.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Fills a freshly created row with exactly the same null-checked copies as Update. A null
        /// model field leaves the row's initial value in place, and the descriptions and line
        /// number stay unset.
        /// </summary>
        public override IAspect FillNew(IAspect udoChild, Aspect model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;

            if (model.U_AspectClassCode != null)
                udoChild.U_AspectClassCode = model.U_AspectClassCode;
            if (model.U_MethodCode != null)
                udoChild.U_MethodCode = model.U_MethodCode;
            if (model.U_MethodClassCode != null)
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            if (model.U_NominalValue != null)
                udoChild.U_NominalValue = (double)model.U_NominalValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_MinExtreme != null)
                udoChild.U_MinExtreme = (double)model.U_MinExtreme;
            if (model.U_MinCritical != null)
                udoChild.U_MinCritical = (double)model.U_MinCritical;
            if (model.U_MinPreventive != null)
                udoChild.U_MinPreventive = (double)model.U_MinPreventive;
            if (model.U_MinStdWO != null)
                udoChild.U_MinStdWO = model.U_MinStdWO;
            if (model.U_MinPrevWO != null)
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            if (model.U_MinExtremeWO != null)
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            if (model.U_MaxExtreme != null)
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme;
            if (model.U_MaxCritical != null)
                udoChild.U_MaxCritical = (double)model.U_MaxCritical;
            if (model.U_MaxPreventive != null)
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive;
            if (model.U_MaxStdWO != null)
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            if (model.U_MaxPrevWO != null)
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            if (model.U_MaxExtremeWO != null)
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Variant for a new row that first sets the four descriptions and U_LineNum by field name
        /// through the IUDOChildBean indexer. Those writes have no null test, so a null in the
        /// model is written to the row unchanged.
        /// </summary>
        protected override IAspect FillNewExtended(IAspect udoChild, Aspect model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            (udoChild as IUDOChildBean)["U_AspectDescription"] = model.U_AspectDescription;
            (udoChild as IUDOChildBean)["U_AspectClassDescription"] = model.U_AspectClassDescription;
            (udoChild as IUDOChildBean)["U_MethodDescription"] = model.U_MethodDescription;
            (udoChild as IUDOChildBean)["U_MethodClassDescription"] = model.U_MethodClassDescription;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;

            // From here on the body matches FillNew field for field, so the coded and numeric
            // fields keep the rule that null means keep the row's value.
            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;
            if (model.U_AspectClassCode != null)
                udoChild.U_AspectClassCode = model.U_AspectClassCode;
            if (model.U_MethodCode != null)
                udoChild.U_MethodCode = model.U_MethodCode;
            if (model.U_MethodClassCode != null)
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            if (model.U_NominalValue != null)
                udoChild.U_NominalValue = (double)model.U_NominalValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_MinExtreme != null)
                udoChild.U_MinExtreme = (double)model.U_MinExtreme;
            if (model.U_MinCritical != null)
                udoChild.U_MinCritical = (double)model.U_MinCritical;
            if (model.U_MinPreventive != null)
                udoChild.U_MinPreventive = (double)model.U_MinPreventive;
            if (model.U_MinStdWO != null)
                udoChild.U_MinStdWO = model.U_MinStdWO;
            if (model.U_MinPrevWO != null)
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            if (model.U_MinExtremeWO != null)
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            if (model.U_MaxExtreme != null)
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme;
            if (model.U_MaxCritical != null)
                udoChild.U_MaxCritical = (double)model.U_MaxCritical;
            if (model.U_MaxPreventive != null)
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive;
            if (model.U_MaxStdWO != null)
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            if (model.U_MaxPrevWO != null)
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            if (model.U_MaxExtremeWO != null)
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
