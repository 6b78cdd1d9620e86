/*
 * Converts inventory-counting user-defined field entries between three shapes: the UDO interfaces,
 * the header and line model classes, and generic BusinessProperty name/value lists. Header entries
 * are keyed by the counting's WMS code alone. Line entries also carry item, warehouse and bin,
 * which place them on a specific line. The Fill methods write a model into an existing UDO rather
 * than creating one.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.InventoryCounting.UDF
{
    public class InventoryCountingUDFMapper
    {
        /// <summary>
        /// Copies the counting code, field name and value into a new model. The UDO itself is not
        /// changed.
        /// </summary>
        public static InventoryCountingHeaderUDF HeaderUDFUdoToModel(IInventoryCountingHeaderUDFUDO udo)
        {
            return new InventoryCountingHeaderUDF()
            {
                ICWMSCode = udo.ICWMSCode,
                UDFName = udo.UDFName,
                UDFValue = udo.UDFValue
            };
        }

        /// <summary>
        /// In addition to the header fields, the item, warehouse and bin that identify the line are
        /// copied.
        /// </summary>
        public static InventoryCountingLineUDF LineUDFUdoToModel(IInventoryCountingLineUDFUDO udo)
        {
            return new InventoryCountingLineUDF()
            {
                ICWMSCode = udo.ICWMSCode,
                UDFName = udo.UDFName,
                UDFValue = udo.UDFValue,
                ItemCode = udo.ItemCode,
                WhsCode = udo.WhsCode,
                BinAbs = udo.BinAbs
            };
        }

        /// <summary>
        /// Mutates the UDO passed in and returns that same instance, so the caller can fill and
        /// save in one expression.
        /// </summary>
        public static IInventoryCountingHeaderUDFUDO HeaderUDFUDOFill(IInventoryCountingHeaderUDFUDO udo, InventoryCountingHeaderUDF model)
        {
            udo.ICWMSCode = model.ICWMSCode;
            udo.UDFName = model.UDFName;
            udo.UDFValue = model.UDFValue;
            return udo;
        }

        /// <summary>
        /// Works like HeaderUDFUDOFill but also writes the line keys. All six fields are
        /// overwritten, including with null values from the model.
        /// </summary>
        public static IInventoryCountingLineUDFUDO LineUDFUdoFill(IInventoryCountingLineUDFUDO udo, InventoryCountingLineUDF model)
        {
            udo.ICWMSCode = model.ICWMSCode;
            udo.UDFName = model.UDFName;
            udo.UDFValue = model.UDFValue;
            udo.ItemCode = model.ItemCode;
            udo.WhsCode = model.WhsCode;
            udo.BinAbs = model.BinAbs;
            return udo;
        }

        /// <summary>
        /// Builds one header model per property, all sharing the given counting code. Values are
        /// stored as strings through ToString, so a numeric 5 becomes "5". An empty input gives an
        /// empty list.
        /// </summary>
        public static IEnumerable<InventoryCountingHeaderUDF> UdfBusinessPropertiesToHeaderModel(string wmsICCode, IEnumerable<BusinessProperty> udfs)
        {
            List<InventoryCountingHeaderUDF> udfList = new List<InventoryCountingHeaderUDF>();
            foreach (BusinessProperty bp in udfs)
            {
                InventoryCountingHeaderUDF currModel = new InventoryCountingHeaderUDF();
                currModel.ICWMSCode = wmsICCode;
                currModel.UDFName = bp.Name;
                currModel.UDFValue = bp.Value.ToString();
                udfList.Add(currModel);
            }
            return udfList;
        }

        /// <summary>
        /// Every property gets the same item, warehouse and bin, so all of them land on one line.
        /// For example, two properties for item A1 in warehouse 01 give two models that differ only
        /// in name and value.
        /// </summary>
        public static IEnumerable<InventoryCountingLineUDF> UdfBusinessPropertiesToLineModel(string wmsICCode, string itemCode, string whsCode, string binAbs, IEnumerable<BusinessProperty> udfs)
        {
            List<InventoryCountingLineUDF> udfList = new List<InventoryCountingLineUDF>();
            foreach (BusinessProperty bp in udfs)
            {
                InventoryCountingLineUDF currModel = new InventoryCountingLineUDF();
                currModel.ICWMSCode = wmsICCode;
                currModel.ItemCode = itemCode;
                currModel.WhsCode = whsCode;
                currModel.BinAbs = binAbs;
                currModel.UDFName = bp.Name;
                currModel.UDFValue = bp.Value.ToString();
                udfList.Add(currModel);
            }
            return udfList;
        }
    }
}
