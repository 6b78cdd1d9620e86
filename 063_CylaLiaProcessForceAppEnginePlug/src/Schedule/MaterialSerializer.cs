/*
 * Maps schedule material rows between the API IMaterial child and the plugin's Material model.
 * ToModel copies U_ItemCode through U_IssueType plus U_LineNum and then adds user-defined fields.
 * Update, FillNew and FillNewExtended copy back only the fields the model sets and finish with
 * UDFsToUdo. FillNewExtended alone also writes U_LineNum by string key.
 */
using CylaLia.ProcessForce.API.Core;
using model = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    /// <summary>
    /// Binds the generic child-bean serializer to the Material model and the IMaterial interface.
    /// </summary>
    public class MaterialSerializer : ProcessForceUdoChildBeanSerializer<model.Material, CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial>
    {
        public override model.Material ToModel(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial udoChild)
        {
            // Requires IAdvancedUDOChildBean on the child, or this line throws before the model is
            // built.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new model.Material()

            {
				U_ItemCode = udoChild.U_ItemCode
				,U_RevisionCode = udoChild.U_RevisionCode
				,U_ItemName = udoChild.U_ItemName
				,U_Quantity = udoChild.U_Quantity
				,U_UoM = udoChild.U_UoM
				,U_WhsCode = udoChild.U_WhsCode
				,U_IssueType = udoChild.U_IssueType
				,U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied after the fixed ones.
            UDFsToModel(udoChild, model);

            return (model);
        }

        /// <summary>
        /// Partial update of an existing row. For example, U_Quantity = 2.5 with U_WhsCode = null
        /// sets the quantity to 2.5 and keeps the old warehouse. Null can never be written to a
        /// field here, and U_LineNum is left alone.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial Update(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial udoChild, model.Material model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_ItemCode != null)
			{
                udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_RevisionCode != null)
			{
                udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_ItemName != null)
			{
                udoChild.U_ItemName = model.U_ItemName;
			}
			if(model.U_Quantity.HasValue)
			{
				// The cast from the nullable is guarded by HasValue, so it never throws here.
				udoChild.U_Quantity = (double)model.U_Quantity;
			}
			if(model.U_UoM != null)
			{
                udoChild.U_UoM = model.U_UoM;
			}
			if(model.U_WhsCode != null)
			{
                udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_IssueType != null)
			{
                udoChild.U_IssueType = model.U_IssueType;
			}

            // User-defined fields are written after the fixed fields.
            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }

        /// <summary>
        /// Applies the same null-skipping writes as Update to a new child.
        /// </summary>
        public override API.Documents.PlantMaintenance.Schedule.IMaterial FillNew(API.Documents.PlantMaintenance.Schedule.IMaterial udoChild, model.Material model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_ItemCode != null)
			{
                udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_RevisionCode != null)
			{
                udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_ItemName != null)
			{
                udoChild.U_ItemName = model.U_ItemName;
			}
			if(model.U_Quantity.HasValue)
			{
				udoChild.U_Quantity = (double)model.U_Quantity;
			}
			if(model.U_UoM != null)
			{
                udoChild.U_UoM = model.U_UoM;
			}
			if(model.U_WhsCode != null)
			{
                udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_IssueType != null)
			{
                udoChild.U_IssueType = model.U_IssueType;
			}

            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }

        /// <summary>
        /// FillNew plus an unconditional U_LineNum write.
        /// </summary>
        protected override API.Documents.PlantMaintenance.Schedule.IMaterial FillNewExtended(API.Documents.PlantMaintenance.Schedule.IMaterial udoChild, model.Material model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // The child must implement IUDOChildBean, or the indexer write below throws.
            var udoBean  = udoChild as IUDOChildBean;
            // Unlike the typed fields, this value is written even when the model's value is null.
            udoBean["U_LineNum"] = model.U_LineNum;

			if(model.U_ItemCode != null)
			{
                udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_RevisionCode != null)
			{
                udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_ItemName != null)
			{
                udoChild.U_ItemName = model.U_ItemName;
			}
			if(model.U_Quantity.HasValue)
			{
				udoChild.U_Quantity = (double)model.U_Quantity;
			}
			if(model.U_UoM != null)
			{
                udoChild.U_UoM = model.U_UoM;
			}
			if(model.U_WhsCode != null)
			{
                udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_IssueType != null)
			{
                udoChild.U_IssueType = model.U_IssueType;
			}

            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }
    }
}
