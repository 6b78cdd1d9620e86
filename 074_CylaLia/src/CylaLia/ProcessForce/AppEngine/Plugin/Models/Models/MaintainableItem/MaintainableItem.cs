using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    /// <summary>
    /// UDO Maintainable Item
    /// </summary>
    public class MaintainableItem : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Id 
        /// </summary>
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Creation Description
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// DocEntry
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        /// <summary>
        /// Creation Description
        /// </summary>
        public string U_Description { get; set; }

        /// <summary>
        /// Field Equipment or Functional Location
        /// </summary>
        public Nullable<MaintainableItemType> U_MIType { get; set; }

        /// <summary>
        /// Maintainable Item Class
        /// </summary>
        public string U_MIClass { get; set; }

        /// <summary>
        /// Maintainable Item Category
        /// </summary>
        public string U_MICategory { get; set; }

        /// <summary>
        /// Maintainable Item Status
        /// </summary>
        public Nullable<MaintainableItemStatus> U_MIStatus { get; set; }
        
        /// <summary>
        /// Commission Date
        /// </summary>
        public Nullable<DateTime> U_CommissionDate { get; set; }

        /// <summary>
        /// Withdrawal Date
        /// </summary>
        public Nullable<DateTime> U_WithdrawalDate { get; set; }
        
        /// <summary>
        /// Parent MI Code
        /// </summary>
        public string U_ParentMICode { get; set; }

         /// <summary>
        /// Parent MI Name
        /// </summary>
        [ReadOnly(true)]
        public string U_ParentMIName { get; set; }

         /// <summary>
        /// Parent MI Type
        /// </summary>
        [ReadOnly(true)]
        public MaintainableItemType U_ParentMIType { get; set; }
        
        /// <summary>
        /// Dependent
        /// </summary>
        public Nullable<YesNoType> U_Dependent { get; set; }

        /// <summary>
        /// Assigned Objects
        /// </summary>
        public Nullable<YesNoType> U_AssignedObjects { get; set; }

        /// <summary>
        /// Resource
        /// </summary>
        public string U_ResourceCode { get; set; }

         /// <summary>
        /// Resource Description
        /// </summary>
        [ReadOnly(true)]
        public string U_ResourceName { get; set; }

        /// <summary>
        ///Item
        /// </summary>
        public string U_ItemCode { get; set; }

        /// <summary>
        /// Revision Code
        /// </summary>
        public string U_RevisionCode { get; set; }

         /// <summary>
        /// Item Name
        /// </summary>
        [ReadOnly(true)]
        public string U_ItemName { get; set; }

        /// <summary>
        /// Item Type
        /// </summary>
        public Nullable<ItemType> U_ItemType { get; set; }

        /// <summary>
        /// Equipment Card
        /// </summary>
        public string U_EquipmentCard { get; set; }

        /// <summary>
        /// Fixed Asset
        /// </summary>
        public string U_FixedAssetNo { get; set; }

        /// <summary>
        /// Fixed Asset Name
        /// </summary>
        [ReadOnly(true)]
        public string U_FixedAssetName { get; set; }

        /// <summary>
        /// Branch
        /// </summary>
        public string U_Branch { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        public string U_Department { get; set; }

        /// <summary>
        /// Assgined By
        /// </summary>
        public string U_AssignedBy { get; set; }

        /// <summary>
        /// Assgined To
        /// </summary>
        public string U_AssignedTo { get; set; }
          
        /// <summary>
        /// Details Fixed Asset
        /// </summary>
        public string U_DetailsFixAsset { get; set; }

        /// <summary>
        /// Inactive
        /// </summary>
        public Nullable<YesNoType> U_Inactive { get; set; }

        /// <summary>
        /// Inactive Start Date 
        /// </summary>
        public Nullable<DateTime> U_InactiveStartDate { get; set; }

        /// <summary>
        /// Inactive Start Time
        /// </summary>
        public Nullable<DateTime> U_InactiveStartTime { get; set; }

        /// <summary>
        /// Inactive End Date 
        /// </summary>
        public Nullable<DateTime> U_InactiveEndDate { get; set; }

        /// <summary>
        /// Inactive End Time
        /// </summary>
        public Nullable<DateTime> U_InactiveEndTime { get; set; }

        /// <summary>
        /// Occurrence
        /// </summary>
        public Nullable<Occurrence> U_Occurrence { get; set; }
        
        /// <summary>
        /// Meter Unit
        /// </summary>
        public string U_MeterUnit { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        public Nullable<double> U_MaxValue { get; set; }

        /// <summary>
        /// Input Value
        /// </summary>
        [ReadOnly(true)]
        public double U_InputValue { get; set; }

        /// <summary>
        /// Number of Turns Over
        /// </summary>
        [ReadOnly(true)]
        public int U_NumberTurnsOver { get; set; }

         /// <summary>
        /// Reading Value
        /// </summary>
        [ReadOnly(true)]
        public double U_ReadingValue { get; set; }

         /// <summary>
        /// Total Usage
        /// </summary>
        [ReadOnly(true)]
        public double U_TotalUsage { get; set; }

         /// <summary>
        /// Current Usage
        /// </summary>
        [ReadOnly(true)]
        public double U_CurrentUsage { get; set; }

         /// <summary>
        /// Reading Doc No
        /// </summary>
        [ReadOnly(true)]
        public string U_ReadingDocNo { get; set; }
        
        /// <summary>
        /// Last Reading Date 
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_LastReadingDate { get; set; }

        /// <summary>
        /// Parameters Freezed
        /// </summary>
        public Nullable<YesNoType> U_ParametersFreezed { get; set; }  

        /// <summary>
        /// Financial Project
        /// </summary>
        public string U_FinancialProject { get; set; }

        /// <summary>
        /// Dimension1
        /// </summary>
        public string U_Dimension1 { get; set; }

        /// <summary>
        /// Dimension2
        /// </summary>
        public string U_Dimension2 { get; set; }

        /// <summary>
        /// Dimension3
        /// </summary>
        public string U_Dimension3 { get; set; }

        /// <summary>
        /// Dimension4
        /// </summary>
        public string U_Dimension4 { get; set; }

        /// <summary>
        /// Dimension5
        /// </summary>
        public string U_Dimension5 { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        public string U_Remarks { get; set; }

        /// <summary>
        /// Effective Meter lines
        /// </summary>
        [ContainedAttribute]
        public List<EffectiveMeter> EffectiveMeters { get; set; }

        /// <summary>
        /// Point lines
        /// </summary>
        [ContainedAttribute]
        public List<Point> Points { get; set; }

        /// <summary>
        /// Aspect lines
        /// </summary>
        [ContainedAttribute]
        public List<Aspect> Aspects { get; set; }

        /// <summary>
        /// Aspect Point lines
        /// </summary>
        [ContainedAttribute]
        public List<AspectPoint> AspectPoints { get; set; }

        /// <summary>
        /// Condition lines
        /// </summary>
        [ContainedAttribute]
        public List<Condition> Conditions { get; set; }


        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy: the five line lists are copied as references, so the clone and this
            // item share the same EffectiveMeters, Points, Aspects, AspectPoints and Conditions
            // lists. Adding or removing a line through either object changes both.
            return (MaintainableItem)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public MaintainableItem Clone()
        {
            // To edit lines on a copy without touching the original, build new lists and clone
            // each line; this method copies neither the lists nor their elements. Code, the key,
            // is also copied unchanged, so the clone names the same item until Code is changed.
            return (MaintainableItem)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
