/*
 * Maps time and quantity registration records between the API bean and the plugin model. ToModel
 * copies the code, name, version, quantity, base and source references, reason, employee, remarks,
 * tile and browse fields, then the user-defined fields. Update, FillNew and FillNewExtended share
 * one identical body. Each copies only non-null model fields onto the bean, unwrapping nullable
 * numbers with explicit casts, and finishes with UDFsToUdo(udo, model, true). Because the three
 * bodies match, a change to one mapping must be repeated in all three to keep them in step.
 */
using CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TimeQuantityRegistration
{
    /// <summary>
    /// Serializes a top-level bean rather than a child line, so there is no parent lookup and no
    /// line number. It keeps no state of its own.
    /// </summary>
    public class TimeQuantityRegistrationSerializer : ProcessForceUdoBeanSerializer<Models.Models.TimeQuantityRegistration.TimeQuantityRegistration, ITimeQuantityRegistration>
    {
        /// <summary>
        /// A plain copy with no null checks: the model gets whatever each bean property returns,
        /// Code and Name included.
        /// </summary>
        public override Models.Models.TimeQuantityRegistration.TimeQuantityRegistration ToModel(ITimeQuantityRegistration udo)
        {
            var model = new Models.Models.TimeQuantityRegistration.TimeQuantityRegistration
            {
                Code = udo.Code,
                Name = udo.Name,
                U_PFDBVersion = udo.U_PFDBVersion,
                U_PFVersion = udo.U_PFVersion,
                U_Quantity = udo.U_Quantity,
                U_BaseEntry = udo.U_BaseEntry,
                U_BaseLine = udo.U_BaseLine,
                U_Type = udo.U_Type,
                U_ReasonCode = udo.U_ReasonCode,
                U_ReasonType = udo.U_ReasonType,
                U_SourceType = udo.U_SourceType,
                U_SourceEntry = udo.U_SourceEntry,
                U_SourceLine = udo.U_SourceLine,
                U_EmpID = udo.U_EmpID,
                U_Remarks = udo.U_Remarks,
                U_TileCode = udo.U_TileCode,
                U_BrowseBy = udo.U_BrowseBy
            };
            // User-defined fields go onto the same model after the fixed ones.
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Applies a partial update: a null model property means leave unchanged, so null can never
        /// clear a bean field. Code is included, so a non-null model Code overwrites the bean's
        /// Code.
        /// </summary>
        public override ITimeQuantityRegistration Update(ITimeQuantityRegistration udo, Models.Models.TimeQuantityRegistration.TimeQuantityRegistration model)
        {
            // The (int) cast unwraps the nullable model value, and the null check keeps it from
            // throwing.
            if (model.Code != null)
                udo.Code = (int)model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            // Example: a model U_Quantity of 12.5 is stored as 12.5 on the bean, while a null
            // U_Quantity keeps the bean's quantity as it was.
            if (model.U_Quantity != null)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BaseEntry != null)
                udo.U_BaseEntry = (int)model.U_BaseEntry;
            if (model.U_BaseLine != null)
                udo.U_BaseLine = (int)model.U_BaseLine;
            if (model.U_Type != null)
                udo.U_Type = model.U_Type;
            if (model.U_ReasonCode != null)
                udo.U_ReasonCode = model.U_ReasonCode;
            if (model.U_ReasonType != null)
                udo.U_ReasonType = model.U_ReasonType;
            if (model.U_SourceType != null)
                udo.U_SourceType = model.U_SourceType;
            // Source references and the employee id are integers on the bean. Each is copied only
            // when the model supplies it, so a caller can change remarks without resending
            // references.
            if (model.U_SourceEntry != null)
                udo.U_SourceEntry = (int)model.U_SourceEntry;
            if (model.U_SourceLine != null)
                udo.U_SourceLine = (int)model.U_SourceLine;
            if (model.U_EmpID != null)
                udo.U_EmpID = (int)model.U_EmpID;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_TileCode != null)
                udo.U_TileCode = model.U_TileCode;
            if (model.U_BrowseBy != null)
                udo.U_BrowseBy = model.U_BrowseBy;

            // User-defined fields are written last, with true as the third argument, as in the
            // other two write paths of this class.
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Fills a new bean with the same rules as Update. Fields the model leaves null stay at
        /// whatever the new bean already holds.
        /// </summary>
        public override ITimeQuantityRegistration FillNew(ITimeQuantityRegistration udo, Models.Models.TimeQuantityRegistration.TimeQuantityRegistration model)
        {
            if (model.Code != null)
                udo.Code = (int)model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_Quantity != null)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BaseEntry != null)
                udo.U_BaseEntry = (int)model.U_BaseEntry;
            if (model.U_BaseLine != null)
                udo.U_BaseLine = (int)model.U_BaseLine;
            if (model.U_Type != null)
                udo.U_Type = model.U_Type;
            if (model.U_ReasonCode != null)
                udo.U_ReasonCode = model.U_ReasonCode;
            if (model.U_ReasonType != null)
                udo.U_ReasonType = model.U_ReasonType;
            if (model.U_SourceType != null)
                udo.U_SourceType = model.U_SourceType;
            if (model.U_SourceEntry != null)
                udo.U_SourceEntry = (int)model.U_SourceEntry;
            if (model.U_SourceLine != null)
                udo.U_SourceLine = (int)model.U_SourceLine;
            if (model.U_EmpID != null)
                udo.U_EmpID = (int)model.U_EmpID;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_TileCode != null)
                udo.U_TileCode = model.U_TileCode;
            if (model.U_BrowseBy != null)
                udo.U_BrowseBy = model.U_BrowseBy;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// The body is identical to FillNew and Update, including the Code assignment and the
        /// closing UDFsToUdo call with true.
        /// </summary>
        protected override ITimeQuantityRegistration FillNewExtended(ITimeQuantityRegistration udo, Models.Models.TimeQuantityRegistration.TimeQuantityRegistration model)
        {
            if (model.Code != null)
                udo.Code = (int)model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_Quantity != null)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BaseEntry != null)
                udo.U_BaseEntry = (int)model.U_BaseEntry;
            if (model.U_BaseLine != null)
                udo.U_BaseLine = (int)model.U_BaseLine;
            if (model.U_Type != null)
                udo.U_Type = model.U_Type;
            if (model.U_ReasonCode != null)
                udo.U_ReasonCode = model.U_ReasonCode;
            if (model.U_ReasonType != null)
                udo.U_ReasonType = model.U_ReasonType;
            if (model.U_SourceType != null)
                udo.U_SourceType = model.U_SourceType;
            if (model.U_SourceEntry != null)
                udo.U_SourceEntry = (int)model.U_SourceEntry;
            if (model.U_SourceLine != null)
                udo.U_SourceLine = (int)model.U_SourceLine;
            if (model.U_EmpID != null)
                udo.U_EmpID = (int)model.U_EmpID;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_TileCode != null)
                udo.U_TileCode = model.U_TileCode;
            if (model.U_BrowseBy != null)
                udo.U_BrowseBy = model.U_BrowseBy;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
