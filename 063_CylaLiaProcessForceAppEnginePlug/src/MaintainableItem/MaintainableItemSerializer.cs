/*
 * Converts a maintainable item in both directions between the ProcessForce UDO bean
 * (IMaintainableItem and the five child collections it handles here) and the plugin's model.
 * ToModel copies the header and every filled row of EffectiveMeters, Points, Aspects, AspectPoints
 * and Conditions into fresh model lists, keeping each row's U_LineNum. Update writes non-null
 * model values onto an existing bean and reconciles each collection by U_LineNum: rows the model
 * no longer lists are deleted, line number 0 appends a row, and any other number edits the
 * matching row. FillNew writes the same header fields onto a new bean, clears pre-existing rows
 * unless WithDefauls is set, and appends every model row without looking at line numbers. After
 * the fixed fields of the header and of each row, all three methods call the base-class helper
 * UDFsToModel or UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
    using MaintainableItem = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem.MaintainableItem;

    /// <summary>
    /// The generic arguments tie the base serializer to the model type (first) and the bean
    /// interface (second). The three overrides share no instance state, and each one works only on
    /// the objects passed in.
    /// </summary>
    public class MaintainableItemSerializer : ProcessForceUdoBeanSerializer<MaintainableItem, IMaintainableItem>
    {
        /// <summary>
        /// Builds a new model from the bean without changing the bean. Header values are copied as
        /// they are, with no null checks, and enum fields are converted by cast. Each child
        /// collection is then rebuilt from scratch, so the returned model never carries a null
        /// child list, even when the bean has no rows.
        /// </summary>
        public override MaintainableItem ToModel(IMaintainableItem udo)
        {
              // A fresh model is made on every call, so a model is never shared between reads of
              // different beans.
              var model = new MaintainableItem();
              model.Code = udo.Code;
              model.Name = udo.Name;
              model.DocEntry = udo.DocEntry;
              model.U_Description = udo.U_Description;
              // An explicit cast between two enum types converts by underlying numeric value, not
              // by member name. The API enum and the model enum must keep the same numbers for
              // each member, and a number with no matching member still converts without error.
              model.U_MIType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintainableItemType?)(udo.U_MIType);
              model.U_MIClass = udo.U_MIClass;
              model.U_MICategory = udo.U_MICategory;
              model.U_MIStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintainableItemStatus?)(udo.U_MIStatus);
              model.U_CommissionDate = udo.U_CommissionDate;
              model.U_WithdrawalDate = udo.U_WithdrawalDate;
              model.U_ParentMICode = udo.U_ParentMICode;
              model.U_ParentMIName = udo.U_ParentMIName;
              // Unlike the nullable casts around it, this cast targets the non-nullable model
              // enum. Whatever the bean holds is passed on as a plain numeric conversion.
              model.U_ParentMIType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintainableItemType)(udo.U_ParentMIType);
              // YesNoType is mapped the same way for every flag in this file: a numeric cast into
              // the model's own YesNoType enum. Update and FillNew use the reverse cast into the
              // API's YesNoType.
              model.U_Dependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Dependent);
              model.U_AssignedObjects = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AssignedObjects);
              model.U_ResourceCode = udo.U_ResourceCode;
              model.U_ResourceName = udo.U_ResourceName;
              model.U_ItemCode = udo.U_ItemCode;
              model.U_RevisionCode = udo.U_RevisionCode;
              model.U_ItemName = udo.U_ItemName;
              model.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemType?)(udo.U_ItemType);
              model.U_EquipmentCard = udo.U_EquipmentCard;
              model.U_FixedAssetNo = udo.U_FixedAssetNo;
              model.U_FixedAssetName = udo.U_FixedAssetName;
              model.U_Branch = udo.U_Branch;
              model.U_Department = udo.U_Department;
              model.U_AssignedBy = udo.U_AssignedBy;
              model.U_AssignedTo = udo.U_AssignedTo;
              model.U_DetailsFixAsset = udo.U_DetailsFixAsset;
              model.U_Inactive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Inactive);
              // Inactive dates and times are copied straight across here. In the other direction
              // they are unwrapped with .Value, which shows that the model side holds nullable
              // values.
              model.U_InactiveStartDate = udo.U_InactiveStartDate;
              model.U_InactiveStartTime = udo.U_InactiveStartTime;
              model.U_InactiveEndDate = udo.U_InactiveEndDate;
              model.U_InactiveEndTime = udo.U_InactiveEndTime;
              model.U_Occurrence = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.Occurrence?)(udo.U_Occurrence);
              model.U_MeterUnit = udo.U_MeterUnit;
              model.U_MaxValue = udo.U_MaxValue;
              model.U_InputValue = udo.U_InputValue;
              model.U_NumberTurnsOver = udo.U_NumberTurnsOver;
              model.U_ReadingValue = udo.U_ReadingValue;
              model.U_TotalUsage = udo.U_TotalUsage;
              model.U_CurrentUsage = udo.U_CurrentUsage;
              model.U_ReadingDocNo = udo.U_ReadingDocNo;
              model.U_LastReadingDate = udo.U_LastReadingDate;
              model.U_ParametersFreezed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ParametersFreezed);
              model.U_FinancialProject = udo.U_FinancialProject;
              model.U_Dimension1 = udo.U_Dimension1;
              model.U_Dimension2 = udo.U_Dimension2;
              model.U_Dimension3 = udo.U_Dimension3;
              model.U_Dimension4 = udo.U_Dimension4;
              model.U_Dimension5 = udo.U_Dimension5;
              model.U_Remarks = udo.U_Remarks;




            // Runs after all fixed header fields are set and before any child rows are built, so
            // only header-level data is passed at this point. Each row gets its own call further
            // down.
            UDFsToModel(udo, model);

            // The list is replaced outright, so anything already in the model's EffectiveMeters is
            // discarded. Because it is set even when no rows pass the filter, callers get an empty
            // list rather than null.
            model.EffectiveMeters = new List<EffectiveMeter>();
            // Only rows that IsRowFilled reports as filled are copied, so blank rows held by the
            // bean never reach the model. The filtered rows are materialized with ToList so that
            // List.ForEach can be used. Each element is cast to IAdvancedUDOChildBean because
            // IsRowFilled is declared there, not on the row interface.
            udo.EffectiveMeters.Where(udoEffectiveMeters => (udoEffectiveMeters as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoEffectiveMeters =>
            {
                var EffectiveMeters = new EffectiveMeter();
                // The row is added to the list before its fields are set. The list holds a
                // reference, so the later assignments still show up in the list entry.
                model.EffectiveMeters.Add(EffectiveMeters);
                    EffectiveMeters.U_EMType = udoEffectiveMeters.U_EMType;
                    EffectiveMeters.U_TypeName = udoEffectiveMeters.U_TypeName;
                    EffectiveMeters.U_MeterUnit = udoEffectiveMeters.U_MeterUnit;
                    EffectiveMeters.U_Inherited = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoEffectiveMeters.U_Inherited);
                    EffectiveMeters.U_PhysicalMICode = udoEffectiveMeters.U_PhysicalMICode;
                    // EntryType is cast to the non-nullable model enum, whereas U_Inherited just
                    // above uses a nullable cast.
                    EffectiveMeters.U_EntryType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.EntryType)(udoEffectiveMeters.U_EntryType);
                    EffectiveMeters.U_Reading = udoEffectiveMeters.U_Reading;
                    EffectiveMeters.U_DerivedReading = udoEffectiveMeters.U_DerivedReading;
                    EffectiveMeters.U_TotalUsage = udoEffectiveMeters.U_TotalUsage;
                    EffectiveMeters.U_UsageSinceInstall = udoEffectiveMeters.U_UsageSinceInstall;
                    EffectiveMeters.U_AspectPointId = udoEffectiveMeters.U_AspectPointId;
                    EffectiveMeters.U_AspectPointDescription = udoEffectiveMeters.U_AspectPointDescription;
                    EffectiveMeters.U_ReadingDocNo = udoEffectiveMeters.U_ReadingDocNo;
                    EffectiveMeters.U_MaintenanceOrder = udoEffectiveMeters.U_MaintenanceOrder;
                    EffectiveMeters.U_LastReadingDate = udoEffectiveMeters.U_LastReadingDate;
                    // U_LineNum is the key Update uses later to find this row again. A model row
                    // sent back with this number edits the same bean row, and a row sent back with
                    // 0 is treated as new.
                    EffectiveMeters.U_LineNum = udoEffectiveMeters.U_LineNum;
               
      
              
                // Row-level helper call, made once per copied row with the bean row and its model
                // counterpart.
                UDFsToModel(udoEffectiveMeters, EffectiveMeters);
            });
            // Points follow the same pattern as EffectiveMeters: a fresh list, filled rows only,
            // fixed fields copied one by one, then the helper call.
            model.Points = new List<Point>();
            // The lambda parameter is one bean row. The outer bean is still reachable through the
            // closure but is not used inside.
            udo.Points.Where(udoPoints => (udoPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoPoints =>
            {
                var Points = new Point();
                model.Points.Add(Points);
                    Points.U_PointId = udoPoints.U_PointId;
                    Points.U_PointDescription = udoPoints.U_PointDescription;
                    Points.U_PointType = udoPoints.U_PointType;
                    Points.U_PointTypeDescription = udoPoints.U_PointTypeDescription;
                    Points.U_ClassCode = udoPoints.U_ClassCode;
                    Points.U_ClassDescription = udoPoints.U_ClassDescription;
                    Points.U_MESIPCode = udoPoints.U_MESIPCode;
                    Points.U_MESIPDescription = udoPoints.U_MESIPDescription;
                    Points.U_MESIPCategory = udoPoints.U_MESIPCategory;
                    Points.U_TechnologicalSetUp = udoPoints.U_TechnologicalSetUp;
                    Points.U_LinkedMICode = udoPoints.U_LinkedMICode;
                    Points.U_LinkedMIClassCode = udoPoints.U_LinkedMIClassCode;
                    Points.U_LinkedMICategory = udoPoints.U_LinkedMICategory;
                    // Carried so that Update can match this point back to its bean row by number.
                    Points.U_LineNum = udoPoints.U_LineNum;
               
      
              
                UDFsToModel(udoPoints, Points);
            });
            // Aspects are rebuilt the same way. Their minimum and maximum threshold fields are
            // copied without conversion.
            model.Aspects = new List<Aspect>();
            udo.Aspects.Where(udoAspects => (udoAspects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAspects =>
            {
                var Aspects = new Aspect();
                model.Aspects.Add(Aspects);
                    Aspects.U_Aspect = udoAspects.U_Aspect;
                    Aspects.U_AspectDescription = udoAspects.U_AspectDescription;
                    Aspects.U_AspectClassCode = udoAspects.U_AspectClassCode;
                    Aspects.U_AspectClassDescription = udoAspects.U_AspectClassDescription;
                    Aspects.U_MethodCode = udoAspects.U_MethodCode;
                    Aspects.U_MethodDescription = udoAspects.U_MethodDescription;
                    Aspects.U_MethodClassCode = udoAspects.U_MethodClassCode;
                    Aspects.U_MethodClassDescription = udoAspects.U_MethodClassDescription;
                    Aspects.U_NominalValue = udoAspects.U_NominalValue;
                    Aspects.U_Uom = udoAspects.U_Uom;
                    Aspects.U_MinExtreme = udoAspects.U_MinExtreme;
                    Aspects.U_MinCritical = udoAspects.U_MinCritical;
                    Aspects.U_MinPreventive = udoAspects.U_MinPreventive;
                    Aspects.U_MinStdWO = udoAspects.U_MinStdWO;
                    Aspects.U_MinPrevWO = udoAspects.U_MinPrevWO;
                    Aspects.U_MinExtremeWO = udoAspects.U_MinExtremeWO;
                    Aspects.U_MaxExtreme = udoAspects.U_MaxExtreme;
                    Aspects.U_MaxCritical = udoAspects.U_MaxCritical;
                    Aspects.U_MaxPreventive = udoAspects.U_MaxPreventive;
                    Aspects.U_MaxStdWO = udoAspects.U_MaxStdWO;
                    Aspects.U_MaxPrevWO = udoAspects.U_MaxPrevWO;
                    Aspects.U_MaxExtremeWO = udoAspects.U_MaxExtremeWO;
                    // The line number lets Update tell edited aspects apart from new ones (0) and
                    // from removed ones (numbers no longer present).
                    Aspects.U_LineNum = udoAspects.U_LineNum;
               
      
              
                UDFsToModel(udoAspects, Aspects);
            });
            // AspectPoints combine aspect data with point data in one row. They are rebuilt from
            // filled rows only, like the other collections.
            model.AspectPoints = new List<AspectPoint>();
            udo.AspectPoints.Where(udoAspectPoints => (udoAspectPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAspectPoints =>
            {
                var AspectPoints = new AspectPoint();
                model.AspectPoints.Add(AspectPoints);
                    AspectPoints.U_AspectPointId = udoAspectPoints.U_AspectPointId;
                    AspectPoints.U_Description = udoAspectPoints.U_Description;
                    AspectPoints.U_Date = udoAspectPoints.U_Date;
                    AspectPoints.U_Aspect = udoAspectPoints.U_Aspect;
                    AspectPoints.U_AspectDescription = udoAspectPoints.U_AspectDescription;
                    AspectPoints.U_MethodCode = udoAspectPoints.U_MethodCode;
                    AspectPoints.U_MethodClassCode = udoAspectPoints.U_MethodClassCode;
                    AspectPoints.U_NominalValue = udoAspectPoints.U_NominalValue;
                    AspectPoints.U_Uom = udoAspectPoints.U_Uom;
                    AspectPoints.U_MinExtreme = udoAspectPoints.U_MinExtreme;
                    AspectPoints.U_MinCritical = udoAspectPoints.U_MinCritical;
                    AspectPoints.U_MinPreventive = udoAspectPoints.U_MinPreventive;
                    AspectPoints.U_MinStdWO = udoAspectPoints.U_MinStdWO;
                    AspectPoints.U_MinPrevWO = udoAspectPoints.U_MinPrevWO;
                    AspectPoints.U_MinExtremeWO = udoAspectPoints.U_MinExtremeWO;
                    AspectPoints.U_MaxExtreme = udoAspectPoints.U_MaxExtreme;
                    AspectPoints.U_MaxCritical = udoAspectPoints.U_MaxCritical;
                    AspectPoints.U_MaxPreventive = udoAspectPoints.U_MaxPreventive;
                    AspectPoints.U_MaxStdWO = udoAspectPoints.U_MaxStdWO;
                    AspectPoints.U_MaxPrevWO = udoAspectPoints.U_MaxPrevWO;
                    AspectPoints.U_MaxExtremeWO = udoAspectPoints.U_MaxExtremeWO;
                    AspectPoints.U_PointId = udoAspectPoints.U_PointId;
                    AspectPoints.U_PointDescription = udoAspectPoints.U_PointDescription;
                    AspectPoints.U_PointType = udoAspectPoints.U_PointType;
                    AspectPoints.U_PointTypeDescription = udoAspectPoints.U_PointTypeDescription;
                    AspectPoints.U_MESRWID = udoAspectPoints.U_MESRWID;
                    // As with the other collections, U_LineNum is what ties the model row back to
                    // its bean row on Update.
                    AspectPoints.U_LineNum = udoAspectPoints.U_LineNum;
               
      
              
                UDFsToModel(udoAspectPoints, AspectPoints);
            });
            // Conditions are the last collection rebuilt. They carry point type, aspect and
            // condition codes with their descriptions.
            model.Conditions = new List<Condition>();
            udo.Conditions.Where(udoConditions => (udoConditions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoConditions =>
            {
                var Conditions = new Condition();
                model.Conditions.Add(Conditions);
                    Conditions.U_PointType = udoConditions.U_PointType;
                    Conditions.U_PointTypeDescription = udoConditions.U_PointTypeDescription;
                    Conditions.U_Aspect = udoConditions.U_Aspect;
                    Conditions.U_AspectDescription = udoConditions.U_AspectDescription;
                    Conditions.U_Condition = udoConditions.U_Condition;
                    Conditions.U_ConditionDescription = udoConditions.U_ConditionDescription;
                    Conditions.U_ConditionClass = udoConditions.U_ConditionClass;
                    // Copied so that a later Update edits this exact condition row instead of
                    // appending a new one.
                    Conditions.U_LineNum = udoConditions.U_LineNum;
               
      
              
                UDFsToModel(udoConditions, Conditions);
            });


            // The returned model holds copies of the values. Changing it later does not touch the
            // bean until Update or FillNew is called.
            return model;
        }

        /// <summary>
        /// Applies a model to an existing bean and returns the same bean instance. A null model
        /// value means "leave unchanged", so no field can be cleared to null this way. Only a
        /// subset of the fields ToModel reads is written back; fields such as U_ParentMIName,
        /// U_ResourceName and U_ItemName are not assigned here. Child collections are reconciled by
        /// U_LineNum. If a NotFoundException is thrown, the header and earlier collections have
        /// already been changed on the bean.
        /// </summary>
        public override IMaintainableItem Update(IMaintainableItem udo, MaintainableItem model)
        {
          // Each guard compares the model value against null only. An empty string is still
          // written over the bean's value.
          if (model.Code!=null)
                udo.Code = model.Code;
            if (model.Name!=null)
                udo.Name = model.Name;
            if (model.U_Description!=null)
                udo.U_Description = model.U_Description;
            // The null check is done on the nullable model enum, then .Value is cast by number
            // into the API enum. The same rule as in ToModel applies: the numbering of both enums
            // must line up.
            if (model.U_MIType!=null)
                udo.U_MIType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.MaintainableItemType)(model.U_MIType.Value);
            if (model.U_MIClass!=null)
                udo.U_MIClass = model.U_MIClass;
            if (model.U_MICategory!=null)
                udo.U_MICategory = model.U_MICategory;
            if (model.U_MIStatus!=null)
                udo.U_MIStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.MaintainableItemStatus)(model.U_MIStatus.Value);
            // Dates are unwrapped with .Value only after the null check, so the bean always
            // receives a real date when one is written.
            if (model.U_CommissionDate!=null)
                udo.U_CommissionDate = model.U_CommissionDate.Value;
            if (model.U_WithdrawalDate!=null)
                udo.U_WithdrawalDate = model.U_WithdrawalDate.Value;
            // Only the parent code is written back. The parent name and type that ToModel reads
            // are not assigned in this method.
            if (model.U_ParentMICode!=null)
                udo.U_ParentMICode = model.U_ParentMICode;
            if (model.U_Dependent!=null)
                udo.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            if (model.U_AssignedObjects!=null)
                udo.U_AssignedObjects = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AssignedObjects.Value);
            if (model.U_ResourceCode!=null)
                udo.U_ResourceCode = model.U_ResourceCode;
            if (model.U_ItemCode!=null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode!=null)
                udo.U_RevisionCode = model.U_RevisionCode;
            if (model.U_ItemType!=null)
                udo.U_ItemType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.ItemType)(model.U_ItemType.Value);
            if (model.U_EquipmentCard!=null)
                udo.U_EquipmentCard = model.U_EquipmentCard;
            if (model.U_FixedAssetNo!=null)
                udo.U_FixedAssetNo = model.U_FixedAssetNo;
            if (model.U_Branch!=null)
                udo.U_Branch = model.U_Branch;
            if (model.U_Department!=null)
                udo.U_Department = model.U_Department;
            if (model.U_AssignedBy!=null)
                udo.U_AssignedBy = model.U_AssignedBy;
            if (model.U_AssignedTo!=null)
                udo.U_AssignedTo = model.U_AssignedTo;
            if (model.U_DetailsFixAsset!=null)
                udo.U_DetailsFixAsset = model.U_DetailsFixAsset;
            if (model.U_Inactive!=null)
                udo.U_Inactive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inactive.Value);
            if (model.U_InactiveStartDate!=null)
                udo.U_InactiveStartDate = model.U_InactiveStartDate.Value;
            if (model.U_InactiveStartTime!=null)
                udo.U_InactiveStartTime = model.U_InactiveStartTime.Value;
            if (model.U_InactiveEndDate!=null)
                udo.U_InactiveEndDate = model.U_InactiveEndDate.Value;
            if (model.U_InactiveEndTime!=null)
                udo.U_InactiveEndTime = model.U_InactiveEndTime.Value;
            if (model.U_Occurrence!=null)
                udo.U_Occurrence = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.Occurrence)(model.U_Occurrence.Value);
            if (model.U_MeterUnit!=null)
                udo.U_MeterUnit = model.U_MeterUnit;
            // U_MaxValue is a nullable numeric on the model side. Here it is unwrapped before
            // assignment, the same way as the dates.
            if (model.U_MaxValue!=null)
                udo.U_MaxValue = model.U_MaxValue.Value;
            if (model.U_ParametersFreezed!=null)
                udo.U_ParametersFreezed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ParametersFreezed.Value);
            if (model.U_FinancialProject!=null)
                udo.U_FinancialProject = model.U_FinancialProject;
            if (model.U_Dimension1!=null)
                udo.U_Dimension1 = model.U_Dimension1;
            if (model.U_Dimension2!=null)
                udo.U_Dimension2 = model.U_Dimension2;
            if (model.U_Dimension3!=null)
                udo.U_Dimension3 = model.U_Dimension3;
            if (model.U_Dimension4!=null)
                udo.U_Dimension4 = model.U_Dimension4;
            if (model.U_Dimension5!=null)
                udo.U_Dimension5 = model.U_Dimension5;
            if (model.U_Remarks!=null)
                udo.U_Remarks = model.U_Remarks;



            // The base-class helper runs on the header after the fixed fields are written. The
            // third argument is true in every call in this file.
            UDFsToUdo(udo, model, true);

            // A null collection is replaced with an empty list, and this changes the caller's
            // model. With an empty list, the delete step below finds no match for any existing
            // row, so every EffectiveMeters row is removed. For example, sending a model with
            // EffectiveMeters null clears all meters from the bean.
            if (model.EffectiveMeters == null) model.EffectiveMeters = new List<EffectiveMeter>();
            // Childs is reached through the collection's IMasterBean. It gives the existing rows
            // with their U_LineNum, which the delete step and the line-number lookup below both
            // use.
            var effectiveMetersMasterBean = (udo.EffectiveMeters as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Chooses which rows to drop. A row goes if no model row has its U_LineNum, or if it
            // is not filled, even when its number matches. For example, bean rows with numbers 1,
            // 2 and 3 and model rows with 2 and 0 drop rows 1 and 3. The positions are collected
            // into a list before any deletion and sorted from highest to lowest.
            effectiveMetersMasterBean.Where(childBean => !model.EffectiveMeters.Any(effectiveMeters => childBean.U_LineNum == effectiveMeters.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                // Deleting from the highest position down keeps the remaining positions valid.
                // With rows to drop at positions 1 and 3, removing 3 first leaves 1 in place.
                // Removing 1 first would shift the old row 3 down to 2, and the wrong row would be
                // deleted next.
                udo.EffectiveMeters.DelRowAtPos(i);
            });
            // Runs after the deletions, so existing rows are edited and new rows appended in
            // model-list order.
            model.EffectiveMeters.ForEach(effectiveMeters =>
            {
                IEffectiveMeter udoEffectiveMeters = null;
                // Line number 0 marks a row the bean has not seen yet. Any other value must match
                // an existing bean row.
                if (effectiveMeters.U_LineNum == 0)
                {
                    // Moves to the last row so that a trailing blank row can be reused before a
                    // new one is created.
                    udo.EffectiveMeters.SetCurrentLine(udo.EffectiveMeters.Count - 1);
                    // If the last row already holds data, a new row is added and made current.
                    // Otherwise the blank last row is filled in, so repeated calls do not leave an
                    // empty row between real ones.
                    if ((udo.EffectiveMeters as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.EffectiveMeters.Add();
                        udo.EffectiveMeters.SetCurrentLine(udo.EffectiveMeters.Count - 1);
                    }

                    // The collection itself implements IEffectiveMeter. Writes through it go to
                    // the line just made current by SetCurrentLine.
                    udoEffectiveMeters = udo.EffectiveMeters;
                }
                else
                {
                    // Looks the row up by line number in the master bean's children, not by
                    // position. Earlier deletions therefore do not change which row is found.
                    udoEffectiveMeters = effectiveMetersMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == effectiveMeters.U_LineNum) as IEffectiveMeter;
                    if (udoEffectiveMeters == null)
                    {
                        // Thrown when the model names a line number the bean does not have. The
                        // message arguments are the property path and the missing number.
                        // Deletions for this collection, the header and earlier collections have
                        // already been applied by then.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.IEffectiveMeter.U_LineNum", $"{effectiveMeters.U_LineNum}");
                    }
                }
                // Only three meter fields (U_EMType, U_Inherited, U_AspectPointId) are written
                // back. Readings, usage totals and the other values ToModel reads stay as the bean
                // holds them.
                if (effectiveMeters.U_EMType!=null)
                    udoEffectiveMeters.U_EMType = effectiveMeters.U_EMType;
                if (effectiveMeters.U_Inherited!=null)
                    udoEffectiveMeters.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(effectiveMeters.U_Inherited.Value);
                if (effectiveMeters.U_AspectPointId!=null)
                    udoEffectiveMeters.U_AspectPointId = effectiveMeters.U_AspectPointId;

                // Called on the row just written, so the helper sees the same bean row whether it
                // was added or found by number.
                UDFsToUdo(udoEffectiveMeters, effectiveMeters, true);
            });

            // Points are reconciled like EffectiveMeters. A null list becomes empty and then
            // removes every existing point.
            if (model.Points == null) model.Points = new List<Point>();
            var pointsMasterBean = (udo.Points as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same selection rule: drop rows whose line number the model omits, and drop blank
            // rows whatever their number. Positions are deleted from highest to lowest.
            pointsMasterBean.Where(childBean => !model.Points.Any(points => childBean.U_LineNum == points.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Points.DelRowAtPos(i);
            });
            model.Points.ForEach(points =>
            {
                IPoint udoPoints = null;
                // A point with line number 0 reuses the blank last row or appends a new one. A
                // non-zero number must already exist.
                if (points.U_LineNum == 0)
                {
                    udo.Points.SetCurrentLine(udo.Points.Count - 1);
                    if ((udo.Points as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Points.Add();
                        udo.Points.SetCurrentLine(udo.Points.Count - 1);
                    }

                    udoPoints = udo.Points;
                }
                else
                {
                    // The lookup uses the list captured before the deletions. Rows kept by the
                    // delete step are exactly those the model names, so a valid number is still
                    // found.
                    udoPoints = pointsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == points.U_LineNum) as IPoint;
                    if (udoPoints == null)
                    {
                        // Names the point line number that has no matching bean row. Collections
                        // handled earlier in this method are already updated.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.IPoint.U_LineNum", $"{points.U_LineNum}");
                    }
                }
                // Description fields for point type, class and MESIP are not written back; only
                // the codes and point description are.
                if (points.U_PointId!=null)
                    udoPoints.U_PointId = points.U_PointId;
                if (points.U_PointDescription!=null)
                    udoPoints.U_PointDescription = points.U_PointDescription;
                if (points.U_PointType!=null)
                    udoPoints.U_PointType = points.U_PointType;
                if (points.U_ClassCode!=null)
                    udoPoints.U_ClassCode = points.U_ClassCode;
                if (points.U_MESIPCode!=null)
                    udoPoints.U_MESIPCode = points.U_MESIPCode;
                if (points.U_TechnologicalSetUp!=null)
                    udoPoints.U_TechnologicalSetUp = points.U_TechnologicalSetUp;
                if (points.U_LinkedMICode!=null)
                    udoPoints.U_LinkedMICode = points.U_LinkedMICode;
                if (points.U_LinkedMIClassCode!=null)
                    udoPoints.U_LinkedMIClassCode = points.U_LinkedMIClassCode;
                if (points.U_LinkedMICategory!=null)
                    udoPoints.U_LinkedMICategory = points.U_LinkedMICategory;

                UDFsToUdo(udoPoints, points, true);
            });

            // A null Aspects list clears every aspect row, following the same rule as the other
            // collections.
            if (model.Aspects == null) model.Aspects = new List<Aspect>();
            var aspectsMasterBean = (udo.Aspects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Aspect rows not named by line number, or left blank, are removed, starting from the
            // highest position.
            aspectsMasterBean.Where(childBean => !model.Aspects.Any(aspects => childBean.U_LineNum == aspects.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Aspects.DelRowAtPos(i);
            });
            model.Aspects.ForEach(aspects =>
            {
                IAspect udoAspects = null;
                if (aspects.U_LineNum == 0)
                {
                    udo.Aspects.SetCurrentLine(udo.Aspects.Count - 1);
                    if ((udo.Aspects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Aspects.Add();
                        udo.Aspects.SetCurrentLine(udo.Aspects.Count - 1);
                    }

                    udoAspects = udo.Aspects;
                }
                else
                {
                    udoAspects = aspectsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == aspects.U_LineNum) as IAspect;
                    if (udoAspects == null)
                    {
                        // Raised for an aspect line number not present on the bean. The exception
                        // stops the method before Aspects, AspectPoints and Conditions are
                        // finished.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.IAspect.U_LineNum", $"{aspects.U_LineNum}");
                    }
                }
                if (aspects.U_Aspect!=null)
                    udoAspects.U_Aspect = aspects.U_Aspect;
                if (aspects.U_AspectClassCode!=null)
                    udoAspects.U_AspectClassCode = aspects.U_AspectClassCode;
                if (aspects.U_MethodCode!=null)
                    udoAspects.U_MethodCode = aspects.U_MethodCode;
                if (aspects.U_MethodClassCode!=null)
                    udoAspects.U_MethodClassCode = aspects.U_MethodClassCode;
                // Numeric thresholds are nullable on the model and unwrapped with .Value. The
                // work-order fields below are assigned without .Value, so they are reference types
                // on the model side.
                if (aspects.U_NominalValue!=null)
                    udoAspects.U_NominalValue = aspects.U_NominalValue.Value;
                if (aspects.U_Uom!=null)
                    udoAspects.U_Uom = aspects.U_Uom;
                if (aspects.U_MinExtreme!=null)
                    udoAspects.U_MinExtreme = aspects.U_MinExtreme.Value;
                if (aspects.U_MinCritical!=null)
                    udoAspects.U_MinCritical = aspects.U_MinCritical.Value;
                if (aspects.U_MinPreventive!=null)
                    udoAspects.U_MinPreventive = aspects.U_MinPreventive.Value;
                // Assigned as-is once the null check passes. No conversion is applied.
                if (aspects.U_MinStdWO!=null)
                    udoAspects.U_MinStdWO = aspects.U_MinStdWO;
                if (aspects.U_MinPrevWO!=null)
                    udoAspects.U_MinPrevWO = aspects.U_MinPrevWO;
                if (aspects.U_MinExtremeWO!=null)
                    udoAspects.U_MinExtremeWO = aspects.U_MinExtremeWO;
                if (aspects.U_MaxExtreme!=null)
                    udoAspects.U_MaxExtreme = aspects.U_MaxExtreme.Value;
                if (aspects.U_MaxCritical!=null)
                    udoAspects.U_MaxCritical = aspects.U_MaxCritical.Value;
                if (aspects.U_MaxPreventive!=null)
                    udoAspects.U_MaxPreventive = aspects.U_MaxPreventive.Value;
                if (aspects.U_MaxStdWO!=null)
                    udoAspects.U_MaxStdWO = aspects.U_MaxStdWO;
                if (aspects.U_MaxPrevWO!=null)
                    udoAspects.U_MaxPrevWO = aspects.U_MaxPrevWO;
                if (aspects.U_MaxExtremeWO!=null)
                    udoAspects.U_MaxExtremeWO = aspects.U_MaxExtremeWO;

                UDFsToUdo(udoAspects, aspects, true);
            });

            // AspectPoints are reconciled next. Their null list also becomes empty and removes all
            // existing aspect-point rows.
            if (model.AspectPoints == null) model.AspectPoints = new List<AspectPoint>();
            var aspectPointsMasterBean = (udo.AspectPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes aspect-point rows that the model does not name or that are blank. Positions
            // are sorted descending before any row is removed.
            aspectPointsMasterBean.Where(childBean => !model.AspectPoints.Any(aspectPoints => childBean.U_LineNum == aspectPoints.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.AspectPoints.DelRowAtPos(i);
            });
            model.AspectPoints.ForEach(aspectPoints =>
            {
                IAspectPoint udoAspectPoints = null;
                // Line number 0 appends or reuses the trailing blank row. Any other number is
                // looked up among the existing children.
                if (aspectPoints.U_LineNum == 0)
                {
                    udo.AspectPoints.SetCurrentLine(udo.AspectPoints.Count - 1);
                    if ((udo.AspectPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.AspectPoints.Add();
                        udo.AspectPoints.SetCurrentLine(udo.AspectPoints.Count - 1);
                    }

                    udoAspectPoints = udo.AspectPoints;
                }
                else
                {
                    // Match is by U_LineNum only. Two model rows with the same number would both
                    // edit this one bean row, and the later one wins field by field.
                    udoAspectPoints = aspectPointsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == aspectPoints.U_LineNum) as IAspectPoint;
                    if (udoAspectPoints == null)
                    {
                        // Signals an aspect-point line number missing from the bean. Conditions
                        // are not processed when this is thrown.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.IAspectPoint.U_LineNum", $"{aspectPoints.U_LineNum}");
                    }
                }
                if (aspectPoints.U_AspectPointId!=null)
                    udoAspectPoints.U_AspectPointId = aspectPoints.U_AspectPointId;
                if (aspectPoints.U_Description!=null)
                    udoAspectPoints.U_Description = aspectPoints.U_Description;
                // The date is unwrapped only when present. Otherwise the bean keeps its current
                // date.
                if (aspectPoints.U_Date!=null)
                    udoAspectPoints.U_Date = aspectPoints.U_Date.Value;
                if (aspectPoints.U_Aspect!=null)
                    udoAspectPoints.U_Aspect = aspectPoints.U_Aspect;
                if (aspectPoints.U_MethodCode!=null)
                    udoAspectPoints.U_MethodCode = aspectPoints.U_MethodCode;
                if (aspectPoints.U_MethodClassCode!=null)
                    udoAspectPoints.U_MethodClassCode = aspectPoints.U_MethodClassCode;
                if (aspectPoints.U_NominalValue!=null)
                    udoAspectPoints.U_NominalValue = aspectPoints.U_NominalValue.Value;
                if (aspectPoints.U_Uom!=null)
                    udoAspectPoints.U_Uom = aspectPoints.U_Uom;
                if (aspectPoints.U_MinExtreme!=null)
                    udoAspectPoints.U_MinExtreme = aspectPoints.U_MinExtreme.Value;
                if (aspectPoints.U_MinCritical!=null)
                    udoAspectPoints.U_MinCritical = aspectPoints.U_MinCritical.Value;
                if (aspectPoints.U_MinPreventive!=null)
                    udoAspectPoints.U_MinPreventive = aspectPoints.U_MinPreventive.Value;
                if (aspectPoints.U_MinStdWO!=null)
                    udoAspectPoints.U_MinStdWO = aspectPoints.U_MinStdWO;
                if (aspectPoints.U_MinPrevWO!=null)
                    udoAspectPoints.U_MinPrevWO = aspectPoints.U_MinPrevWO;
                if (aspectPoints.U_MinExtremeWO!=null)
                    udoAspectPoints.U_MinExtremeWO = aspectPoints.U_MinExtremeWO;
                if (aspectPoints.U_MaxExtreme!=null)
                    udoAspectPoints.U_MaxExtreme = aspectPoints.U_MaxExtreme.Value;
                if (aspectPoints.U_MaxCritical!=null)
                    udoAspectPoints.U_MaxCritical = aspectPoints.U_MaxCritical.Value;
                if (aspectPoints.U_MaxPreventive!=null)
                    udoAspectPoints.U_MaxPreventive = aspectPoints.U_MaxPreventive.Value;
                if (aspectPoints.U_MaxStdWO!=null)
                    udoAspectPoints.U_MaxStdWO = aspectPoints.U_MaxStdWO;
                if (aspectPoints.U_MaxPrevWO!=null)
                    udoAspectPoints.U_MaxPrevWO = aspectPoints.U_MaxPrevWO;
                if (aspectPoints.U_MaxExtremeWO!=null)
                    udoAspectPoints.U_MaxExtremeWO = aspectPoints.U_MaxExtremeWO;
                if (aspectPoints.U_PointId!=null)
                    udoAspectPoints.U_PointId = aspectPoints.U_PointId;
                // U_MESRWID is written back, but the point type description that ToModel reads is
                // not.
                if (aspectPoints.U_MESRWID!=null)
                    udoAspectPoints.U_MESRWID = aspectPoints.U_MESRWID;

                UDFsToUdo(udoAspectPoints, aspectPoints, true);
            });

            // Conditions are reconciled last. A null list removes every condition row.
            if (model.Conditions == null) model.Conditions = new List<Condition>();
            var conditionsMasterBean = (udo.Conditions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Drops condition rows whose number the model omits and any blank rows, from the
            // highest position down.
            conditionsMasterBean.Where(childBean => !model.Conditions.Any(conditions => childBean.U_LineNum == conditions.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Conditions.DelRowAtPos(i);
            });
            model.Conditions.ForEach(conditions =>
            {
                ICondition udoConditions = null;
                if (conditions.U_LineNum == 0)
                {
                    udo.Conditions.SetCurrentLine(udo.Conditions.Count - 1);
                    if ((udo.Conditions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Conditions.Add();
                        udo.Conditions.SetCurrentLine(udo.Conditions.Count - 1);
                    }

                    udoConditions = udo.Conditions;
                }
                else
                {
                    // An existing condition is found by line number among the children captured
                    // before deletion.
                    udoConditions = conditionsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == conditions.U_LineNum) as ICondition;
                    if (udoConditions == null)
                    {
                        // Reports a condition line number missing from the bean. Every other part
                        // of the bean has already been updated by this point.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.ICondition.U_LineNum", $"{conditions.U_LineNum}");
                    }
                }
                // Only codes are written: point type, aspect, condition and condition class. Their
                // descriptions are not assigned.
                if (conditions.U_PointType!=null)
                    udoConditions.U_PointType = conditions.U_PointType;
                if (conditions.U_Aspect!=null)
                    udoConditions.U_Aspect = conditions.U_Aspect;
                if (conditions.U_Condition!=null)
                    udoConditions.U_Condition = conditions.U_Condition;
                if (conditions.U_ConditionClass!=null)
                    udoConditions.U_ConditionClass = conditions.U_ConditionClass;

                UDFsToUdo(udoConditions, conditions, true);
            });

            // Returns the bean that was passed in, now changed. No copy is made.
            return udo;
        }

        /// <summary>
        /// Fills a bean for a new record. The header handling is the same as in Update, with null
        /// model values skipped. Child rows are never matched by U_LineNum: every model row is
        /// appended in list order, and WithDefauls decides whether pre-existing rows stay. No
        /// NotFoundException can arise here, because no row is looked up.
        /// </summary>
        public override IMaintainableItem FillNew(IMaintainableItem udo, MaintainableItem model)
        {
            // The header writes match Update one for one, so the same fields (and the same
            // omissions, such as parent name and item name) apply to new records.
            if (model.Code!=null)
                udo.Code = model.Code;
            if (model.Name!=null)
                udo.Name = model.Name;
            if (model.U_Description!=null)
                udo.U_Description = model.U_Description;
            if (model.U_MIType!=null)
                udo.U_MIType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.MaintainableItemType)(model.U_MIType.Value);
            if (model.U_MIClass!=null)
                udo.U_MIClass = model.U_MIClass;
            if (model.U_MICategory!=null)
                udo.U_MICategory = model.U_MICategory;
            if (model.U_MIStatus!=null)
                udo.U_MIStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.MaintainableItemStatus)(model.U_MIStatus.Value);
            if (model.U_CommissionDate!=null)
                udo.U_CommissionDate = model.U_CommissionDate.Value;
            if (model.U_WithdrawalDate!=null)
                udo.U_WithdrawalDate = model.U_WithdrawalDate.Value;
            if (model.U_ParentMICode!=null)
                udo.U_ParentMICode = model.U_ParentMICode;
            if (model.U_Dependent!=null)
                udo.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            if (model.U_AssignedObjects!=null)
                udo.U_AssignedObjects = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AssignedObjects.Value);
            if (model.U_ResourceCode!=null)
                udo.U_ResourceCode = model.U_ResourceCode;
            if (model.U_ItemCode!=null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode!=null)
                udo.U_RevisionCode = model.U_RevisionCode;
            if (model.U_ItemType!=null)
                udo.U_ItemType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.ItemType)(model.U_ItemType.Value);
            if (model.U_EquipmentCard!=null)
                udo.U_EquipmentCard = model.U_EquipmentCard;
            if (model.U_FixedAssetNo!=null)
                udo.U_FixedAssetNo = model.U_FixedAssetNo;
            if (model.U_Branch!=null)
                udo.U_Branch = model.U_Branch;
            if (model.U_Department!=null)
                udo.U_Department = model.U_Department;
            if (model.U_AssignedBy!=null)
                udo.U_AssignedBy = model.U_AssignedBy;
            if (model.U_AssignedTo!=null)
                udo.U_AssignedTo = model.U_AssignedTo;
            if (model.U_DetailsFixAsset!=null)
                udo.U_DetailsFixAsset = model.U_DetailsFixAsset;
            if (model.U_Inactive!=null)
                udo.U_Inactive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inactive.Value);
            if (model.U_InactiveStartDate!=null)
                udo.U_InactiveStartDate = model.U_InactiveStartDate.Value;
            if (model.U_InactiveStartTime!=null)
                udo.U_InactiveStartTime = model.U_InactiveStartTime.Value;
            if (model.U_InactiveEndDate!=null)
                udo.U_InactiveEndDate = model.U_InactiveEndDate.Value;
            if (model.U_InactiveEndTime!=null)
                udo.U_InactiveEndTime = model.U_InactiveEndTime.Value;
            if (model.U_Occurrence!=null)
                udo.U_Occurrence = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem.Occurrence)(model.U_Occurrence.Value);
            if (model.U_MeterUnit!=null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_MaxValue!=null)
                udo.U_MaxValue = model.U_MaxValue.Value;
            if (model.U_ParametersFreezed!=null)
                udo.U_ParametersFreezed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ParametersFreezed.Value);
            if (model.U_FinancialProject!=null)
                udo.U_FinancialProject = model.U_FinancialProject;
            if (model.U_Dimension1!=null)
                udo.U_Dimension1 = model.U_Dimension1;
            if (model.U_Dimension2!=null)
                udo.U_Dimension2 = model.U_Dimension2;
            if (model.U_Dimension3!=null)
                udo.U_Dimension3 = model.U_Dimension3;
            if (model.U_Dimension4!=null)
                udo.U_Dimension4 = model.U_Dimension4;
            if (model.U_Dimension5!=null)
                udo.U_Dimension5 = model.U_Dimension5;
            if (model.U_Remarks!=null)
                udo.U_Remarks = model.U_Remarks;



            // The header helper runs before any child rows are added, the same as in Update.
            UDFsToUdo(udo, model, true);

            // A null list becomes empty, so that collection gets no new rows. Existing rows are
            // still removed when WithDefauls is false.
            if (model.EffectiveMeters == null) model.EffectiveMeters = new List<EffectiveMeter>();
            // Captured only to list current row positions for the optional clear below.
            var effectiveMetersMasterBean = (udo.EffectiveMeters as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing meter row is deleted, highest position
            // first, whatever it holds. When it is true, the rows already on the bean stay, and
            // model rows are added after them.
            if (!model.WithDefauls.Value) effectiveMetersMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.EffectiveMeters.DelRowAtPos(i);
            });
            // Each model row is appended. U_LineNum on the model is never read here, so line
            // numbers sent from ToModel output have no effect.
            model.EffectiveMeters.ForEach(effectiveMeters =>
            {
                // Moves to the last row and reuses it if it is blank. For example, a bean with one
                // blank default row gets the first model row written into that row, and later rows
                // are added.
                udo.EffectiveMeters.SetCurrentLine(udo.EffectiveMeters.Count - 1);
                if ((udo.EffectiveMeters as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.EffectiveMeters.Add();
                    udo.EffectiveMeters.SetCurrentLine(udo.EffectiveMeters.Count - 1);
                }
                // Fields are written through the collection, which targets its current line. The
                // same three meter fields as in Update are set.
                if (effectiveMeters.U_EMType!=null)
                    udo.EffectiveMeters.U_EMType = effectiveMeters.U_EMType;
                if (effectiveMeters.U_Inherited!=null)
                    udo.EffectiveMeters.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(effectiveMeters.U_Inherited.Value);
                if (effectiveMeters.U_AspectPointId!=null)
                    udo.EffectiveMeters.U_AspectPointId = effectiveMeters.U_AspectPointId;

                // The helper gets the collection positioned on the row just filled, not a separate
                // row object.
                UDFsToUdo(udo.EffectiveMeters, effectiveMeters, true);
            });
            // Points follow the same steps: a null list becomes empty, pre-existing rows are
            // cleared unless WithDefauls is set, and each model point is appended.
            if (model.Points == null) model.Points = new List<Point>();
            var pointsMasterBean = (udo.Points as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Without defaults, all point rows are removed, highest position first, so shifting
            // rows do not skip or misdelete any.
            if (!model.WithDefauls.Value) pointsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Points.DelRowAtPos(i);
            });
            // Each point lands in the trailing blank row if there is one, otherwise in a newly
            // added row.
            model.Points.ForEach(points =>
            {
                udo.Points.SetCurrentLine(udo.Points.Count - 1);
                if ((udo.Points as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Points.Add();
                    udo.Points.SetCurrentLine(udo.Points.Count - 1);
                }
                if (points.U_PointId!=null)
                    udo.Points.U_PointId = points.U_PointId;
                if (points.U_PointDescription!=null)
                    udo.Points.U_PointDescription = points.U_PointDescription;
                if (points.U_PointType!=null)
                    udo.Points.U_PointType = points.U_PointType;
                if (points.U_ClassCode!=null)
                    udo.Points.U_ClassCode = points.U_ClassCode;
                if (points.U_MESIPCode!=null)
                    udo.Points.U_MESIPCode = points.U_MESIPCode;
                if (points.U_TechnologicalSetUp!=null)
                    udo.Points.U_TechnologicalSetUp = points.U_TechnologicalSetUp;
                if (points.U_LinkedMICode!=null)
                    udo.Points.U_LinkedMICode = points.U_LinkedMICode;
                if (points.U_LinkedMIClassCode!=null)
                    udo.Points.U_LinkedMIClassCode = points.U_LinkedMIClassCode;
                if (points.U_LinkedMICategory!=null)
                    udo.Points.U_LinkedMICategory = points.U_LinkedMICategory;

                // Row-level helper call for the point just written through the collection's
                // current line.
                UDFsToUdo(udo.Points, points, true);
            });
            // Aspects are filled the same way. Their threshold numbers are unwrapped with .Value,
            // and work-order fields are assigned as-is.
            if (model.Aspects == null) model.Aspects = new List<Aspect>();
            var aspectsMasterBean = (udo.Aspects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing aspect rows survive only when WithDefauls is true. Otherwise all of them
            // are deleted first.
            if (!model.WithDefauls.Value) aspectsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Aspects.DelRowAtPos(i);
            });
            // No line-number lookup: every model aspect becomes a row on the bean, in list order.
            model.Aspects.ForEach(aspects =>
            {
                udo.Aspects.SetCurrentLine(udo.Aspects.Count - 1);
                if ((udo.Aspects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Aspects.Add();
                    udo.Aspects.SetCurrentLine(udo.Aspects.Count - 1);
                }
                if (aspects.U_Aspect!=null)
                    udo.Aspects.U_Aspect = aspects.U_Aspect;
                if (aspects.U_AspectClassCode!=null)
                    udo.Aspects.U_AspectClassCode = aspects.U_AspectClassCode;
                if (aspects.U_MethodCode!=null)
                    udo.Aspects.U_MethodCode = aspects.U_MethodCode;
                if (aspects.U_MethodClassCode!=null)
                    udo.Aspects.U_MethodClassCode = aspects.U_MethodClassCode;
                if (aspects.U_NominalValue!=null)
                    udo.Aspects.U_NominalValue = aspects.U_NominalValue.Value;
                if (aspects.U_Uom!=null)
                    udo.Aspects.U_Uom = aspects.U_Uom;
                if (aspects.U_MinExtreme!=null)
                    udo.Aspects.U_MinExtreme = aspects.U_MinExtreme.Value;
                if (aspects.U_MinCritical!=null)
                    udo.Aspects.U_MinCritical = aspects.U_MinCritical.Value;
                if (aspects.U_MinPreventive!=null)
                    udo.Aspects.U_MinPreventive = aspects.U_MinPreventive.Value;
                if (aspects.U_MinStdWO!=null)
                    udo.Aspects.U_MinStdWO = aspects.U_MinStdWO;
                if (aspects.U_MinPrevWO!=null)
                    udo.Aspects.U_MinPrevWO = aspects.U_MinPrevWO;
                if (aspects.U_MinExtremeWO!=null)
                    udo.Aspects.U_MinExtremeWO = aspects.U_MinExtremeWO;
                if (aspects.U_MaxExtreme!=null)
                    udo.Aspects.U_MaxExtreme = aspects.U_MaxExtreme.Value;
                if (aspects.U_MaxCritical!=null)
                    udo.Aspects.U_MaxCritical = aspects.U_MaxCritical.Value;
                if (aspects.U_MaxPreventive!=null)
                    udo.Aspects.U_MaxPreventive = aspects.U_MaxPreventive.Value;
                if (aspects.U_MaxStdWO!=null)
                    udo.Aspects.U_MaxStdWO = aspects.U_MaxStdWO;
                if (aspects.U_MaxPrevWO!=null)
                    udo.Aspects.U_MaxPrevWO = aspects.U_MaxPrevWO;
                if (aspects.U_MaxExtremeWO!=null)
                    udo.Aspects.U_MaxExtremeWO = aspects.U_MaxExtremeWO;

                UDFsToUdo(udo.Aspects, aspects, true);
            });
            // AspectPoints are appended row by row. A null list adds nothing.
            if (model.AspectPoints == null) model.AspectPoints = new List<AspectPoint>();
            var aspectPointsMasterBean = (udo.AspectPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Clears pre-existing aspect-point rows in descending position order unless defaults
            // are kept.
            if (!model.WithDefauls.Value) aspectPointsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.AspectPoints.DelRowAtPos(i);
            });
            // The blank-last-row check keeps consecutive appends from leaving an empty row behind.
            model.AspectPoints.ForEach(aspectPoints =>
            {
                udo.AspectPoints.SetCurrentLine(udo.AspectPoints.Count - 1);
                if ((udo.AspectPoints as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.AspectPoints.Add();
                    udo.AspectPoints.SetCurrentLine(udo.AspectPoints.Count - 1);
                }
                if (aspectPoints.U_AspectPointId!=null)
                    udo.AspectPoints.U_AspectPointId = aspectPoints.U_AspectPointId;
                if (aspectPoints.U_Description!=null)
                    udo.AspectPoints.U_Description = aspectPoints.U_Description;
                if (aspectPoints.U_Date!=null)
                    udo.AspectPoints.U_Date = aspectPoints.U_Date.Value;
                if (aspectPoints.U_Aspect!=null)
                    udo.AspectPoints.U_Aspect = aspectPoints.U_Aspect;
                if (aspectPoints.U_MethodCode!=null)
                    udo.AspectPoints.U_MethodCode = aspectPoints.U_MethodCode;
                if (aspectPoints.U_MethodClassCode!=null)
                    udo.AspectPoints.U_MethodClassCode = aspectPoints.U_MethodClassCode;
                if (aspectPoints.U_NominalValue!=null)
                    udo.AspectPoints.U_NominalValue = aspectPoints.U_NominalValue.Value;
                if (aspectPoints.U_Uom!=null)
                    udo.AspectPoints.U_Uom = aspectPoints.U_Uom;
                if (aspectPoints.U_MinExtreme!=null)
                    udo.AspectPoints.U_MinExtreme = aspectPoints.U_MinExtreme.Value;
                if (aspectPoints.U_MinCritical!=null)
                    udo.AspectPoints.U_MinCritical = aspectPoints.U_MinCritical.Value;
                if (aspectPoints.U_MinPreventive!=null)
                    udo.AspectPoints.U_MinPreventive = aspectPoints.U_MinPreventive.Value;
                if (aspectPoints.U_MinStdWO!=null)
                    udo.AspectPoints.U_MinStdWO = aspectPoints.U_MinStdWO;
                if (aspectPoints.U_MinPrevWO!=null)
                    udo.AspectPoints.U_MinPrevWO = aspectPoints.U_MinPrevWO;
                if (aspectPoints.U_MinExtremeWO!=null)
                    udo.AspectPoints.U_MinExtremeWO = aspectPoints.U_MinExtremeWO;
                if (aspectPoints.U_MaxExtreme!=null)
                    udo.AspectPoints.U_MaxExtreme = aspectPoints.U_MaxExtreme.Value;
                if (aspectPoints.U_MaxCritical!=null)
                    udo.AspectPoints.U_MaxCritical = aspectPoints.U_MaxCritical.Value;
                if (aspectPoints.U_MaxPreventive!=null)
                    udo.AspectPoints.U_MaxPreventive = aspectPoints.U_MaxPreventive.Value;
                if (aspectPoints.U_MaxStdWO!=null)
                    udo.AspectPoints.U_MaxStdWO = aspectPoints.U_MaxStdWO;
                if (aspectPoints.U_MaxPrevWO!=null)
                    udo.AspectPoints.U_MaxPrevWO = aspectPoints.U_MaxPrevWO;
                if (aspectPoints.U_MaxExtremeWO!=null)
                    udo.AspectPoints.U_MaxExtremeWO = aspectPoints.U_MaxExtremeWO;
                if (aspectPoints.U_PointId!=null)
                    udo.AspectPoints.U_PointId = aspectPoints.U_PointId;
                if (aspectPoints.U_MESRWID!=null)
                    udo.AspectPoints.U_MESRWID = aspectPoints.U_MESRWID;

                UDFsToUdo(udo.AspectPoints, aspectPoints, true);
            });
            // Conditions are the last collection filled. With an empty or null list, no condition
            // rows are added.
            if (model.Conditions == null) model.Conditions = new List<Condition>();
            var conditionsMasterBean = (udo.Conditions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Without defaults, condition rows already on the bean are all deleted before the
            // model rows are added.
            if (!model.WithDefauls.Value) conditionsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.Conditions.DelRowAtPos(i);
            });
            // Each condition reuses the blank last row or adds one, then receives its four code
            // fields.
            model.Conditions.ForEach(conditions =>
            {
                udo.Conditions.SetCurrentLine(udo.Conditions.Count - 1);
                if ((udo.Conditions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Conditions.Add();
                    udo.Conditions.SetCurrentLine(udo.Conditions.Count - 1);
                }
                if (conditions.U_PointType!=null)
                    udo.Conditions.U_PointType = conditions.U_PointType;
                if (conditions.U_Aspect!=null)
                    udo.Conditions.U_Aspect = conditions.U_Aspect;
                if (conditions.U_Condition!=null)
                    udo.Conditions.U_Condition = conditions.U_Condition;
                if (conditions.U_ConditionClass!=null)
                    udo.Conditions.U_ConditionClass = conditions.U_ConditionClass;

                UDFsToUdo(udo.Conditions, conditions, true);
            });

            // Returns the same bean instance that was passed in, now filled with the model's
            // header and rows.
            return udo;
        }
    }
}
