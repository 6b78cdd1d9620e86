/*
 * Adds item lines to the first child of a transaction business item, where each line is a
 * SubBusinessItemContainer holding named BusinessProperty values. AddItemToOutTeransaction takes
 * card and warehouse codes from its arguments or from the item's own values. It skips the add when
 * a matching line already exists; otherwise it reads the item's master data through the
 * connection's company object and fills a new line with zero quantities and a first storage
 * location. AddLineToBusinessItem builds a line entirely from caller-supplied values and appends
 * it without any duplicate check. Both number a new line one past the highest WMSLineNum already
 * present.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools.Extensions;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// Returns the same value object it was given, changed in place, so callers may ignore the
        /// result or chain on it. A null or empty itemCode returns it untouched before any change
        /// is made, including the header reset below.
        /// </summary>
        public static CylaLia.WebAPI.Model.BusinessItem.BusinessItem AddItemToOutTeransaction(CylaLia.Connection.WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, string itemCode, string whsCode, string cardCode, string uom = "")
        {
            if (string.IsNullOrEmpty(itemCode))
                return value;
            // Clears the header ItemCode on every call that passes the guard, whether or not a
            // line ends up being added.
            value.Header["ItemCode"] = (object)"";
            // The transaction is read before any line changes and is used only by the
            // first-location lookup further down.
            CylaLia.Tools.Documents.TransactionWMS transactionWms = BusinessItemTools.GetTransactionWMS(value);
            string cCode = cardCode;
            // Explicit arguments win, and a null or empty cardCode or whsCode falls back to the
            // item's own CardCode or WhsCode value. For example, whsCode "" with a WhsCode value
            // of "01" gives the line "01".
            if (string.IsNullOrEmpty(cCode))
                cCode = (string)value["CardCode"];
            string wCode = whsCode;
            if (string.IsNullOrEmpty(wCode))
                wCode = (string)value["WhsCode"];
            // Guarantees that Childs[0] exists, because every line is kept in this first child and
            // any further children are ignored.
            if (value.Childs.Count == 0)
                value.Childs.Add(new SubBusinessItem());
            SubBusinessItem subBusinessItem = value.Childs[0];
            // A line counts as a duplicate when its ItemCode matches ignoring case and its
            // CardCode and WhsCode equal the resolved codes. UoM is compared, ignoring case, only
            // when a uom was passed. Any match skips the add, so two calls with the same arguments
            // leave one line.
            if (subBusinessItem.Properties.Count<SubBusinessItemContainer>((Func<SubBusinessItemContainer, bool>)(pp => pp.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && pp.Properties["CardCode"] == cCode && pp.Properties["WhsCode"] == wCode && (string.IsNullOrEmpty(uom) || CylaLia.Base.Extensions.BusinessItemExtensions.GetValue<string>(pp, "UoM", "").EqualsICIC(uom)))) == 0)
            {
                // Loads the item master record by key. When itemCode is not found, nothing is
                // added and the value comes back unchanged apart from the header reset.
                Items businessObject = conn.Company.GetBusinessObject(BoObjectTypes.oItems) as Items;
                if (businessObject.GetByKey(itemCode))
                {
                    if (whsCode == null)
                        whsCode = string.Empty;
                    // The new line starts marked completed, with every quantity at zero,
                    // DisplayQty "0/0" and HiddenRow "false". Its base document and pick
                    // references are -1, so it points at no source document.
                    BusinessProperties businessProperties = new BusinessProperties();
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "Completed",
                        Value = (object)"1"
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "ItemCode",
                        Value = (object)itemCode
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "ItemName",
                        Value = (object)businessObject.ItemName
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "Quantity",
                        Value = (object)0
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "QuantityBaseUnits",
                        Value = (object)0
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "OpenQuantity",
                        Value = (object)0
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "Ordered",
                        Value = (object)0
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "WhsCode",
                        Value = (object)wCode
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "DisplayQty",
                        Value = (object)string.Format("{0}/{1}", (object)0, (object)0)
                    });
                    // The unit stored here is the item's inventory unit from master data, not the
                    // uom argument, which only narrows the duplicate check above.
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "UoM",
                        Value = (object)conn.GetUomCodeByUomEntry(businessObject.InventoryUoMEntry)
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "HiddenRow",
                        Value = (object)"false"
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "BaseDocEntry",
                        Value = (object)-1
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "BaseDocLineNum",
                        Value = (object)-1
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "PickAbsEntry",
                        Value = (object)-1
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "PickLineNum",
                        Value = (object)-1
                    });
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "CardCode",
                        Value = (object)cCode
                    });
                    // With existing WMSLineNum values 0, 1 and 4, the new line gets 5, and an
                    // empty list starts at 0. Gaps are kept, not refilled.
                    int wmsLineNum = 0;
                    if (subBusinessItem.Properties.Count > 0)
                    {
                        wmsLineNum = subBusinessItem.Properties.Max<SubBusinessItemContainer>((Func<SubBusinessItemContainer, int>)(p => p.GetValue<int>("WMSLineNum")));
                        wmsLineNum++;
                    }
                    businessProperties.Add(new BusinessProperty()
                    {
                        Name = "WMSLineNum",
                        Value = (object)wmsLineNum
                    });
                    SubBusinessItemContainer businessItemContainer = new SubBusinessItemContainer()
                    {
                        Properties = businessProperties
                    };
                    // The first storage location is looked up with the resolved wCode, which falls
                    // back to the header warehouse when none was passed. This runs before the
                    // container is added, so the lookup sees the list without the new line.
                    BusinessItemTools.AddFirstLocationProperty(transactionWms, businessItemContainer, conn, itemCode, wCode, WarehouseExtensions.BinEnabled(conn, wCode), "", null, null);
                    subBusinessItem.Properties.Add(businessItemContainer);
                }
                ((IDisposable)businessObject)?.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Builds a line from values the caller already has and appends it to subBusinessItem, with
        /// no master-data lookup and no duplicate check, so repeated calls add repeated lines.
        /// completed defaults to "1" and manageType to empty.
        /// </summary>
        [Obsolete]
        public static void AddLineToBusinessItem(
          SubBusinessItem subBusinessItem,
          string itemCode,
          string itemName,
          string whsCode,
          string firstLocation,
          string cardCode,
          string displayQty,
          string uom,
          string itemType,
          int docEntry,
          int docLineNum,
          int baseDocEntry,
          int baseDocLineNum,
          double quantity,
          double openQuantity,
          string completed = "1",
          string manageType = "",
          bool isExistingSU = false)
        {
            BusinessProperties businessProperties = new BusinessProperties();
            businessProperties.Add(new BusinessProperty()
            {
                Name = "Completed",
                Value = (object)completed
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "DocEntry",
                Value = (object)docEntry
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "LineNum",
                Value = (object)docLineNum
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ItemCode",
                Value = (object)itemCode
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ItemName",
                Value = (object)itemName
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "Quantity",
                Value = (object)quantity
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "OpenQuantity",
                Value = (object)openQuantity
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "WhsCode",
                Value = (object)whsCode
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "DisplayQty",
                Value = (object)displayQty
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "UoM",
                Value = (object)uom
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "FirstLocation",
                Value = (object)firstLocation
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ItemType",
                Value = (object)itemType
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "CardCode",
                Value = (object)cardCode
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "BaseDocEntry",
                Value = (object)baseDocEntry
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "BaseDocLineNum",
                Value = (object)baseDocLineNum
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ManageType",
                Value = (object)manageType
            });
            // Highlighted starts false and both extra fields start empty, because no parameters
            // feed them.
            businessProperties.Add(new BusinessProperty()
            {
                Name = "Highlighted",
                Value = (object)false
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ExtraFieldOne",
                Value = (object)""
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "ExtraFieldTwo",
                Value = (object)""
            });
            // Base-unit quantities copy the entered quantities and NumPerMsr is fixed at 1, so one
            // entered unit is written as one base unit. A quantity of 3 therefore gives
            // QuantityBaseUnits 3.
            businessProperties.Add(new BusinessProperty()
            {
                Name = "QuantityBaseUnits",
                Value = (object)quantity
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "OpenQuantityBaseUnits",
                Value = (object)openQuantity
            });
            businessProperties.Add(new BusinessProperty()
            {
                Name = "NumPerMsr",
                Value = (object)1
            });
            // ExistingSU exists only when isExistingSU is true. Otherwise readers of the line find
            // no such property at all, rather than a false value.
            if (isExistingSU)
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "ExistingSU",
                    Value = (object)true
                });
            // Only a uom of exactly "STU" adds these fields, since string.Equals compares
            // ordinally and so is case-sensitive. SUCode is set to the item code and the four
            // quantity texts start empty.
            if (string.Equals("STU", uom))
            {
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "SUCode",
                    Value = (object)itemCode
                });
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "QtyWithoutSU",
                    Value = (object)""
                });
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "QtyWithSU",
                    Value = (object)""
                });
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "SAPDisplayQty",
                    Value = (object)""
                });
                businessProperties.Add(new BusinessProperty()
                {
                    Name = "QtyShowSU",
                    Value = (object)""
                });
            }
            // Uses the same numbering as AddItemToOutTeransaction: one past the highest
            // WMSLineNum, or 0 for an empty list. Here the property also carries an explicit BOInt
            // data type, which the other method does not set.
            int wmsLineNum = 0;
            if (subBusinessItem.Properties.Count > 0)
                wmsLineNum = subBusinessItem.Properties.Max<SubBusinessItemContainer>((Func<SubBusinessItemContainer, int>)(pr => pr.Properties.GetValue<int>("WMSLineNum"))) + 1;
            businessProperties.Add(new BusinessProperty()
            {
                Name = "WMSLineNum",
                Value = (object)wmsLineNum,
                DataType = PropertyDataType.BOInt
            });
            // The line goes to the end of the list, so list order follows call order whatever the
            // WMSLineNum values are.
            subBusinessItem.Properties.Add(new SubBusinessItemContainer()
            {
                Properties = businessProperties
            });
        }
    }
}
