/*
 * Converts manufacturing order wizard source lines between the ManufacturingOrderWizardSources
 * model and an IManufacturingOrderWizardSources child object. The fields cover base-document
 * references, business partner, warehouse, item and revision, quantities, unit of measure, due
 * date and time, line status, project and classification. ToModel copies every field outward,
 * including the line number. Update, FillNew and FillNewExtended copy inward only the model fields
 * that are not null, and only FillNewExtended writes the line number. Quantities are converted to
 * double on the way in, and the line status is cast between two enum types declared in different
 * namespaces.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
    /// <summary>
    /// The three write methods repeat one field list, null rule and set of conversions. A field
    /// added to ToModel alone can be read from the child but never written back unless it is also
    /// added to each writer.
    /// </summary>
    public  class ManufacturingOrderWizardSourcesSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardSources, IManufacturingOrderWizardSources>
    {
        /// <summary>
        /// Copies each of the 21 fixed fields straight across, nulls included, then hands both
        /// objects to UDFsToModel from the base class.
        /// </summary>
        public override ManufacturingOrderWizardSources ToModel(IManufacturingOrderWizardSources udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ManufacturingOrderWizardSources();
            {
                model.U_BaseType = udoChild.U_BaseType;
                model.U_BaseKey = udoChild.U_BaseKey;
                model.U_BaseDocIdentifier = udoChild.U_BaseDocIdentifier;
                model.U_BaseLineNum = udoChild.U_BaseLineNum;
                model.U_ParentRcmCode = udoChild.U_ParentRcmCode;
                model.U_CardCode = udoChild.U_CardCode;
                model.U_CardName = udoChild.U_CardName;
                model.U_WhsCode = udoChild.U_WhsCode;
                model.U_WhsName = udoChild.U_WhsName;
                model.U_ItemCode = udoChild.U_ItemCode;
                model.U_ItemName = udoChild.U_ItemName;
                model.U_Revision = udoChild.U_Revision;
                model.U_BaseInventoryQty = udoChild.U_BaseInventoryQty;
                model.U_SelectedInvQty = udoChild.U_SelectedInvQty;
                model.U_InventoryUoM = udoChild.U_InventoryUoM;
                model.U_DueDate = udoChild.U_DueDate;
                model.U_DueTime = udoChild.U_DueTime;
                // The two MORWizardSourceLineStatus enums are separate types, so this cast maps by
                // underlying numeric value, not by member name. Both enums must keep the same
                // number for each status, or a line will read back with a different status.
                model.U_LineStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MORWizardSourceLineStatus?)(udoChild.U_LineStatus);
                model.U_Project = udoChild.U_Project;
                model.U_Classification = udoChild.U_Classification;
                model.U_LineNum = udoChild.U_LineNum;
            }
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// This is a partial update of 20 fields, all except U_LineNum. Each is written only when
        /// the model value is not null. For example, a model carrying just U_ItemCode and
        /// U_SelectedInvQty changes those two fields and leaves the other 18 as stored. No field
        /// can be cleared to null through this method.
        /// </summary>
        public override IManufacturingOrderWizardSources Update(IManufacturingOrderWizardSources udoChild, ManufacturingOrderWizardSources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseKey != null)
            {
                udoChild.U_BaseKey = model.U_BaseKey;
            }
            if (model.U_BaseDocIdentifier != null)
            {
                udoChild.U_BaseDocIdentifier = model.U_BaseDocIdentifier;
            }
            if (model.U_BaseLineNum != null)
            {
                // For value-type fields the null check also guards .Value, so an unsupplied base
                // line number is skipped rather than throwing.
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            }
            if (model.U_ParentRcmCode != null)
            {
                udoChild.U_ParentRcmCode = model.U_ParentRcmCode;
            }
            if (model.U_CardCode != null)
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CardName != null)
            {
                udoChild.U_CardName = model.U_CardName;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_WhsName != null)
            {
                udoChild.U_WhsName = model.U_WhsName;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            if (model.U_BaseInventoryQty != null)
            {
                // The child takes a double, so the model quantity is explicitly converted before
                // assignment. The same conversion is used for U_SelectedInvQty below.
                udoChild.U_BaseInventoryQty = (double)model.U_BaseInventoryQty.Value;
            }
            if (model.U_SelectedInvQty != null)
            {
                udoChild.U_SelectedInvQty = (double)model.U_SelectedInvQty.Value;
            }
            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }
            if (model.U_DueDate != null)
            {
                udoChild.U_DueDate = model.U_DueDate.Value;
            }
            if (model.U_DueTime != null)
            {
                udoChild.U_DueTime = model.U_DueTime.Value;
            }
            if (model.U_LineStatus != null)
            {
                // This reverses the ToModel cast by number. A model value with no matching member
                // in the API enum still passes through as a raw number instead of failing here.
                udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_LineStatus.Value);
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }

            // UDFsToUdo runs last, after all fixed fields are set, with the same true argument
            // that every write method in this class passes.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Uses the same field list, null rule and conversions as Update. U_LineNum is likewise
        /// left unwritten, so a child filled here keeps whatever line number it already had.
        /// </summary>
        public override IManufacturingOrderWizardSources FillNew(IManufacturingOrderWizardSources udoChild, ManufacturingOrderWizardSources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseKey != null)
            {
                udoChild.U_BaseKey = model.U_BaseKey;
            }
            if (model.U_BaseDocIdentifier != null)
            {
                udoChild.U_BaseDocIdentifier = model.U_BaseDocIdentifier;
            }
            if (model.U_BaseLineNum != null)
            {
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            }
            if (model.U_ParentRcmCode != null)
            {
                udoChild.U_ParentRcmCode = model.U_ParentRcmCode;
            }
            if (model.U_CardCode != null)
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CardName != null)
            {
                udoChild.U_CardName = model.U_CardName;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_WhsName != null)
            {
                udoChild.U_WhsName = model.U_WhsName;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            if (model.U_BaseInventoryQty != null)
            {
                // This is the same double conversion as in Update; any quantity the model leaves
                // null stays at the child's existing value.
                udoChild.U_BaseInventoryQty = (double)model.U_BaseInventoryQty.Value;
            }
            if (model.U_SelectedInvQty != null)
            {
                udoChild.U_SelectedInvQty = (double)model.U_SelectedInvQty.Value;
            }
            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }
            if (model.U_DueDate != null)
            {
                udoChild.U_DueDate = model.U_DueDate.Value;
            }
            if (model.U_DueTime != null)
            {
                udoChild.U_DueTime = model.U_DueTime.Value;
            }
            if (model.U_LineStatus != null)
            {
                // This is the same by-number enum cast as in Update, so the numeric values of the
                // two enums must stay aligned here as well.
                udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_LineStatus.Value);
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Matches FillNew except for the line number, making this the only method in the class
        /// that sets U_LineNum.
        /// </summary>
        protected override IManufacturingOrderWizardSources FillNewExtended(IManufacturingOrderWizardSources udoChild, ManufacturingOrderWizardSources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // Written before the other fields and without a null check, through the indexer keyed
            // by the field name instead of a typed property. For example, a model with line number
            // 3 and only U_ItemCode set writes line number 3 and the item code, and leaves the
            // other 19 fields untouched.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseKey != null)
            {
                udoChild.U_BaseKey = model.U_BaseKey;
            }
            if (model.U_BaseDocIdentifier != null)
            {
                udoChild.U_BaseDocIdentifier = model.U_BaseDocIdentifier;
            }
            if (model.U_BaseLineNum != null)
            {
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            }
            if (model.U_ParentRcmCode != null)
            {
                udoChild.U_ParentRcmCode = model.U_ParentRcmCode;
            }
            if (model.U_CardCode != null)
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CardName != null)
            {
                udoChild.U_CardName = model.U_CardName;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_WhsName != null)
            {
                udoChild.U_WhsName = model.U_WhsName;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            if (model.U_BaseInventoryQty != null)
            {
                // Converted to double as in the other writers; the model's own value is not
                // changed.
                udoChild.U_BaseInventoryQty = (double)model.U_BaseInventoryQty.Value;
            }
            if (model.U_SelectedInvQty != null)
            {
                udoChild.U_SelectedInvQty = (double)model.U_SelectedInvQty.Value;
            }
            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }
            if (model.U_DueDate != null)
            {
                udoChild.U_DueDate = model.U_DueDate.Value;
            }
            if (model.U_DueTime != null)
            {
                udoChild.U_DueTime = model.U_DueTime.Value;
            }
            if (model.U_LineStatus != null)
            {
                // This is the same numeric enum cast as in Update and FillNew.
                udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_LineStatus.Value);
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }

            // As in the other writers, UDFsToUdo follows the fixed fields, so it runs after
            // U_LineNum and every non-null value have been set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
