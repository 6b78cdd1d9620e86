/*
 * Converts ingredient classification headers, classification lines, classification types and
 * daily-value ingredient lines between the API document beans and the plugin model objects, with
 * one serializer class per pair. Each class follows the same pattern. ToModel copies the mapped
 * bean properties into a fresh model, Update copies supplied model values onto an existing bean,
 * and FillNew fills a newly created bean. FillNewExtended also writes the system fields through
 * the bean's string indexer. Every method finishes by passing user-defined fields to the
 * base-class helpers UDFsToModel or UDFsToUdo, after the typed fields are set.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps the classification header. Besides the typed U_ fields it carries the system fields
    /// Code, Name, DocEntry, Object, LogInst and UserSign, which ToModel reads and which
    /// FillNewExtended is the only method to write.
    /// </summary>
    public class IngredientClassificationSerializer : ProcessForceUdoBeanSerializer<IngredientClassification, IIngredientClassification>
    {
        /// <summary>
        /// Copies every system and U_ field without checks, so null bean values arrive on the model
        /// as nulls; UDFsToModel runs last, once the typed fields are already set on x.
        /// </summary>
        public override IngredientClassification ToModel(IIngredientClassification udo)
        {
            IngredientClassification x = new IngredientClassification();
            x.Code = udo.Code;
            x.Name = udo.Name;
            x.DocEntry = udo.DocEntry;
            x.Object = udo.Object;
            x.LogInst = udo.LogInst;
            x.UserSign = udo.UserSign;
            x.U_PFVersion = udo.U_PFVersion;
            x.U_PFDBVersion = udo.U_PFDBVersion;
            x.U_Code = udo.U_Code;
            x.U_Desc = udo.U_Desc;
            x.U_ClassType = udo.U_ClassType;
            x.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, x);

            return x;
        }

        /// <summary>
        /// Partial update: a null field on the model means "not supplied".
        /// </summary>
        public override IIngredientClassification Update(IIngredientClassification udo, IngredientClassification model)
        {
            // Example: a model with only U_Desc set changes the description and leaves the stored
            // code, class type, remarks and both version fields untouched.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // Every header field keeps its stored value when the model leaves it null.
            if (model.U_Code != null)
                udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_ClassType != null)
                udo.U_ClassType = model.U_ClassType;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // Runs after the typed fields are written, with the same true argument that every
            // UDFsToUdo call in this file passes.
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Differs from Update only in U_Code, which is always assigned. A null model code is
        /// written onto the new bean rather than skipped, while the other U_ fields keep the bean's
        /// initial values when the model leaves them null.
        /// </summary>
        public override IIngredientClassification FillNew(IIngredientClassification udo, IngredientClassification model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_ClassType != null)
                udo.U_ClassType = model.U_ClassType;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Writes the six system fields through the string indexer, then applies the same field
        /// rules as FillNew. A model produced by ToModel can therefore be written back with its
        /// Code, DocEntry and other system values.
        /// </summary>
        protected override IIngredientClassification FillNewExtended(IIngredientClassification udo, IngredientClassification model)
        {
            // These indexer assignments have no null checks, so null or default system values on
            // the model are written too.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_ClassType != null)
                udo.U_ClassType = model.U_ClassType;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
    /// <summary>
    /// Maps one classification line. U_ClassCode is the only typed field set by every write path;
    /// U_LineNum is read by ToModel and written only by FillNewExtended.
    /// </summary>
    public class IngredientClassificationsSerializer : ProcessForceUdoChildBeanSerializer<IngredientClassifications, IIngredientClassifications>
    {
        public override IngredientClassifications ToModel(IIngredientClassifications udoChild)
        {
            // The as-cast yields null when udoChild does not implement IAdvancedUDOChildBean, and
            // reading Parent then throws NullReferenceException before any field is copied. The
            // same cast opens every method of this class and of the daily-value serializer.
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            IngredientClassifications x = new IngredientClassifications();
            x.U_ClassCode = udoChild.U_ClassCode;
            x.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, x);

            return x;
        }

        /// <summary>
        /// Unlike the header serializers, this Update assigns U_ClassCode without a null check, so
        /// a model with a null class code writes null over the stored value.
        /// </summary>
        public override IIngredientClassifications Update(IIngredientClassifications udoChild, IngredientClassifications model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override IIngredientClassifications FillNew(IIngredientClassifications udoChild, IngredientClassifications model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IIngredientClassifications FillNewExtended(IIngredientClassifications udoChild, IngredientClassifications model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // U_LineNum is set through the indexer instead of a typed setter, and only here;
            // Update and FillNew never set it.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
    /// <summary>
    /// Has the same shape as the classification header serializer without U_ClassType. Update skips
    /// null U_ fields, FillNew and FillNewExtended always write U_Code, and only FillNewExtended
    /// writes the system fields.
    /// </summary>
    public class IngredientClassificationTypeSerializer : ProcessForceUdoBeanSerializer<IngredientClassificationType, IIngredientClassificationType>
    {
        public override IngredientClassificationType ToModel(IIngredientClassificationType udo)
        {
            IngredientClassificationType x = new IngredientClassificationType();
            x.Code = udo.Code;
            x.Name = udo.Name;
            x.DocEntry = udo.DocEntry;
            x.Object = udo.Object;
            x.LogInst = udo.LogInst;
            x.UserSign = udo.UserSign;
            x.U_PFVersion = udo.U_PFVersion;
            x.U_PFDBVersion = udo.U_PFDBVersion;
            x.U_Code = udo.U_Code;
            x.U_Desc = udo.U_Desc;
            x.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, x);

            return x;
        }

        public override IIngredientClassificationType Update(IIngredientClassificationType udo, IngredientClassificationType model)
        {
            // Example: a model with only U_Remarks set updates the remarks and keeps the stored
            // U_Code, U_Desc and both version fields.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Code != null)
                udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IIngredientClassificationType FillNew(IIngredientClassificationType udo, IngredientClassificationType model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // Assigned even when null; it is the one U_ field FillNew does not guard.
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IIngredientClassificationType FillNewExtended(IIngredientClassificationType udo, IngredientClassificationType model)
        {
            // The system fields are written through the indexer without checks, as in the header
            // serializer's FillNewExtended.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
    /// <summary>
    /// Maps a daily-value ingredient line, where U_DailyValue is nullable on the model. Object and
    /// LogInst pass only through ToModel and FillNewExtended, and Update and FillNew apply
    /// identical null-skip rules.
    /// </summary>
    public class IngredientDailyValueIngredientsSerializer : ProcessForceUdoChildBeanSerializer<IngredientDailyValueIngredients, IIngredientDailyValueIngredients>
    {
        public override IngredientDailyValueIngredients ToModel(IIngredientDailyValueIngredients udoChild)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            IngredientDailyValueIngredients x = new IngredientDailyValueIngredients();
            x.Object = udoChild.Object;
            x.LogInst = udoChild.LogInst;
            x.U_IdgCode = udoChild.U_IdgCode;
            x.U_DailyValue = udoChild.U_DailyValue;
            x.U_Uom = udoChild.U_Uom;
            x.U_Remarks = udoChild.U_Remarks;
            x.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, x);

            return x;
        }

        public override IIngredientDailyValueIngredients Update(IIngredientDailyValueIngredients udoChild, IngredientDailyValueIngredients model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // Every typed field here is null-checked, including the ingredient code, so a null
            // code keeps the stored one, unlike the classification line serializer.
            if (model.U_IdgCode != null)
                udoChild.U_IdgCode = model.U_IdgCode;
            // The cast runs only after HasValue is true, so it never meets null. With U_DailyValue
            // = 2.5 the bean receives 2.5; with null the stored daily value is kept.
            if (model.U_DailyValue.HasValue)
                udoChild.U_DailyValue = (double)model.U_DailyValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Has the same body as Update, so a new bean keeps its initial value for any field the
        /// model leaves null.
        /// </summary>
        public override IIngredientDailyValueIngredients FillNew(IIngredientDailyValueIngredients udoChild, IngredientDailyValueIngredients model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_IdgCode != null)
                udoChild.U_IdgCode = model.U_IdgCode;
            if (model.U_DailyValue.HasValue)
                udoChild.U_DailyValue = (double)model.U_DailyValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IIngredientDailyValueIngredients FillNewExtended(IIngredientDailyValueIngredients udoChild, IngredientDailyValueIngredients model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // Object, LogInst and U_LineNum are set through the indexer without null checks, ahead
            // of the guarded typed fields; Update and FillNew never write these three.
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_IdgCode != null)
                udoChild.U_IdgCode = model.U_IdgCode;
            if (model.U_DailyValue.HasValue)
                udoChild.U_DailyValue = (double)model.U_DailyValue;
            if (model.U_Uom != null)
                udoChild.U_Uom = model.U_Uom;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // Handles user-defined fields last, after all typed fields have been set, with the
            // same true argument as the other write paths.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
