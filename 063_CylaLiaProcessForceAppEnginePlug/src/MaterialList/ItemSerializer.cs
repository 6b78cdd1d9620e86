/*
 * Converts single material-list item rows between the API child object and the model Item. ToModel
 * copies eight fields, including the line number, and then the user-defined fields. The three
 * write methods copy item code, revision, description, quantity, unit of measure, warehouse and
 * issue type only when the model supplies them, and then the user-defined fields. Only
 * FillNewExtended also writes the line number, so Update and FillNew leave the row's line number
 * as it already is.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaterialList
{
    using System;
    using System.Linq;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;

    /// <summary>
    /// This class performs serializing operations between API object IItem use CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList namespace and Model MaterialList from Models.Models.MaterialList namespace
    /// </summary>
    public class ItemSerializer : ProcessForceUdoChildBeanSerializer<Models.MaterialList.Item, IItem>
    {
        /// <summary>
        /// This funtion converts a API MaterialList IItem child bean object from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem`namespace Model Item='<see cref="Models.Models.MaterialList.Item"/> from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList` namespace.
        /// </summary>
        /// <param name="udoChild">Interface IItem child bean from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList`</param>
        /// <returns>Model Item '<see cref="Models.Models.MaterialList.Item"/>' from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList`</returns>
        public override Models.MaterialList.Item ToModel(IItem udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IMaterialList;
            Models.MaterialList.Item model = new Models.MaterialList.Item();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_RevisionCode = udoChild.U_RevisionCode;
            model.U_Description = udoChild.U_Description;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_UoM = udoChild.U_UoM;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_IssueType = udoChild.U_IssueType;
            // The line number is read into the model here, but of the three write methods only
            // FillNewExtended writes it back.
            model.U_LineNum = udoChild.U_LineNum;

            // User-defined fields follow the standard ones into the same model that is returned.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// A null model field, or a quantity without a value, leaves the row's current value in
        /// place, so a partial model changes only what it sets.
        /// </summary>
        public override IItem Update(IItem udoChild, Models.MaterialList.Item model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IMaterialList;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null)
                udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = Convert.ToDouble(model.U_Quantity);
            if (model.U_UoM != null)
                udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null)
                udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null)
                udoChild.U_IssueType = model.U_IssueType;


            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Matches Update field for field; the new row keeps whatever line number it already has.
        /// </summary>
        public override IItem FillNew(IItem udoChild, Models.MaterialList.Item model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IMaterialList;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null)
                udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = Convert.ToDouble(model.U_Quantity);
            if (model.U_UoM != null)
                udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null)
                udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null)
                udoChild.U_IssueType = model.U_IssueType;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IItem FillNewExtended(IItem udoChild, Models.MaterialList.Item model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IMaterialList;
            // The line number is written first and unconditionally through the field-name indexer.
            // A model that never set it still writes whatever value it holds onto the row.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null)
                udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = Convert.ToDouble(model.U_Quantity);
            if (model.U_UoM != null)
                udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null)
                udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null)
                udoChild.U_IssueType = model.U_IssueType;


            // User-defined fields are written last, after every standard field has been set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
