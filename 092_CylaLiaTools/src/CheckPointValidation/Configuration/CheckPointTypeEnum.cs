/*
 * Check-point kinds for validation configuration, grouped only by blank lines. Values run on from
 * 0 across the groups: AddNewItemOnTheList is 0, BeforeSaveDocument 4, WarehouseSelection 8 and
 * OnSUPicked 22.
 */
namespace CylaLia.Tools.CheckPointValidation.Configuration

{
    public enum CheckPointTypeEnum
    {
        AddNewItemOnTheList,
        PickingQuantityForItemBatch,
        PickingQuantityForItemSerial,
        PickingQuantityForItemNone,

        BeforeSaveDocument,
        BeforeSUSave,
        BeforeAddExistingSU,
        BeforeAddContentFromSU,

        WarehouseSelection,
        BinSelection,
        BatchSelection,
        SUItemSelect,
        SUItemQtySelected,
        ItemSelect,
        SUSelected,
        SUWizardSUCount,
        BeforeBaseDocumentSelection,

        PackagingMerge,
        PackagingScanBoxes,
        AddNewScannerItemStart,
        OnBinPicked,
        OnProductPicked,
        OnSUPicked,
    }
}
