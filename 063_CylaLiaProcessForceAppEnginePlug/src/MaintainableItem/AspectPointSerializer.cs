/*
 * Converts aspect-point child rows between the API bean IAspectPoint and the plugin model
 * AspectPoint, in both directions. ToModel reads every listed typed property and the user-defined
 * fields into a new model. Update and FillNew write back only the model fields that are non-null
 * or have a value, so an unset model value leaves the bean's current value in place.
 * FillNewExtended first writes five descriptive and line-number fields through the bean's string
 * indexer, then does the same conditional copy. Every method needs the bean to implement
 * IAdvancedUDOChildBean, and each write path ends by copying user-defined fields with UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    /// <summary>
    /// Overrides the serializer base class's four mapping methods for the AspectPoint and
    /// IAspectPoint pair; the field lists below are the whole of the per-field mapping.
    /// </summary>
    public class AspectPointSerializer : ProcessForceUdoChildBeanSerializer<AspectPoint, IAspectPoint>
    {
        /// <summary>
        /// Builds the model with an object initializer that copies each typed property as it
        /// stands, with no null checks. This includes U_AspectDescription, U_PointDescription,
        /// U_PointType, U_PointTypeDescription and U_LineNum, which Update and FillNew never write
        /// back.
        /// </summary>
        public override AspectPoint ToModel(IAspectPoint udoChild)
        {
            // The as-cast gives null when the bean does not implement IAdvancedUDOChildBean, so
            // reading Parent then throws NullReferenceException. All four methods in this class
            // open with this line, so each carries that requirement.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new AspectPoint()
            {
                U_AspectPointId = udoChild.U_AspectPointId, 
				 U_Description = udoChild.U_Description, 
				 U_Date = udoChild.U_Date, 
				 U_Aspect = udoChild.U_Aspect, 
				 U_AspectDescription = udoChild.U_AspectDescription, 
				 U_MethodCode = udoChild.U_MethodCode, 
				 U_MethodClassCode = udoChild.U_MethodClassCode, 
				 U_NominalValue = udoChild.U_NominalValue, 
				 U_Uom = udoChild.U_Uom, 
				 U_MinExtreme = udoChild.U_MinExtreme, 
				 U_MinCritical = udoChild.U_MinCritical, 
				 U_MinPreventive = udoChild.U_MinPreventive, 
				 U_MinStdWO = udoChild.U_MinStdWO, 
				 U_MinPrevWO = udoChild.U_MinPrevWO, 
				 U_MinExtremeWO = udoChild.U_MinExtremeWO, 
				 U_MaxExtreme = udoChild.U_MaxExtreme, 
				 U_MaxCritical = udoChild.U_MaxCritical, 
				 U_MaxPreventive = udoChild.U_MaxPreventive, 
				 U_MaxStdWO = udoChild.U_MaxStdWO, 
				 U_MaxPrevWO = udoChild.U_MaxPrevWO, 
				 U_MaxExtremeWO = udoChild.U_MaxExtremeWO, 
				 U_PointId = udoChild.U_PointId, 
				 U_PointDescription = udoChild.U_PointDescription, 
				 U_PointType = udoChild.U_PointType, 
				 U_PointTypeDescription = udoChild.U_PointTypeDescription, 
				 U_MESRWID = udoChild.U_MESRWID, 
				U_LineNum = udoChild.U_LineNum, 
				
            };

            // User-defined fields are copied after the typed ones, so the returned model carries
            // both.
            this.UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Applies a partial update: a field is written only when the model value is non-null or
        /// HasValue is true. For example, a model with U_Uom null and U_MinCritical 2.5 changes
        /// only U_MinCritical and keeps the bean's unit. Null therefore cannot clear a field
        /// through this method.
        /// </summary>
        public override IAspectPoint Update(IAspectPoint udoChild, AspectPoint model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = model.U_AspectPointId;
            }
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			// U_Date takes the unwrapped value directly, while the numeric values below go through
			// a double cast.
			if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_MethodClassCode != null)
            {
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            }
			// HasValue is checked first, so Value cannot throw here; the explicit cast turns the
			// model's number into the double the bean property takes.
			if (model.U_NominalValue.HasValue)
            {
                udoChild.U_NominalValue = (double)model.U_NominalValue.Value;
            }
            if (model.U_Uom != null)
            {
                udoChild.U_Uom = model.U_Uom;
            }
			// Each limit is copied on its own. Nothing here checks that the min limits stay below
			// the nominal value or the max limits.
			if (model.U_MinExtreme.HasValue)
            {
                udoChild.U_MinExtreme = (double)model.U_MinExtreme.Value;
            }
			if (model.U_MinCritical.HasValue)
            {
                udoChild.U_MinCritical = (double)model.U_MinCritical.Value;
            }
			if (model.U_MinPreventive.HasValue)
            {
                udoChild.U_MinPreventive = (double)model.U_MinPreventive.Value;
            }
            // The work-order fields are tested against null rather than HasValue, so an empty but
            // non-null value is still written.
            if (model.U_MinStdWO != null)
            {
                udoChild.U_MinStdWO = model.U_MinStdWO;
            }
            if (model.U_MinPrevWO != null)
            {
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            }
            if (model.U_MinExtremeWO != null)
            {
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            }
			if (model.U_MaxExtreme.HasValue)
            {
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme.Value;
            }
			if (model.U_MaxCritical.HasValue)
            {
                udoChild.U_MaxCritical = (double)model.U_MaxCritical.Value;
            }
			if (model.U_MaxPreventive.HasValue)
            {
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive.Value;
            }
            if (model.U_MaxStdWO != null)
            {
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            }
            if (model.U_MaxPrevWO != null)
            {
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            }
            if (model.U_MaxExtremeWO != null)
            {
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;
            }
            // U_PointId is written here, but the point description and point type fields are not.
            // Update leaves them as the bean holds them, and only FillNewExtended sets them.
            if (model.U_PointId != null)
            {
                udoChild.U_PointId = model.U_PointId;
            }
            if (model.U_MESRWID != null)
            {
                udoChild.U_MESRWID = model.U_MESRWID;
            }

            // Passes true as the third argument, unlike ToolSerializer, which calls the
            // two-argument form. User-defined fields are written after every typed field.
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;

        }

        /// <summary>
        /// Same conditional copy as Update, field for field. Any model value left unset keeps
        /// whatever the new bean already holds.
        /// </summary>
        public override IAspectPoint FillNew(IAspectPoint udoChild, AspectPoint model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = model.U_AspectPointId;
            }
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_MethodClassCode != null)
            {
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            }
			if (model.U_NominalValue.HasValue)
            {
                udoChild.U_NominalValue = (double)model.U_NominalValue.Value;
            }
            if (model.U_Uom != null)
            {
                udoChild.U_Uom = model.U_Uom;
            }
			if (model.U_MinExtreme.HasValue)
            {
                udoChild.U_MinExtreme = (double)model.U_MinExtreme.Value;
            }
			if (model.U_MinCritical.HasValue)
            {
                udoChild.U_MinCritical = (double)model.U_MinCritical.Value;
            }
			if (model.U_MinPreventive.HasValue)
            {
                udoChild.U_MinPreventive = (double)model.U_MinPreventive.Value;
            }
            if (model.U_MinStdWO != null)
            {
                udoChild.U_MinStdWO = model.U_MinStdWO;
            }
            if (model.U_MinPrevWO != null)
            {
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            }
            if (model.U_MinExtremeWO != null)
            {
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            }
			if (model.U_MaxExtreme.HasValue)
            {
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme.Value;
            }
			if (model.U_MaxCritical.HasValue)
            {
                udoChild.U_MaxCritical = (double)model.U_MaxCritical.Value;
            }
			if (model.U_MaxPreventive.HasValue)
            {
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive.Value;
            }
            if (model.U_MaxStdWO != null)
            {
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            }
            if (model.U_MaxPrevWO != null)
            {
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            }
            if (model.U_MaxExtremeWO != null)
            {
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;
            }
            if (model.U_PointId != null)
            {
                udoChild.U_PointId = model.U_PointId;
            }
            if (model.U_MESRWID != null)
            {
                udoChild.U_MESRWID = model.U_MESRWID;
            }

            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Before the shared conditional copy, writes U_AspectDescription, U_PointDescription,
        /// U_PointType, U_PointTypeDescription and U_LineNum, which the typed path skips, through
        /// the IUDOChildBean string indexer.
        /// </summary>
        protected override IAspectPoint FillNewExtended(IAspectPoint udoChild, AspectPoint model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            (udoChild as IUDOChildBean)["U_AspectDescription"] = model.U_AspectDescription;
            (udoChild as IUDOChildBean)["U_PointDescription"] = model.U_PointDescription;
            (udoChild as IUDOChildBean)["U_PointType"] = model.U_PointType;
            (udoChild as IUDOChildBean)["U_PointTypeDescription"] = model.U_PointTypeDescription;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;

            // From here the body matches FillNew and Update. Adding or changing a mapped field
            // needs the same edit in all three methods, or the create and update paths will
            // differ.
            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = model.U_AspectPointId;
            }
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_MethodClassCode != null)
            {
                udoChild.U_MethodClassCode = model.U_MethodClassCode;
            }
			if (model.U_NominalValue.HasValue)
            {
                udoChild.U_NominalValue = (double)model.U_NominalValue.Value;
            }
            if (model.U_Uom != null)
            {
                udoChild.U_Uom = model.U_Uom;
            }
			if (model.U_MinExtreme.HasValue)
            {
                udoChild.U_MinExtreme = (double)model.U_MinExtreme.Value;
            }
			if (model.U_MinCritical.HasValue)
            {
                udoChild.U_MinCritical = (double)model.U_MinCritical.Value;
            }
			if (model.U_MinPreventive.HasValue)
            {
                udoChild.U_MinPreventive = (double)model.U_MinPreventive.Value;
            }
            if (model.U_MinStdWO != null)
            {
                udoChild.U_MinStdWO = model.U_MinStdWO;
            }
            if (model.U_MinPrevWO != null)
            {
                udoChild.U_MinPrevWO = model.U_MinPrevWO;
            }
            if (model.U_MinExtremeWO != null)
            {
                udoChild.U_MinExtremeWO = model.U_MinExtremeWO;
            }
			if (model.U_MaxExtreme.HasValue)
            {
                udoChild.U_MaxExtreme = (double)model.U_MaxExtreme.Value;
            }
			if (model.U_MaxCritical.HasValue)
            {
                udoChild.U_MaxCritical = (double)model.U_MaxCritical.Value;
            }
			if (model.U_MaxPreventive.HasValue)
            {
                udoChild.U_MaxPreventive = (double)model.U_MaxPreventive.Value;
            }
            if (model.U_MaxStdWO != null)
            {
                udoChild.U_MaxStdWO = model.U_MaxStdWO;
            }
            if (model.U_MaxPrevWO != null)
            {
                udoChild.U_MaxPrevWO = model.U_MaxPrevWO;
            }
            if (model.U_MaxExtremeWO != null)
            {
                udoChild.U_MaxExtremeWO = model.U_MaxExtremeWO;
            }
            if (model.U_PointId != null)
            {
                udoChild.U_PointId = model.U_PointId;
            }
            if (model.U_MESRWID != null)
            {
                udoChild.U_MESRWID = model.U_MESRWID;
            }

            // Same call as in the other write paths, so user-defined fields are handled the same
            // way on update and on both fill methods.
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
