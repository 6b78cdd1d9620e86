/*
 * Provides a fixed catalogue of checkpoint kinds, each a static readonly KeyValuePair whose Key is
 * a CheckPointTypeEnum member and whose Value is a readable label for it. Callers use the Key to
 * identify a checkpoint and the Value to show it; the fields are static readonly and KeyValuePair
 * is an immutable struct, so neither part can change at run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Tools.CheckPointValidation.Configuration
{
    /// <summary>
    /// Has no instance state, so every member is reached through the class name, for example
    /// CheckPointType.BinSelection.Key.
    /// </summary>
    public class CheckPointType
    {
        /// <summary>
        /// Each field pairs one enum member with its label by hand, so adding a checkpoint needs
        /// both a new enum member and a matching field here; nothing checks that every enum member
        /// has a field.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> AddNewItemOnTheList          = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.AddNewItemOnTheList, "Add new item");
        /// <summary>
        /// The three picking fields split one step by how the item is managed: by batches, by
        /// serials, or by neither.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> PickingQuantityForItemBatch  = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.PickingQuantityForItemBatch, "Picking quantity for item managed by batches");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> PickingQuantityForItemSerial = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.PickingQuantityForItemSerial, "Picking quantity for item managed by serials");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> PickingQuantityForItemNone   = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.PickingQuantityForItemNone, "Picking quantity for item managed by none");
        /// <summary>
        /// Fields named Before mark checks that run ahead of an action, such as saving a document
        /// or an SU, or adding an SU or its content.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BeforeSaveDocument           = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BeforeSaveDocument, "Before saving document");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BeforeSUSave                 = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BeforeSUSave, "Before saving SU");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BeforeAddExistingSU          = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BeforeAddExistingSU, "Before adding existing SU");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BeforeAddContentFromSU       = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BeforeAddContentFromSU, "Before adding content from SU");
        /// <summary>
        /// The labels from this field through SUSelected describe a selection event, such as a
        /// warehouse, bin, batch or item being chosen.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> WarehouseSelection            = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.WarehouseSelection, "On Warehouse selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BinSelection                  = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BinSelection, "On bin selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BatchSelection                = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BatchSelection, "On batch selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> SUItemSelect                  = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.SUItemSelect, "On SU item selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> SUItemQtySelected             = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.SUItemQtySelected, "On SU Item Quantity selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> ItemSelect                    = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.ItemSelect, "On Item selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> SUSelected                    = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.SUSelected, "On SU selected");
        /// <summary>
        /// The Value strings are shown exactly as written, so editing one changes what callers
        /// display, while comparisons should use the Key.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> SUWizardSUCount               = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.SUWizardSUCount, "SU Wizard coun selected");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> BeforeBaseDocumentSelection   = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.BeforeBaseDocumentSelection, "On base document selected");
        /// <summary>
        /// The two packaging fields cover merging packaging and scanning boxes.
        /// </summary>
        public static readonly KeyValuePair<CheckPointTypeEnum, String> PackagingMerge                = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.PackagingMerge, "Packaging merge");
        public static readonly KeyValuePair<CheckPointTypeEnum, String> PackagingScanBoxes            = new KeyValuePair<CheckPointTypeEnum, String>(CheckPointTypeEnum.PackagingScanBoxes, "Packaging scan boxes");
    }
}
