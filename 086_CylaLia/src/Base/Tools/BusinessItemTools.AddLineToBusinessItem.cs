/*
 * Builds one new line record as a list of named properties from the item, warehouse, quantity and
 * base-document values, then places it among the lines held in c and returns it. The new line is
 * numbered one past the highest WMSLineNum already in c, or 0 when c has no lines. Its position
 * depends on existing lines with UoM "STU" and ItemType "SU". An SU line goes right after the last
 * of them, any other line goes right before the first, and with none the line is appended.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System.Linq;

using System;

using CylaLia.Base.Extensions;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        public static SubBusinessItemContainer AddLineToBusinessItem(SubBusinessItem c, string itemCode, string itemName, string whsCode, string firstLocation, string cardCode, string displayQty, string uom, string itemType, int baseDocEntry, int baseDocLineNum, double quantity, double openQuantity, double sapQuantity, string sapDisplayQty, string completed = "1", string manageType = "", int pickListAbsEntry = -1, int pickListLineNum = -1, int uomEntry = -1, string highlighted = "", bool isExistingSU = false, double numPerMsr = 1)
        {
            var newProperties = new BusinessProperties
                    {
                        new BusinessProperty() { Name = "Completed", Value = completed },
                        new BusinessProperty() { Name = "ItemCode", Value = itemCode },
                        new BusinessProperty() { Name = "ItemName", Value = itemName },
                        new BusinessProperty() { Name = "SUCode", Value = itemCode },
                        new BusinessProperty() { Name = "Quantity", Value = quantity },
                        new BusinessProperty() { Name = "OpenQuantity", Value =  openQuantity },
                        new BusinessProperty() { Name = "WhsCode", Value = whsCode },
                        new BusinessProperty() { Name = "DisplayQty", Value = displayQty },
                        new BusinessProperty() { Name = "UoM", Value = uom },
                        new BusinessProperty() { Name = "FirstLocation", Value = firstLocation },
                        new BusinessProperty() { Name = "ItemType", Value = itemType },
                        new BusinessProperty() { Name = "CardCode", Value = cardCode },
                        new BusinessProperty() { Name = "BaseDocEntry", Value = baseDocEntry },
                        new BusinessProperty() { Name = "BaseDocLineNum", Value = baseDocLineNum },
                        new BusinessProperty() { Name = "ManageType", Value = manageType }
                    };
            // A non-empty highlighted value is stored as an optional BOString property. Otherwise
            // the same property holds the boolean false, so readers of "Highlighted" can meet
            // either value type.
            if (!string.IsNullOrEmpty(highlighted))
            {
                newProperties.Add(new BusinessProperty() { Name = "Highlighted", Value = highlighted, DataType = PropertyDataType.BOString, Required = false });
            }
            else
            {
                newProperties.Add(new BusinessProperty() { Name = "Highlighted", Value = false });
            }

            newProperties.Add(new BusinessProperty() { Name = "SAPQty", Value = sapQuantity });
            newProperties.Add(new BusinessProperty() { Name = "SAPDisplayQty", Value = sapDisplayQty });
            newProperties.Add(new BusinessProperty() { Name = "PickAbsEntry", Value = pickListAbsEntry });
            newProperties.Add(new BusinessProperty() { Name = "PickLineNum", Value = pickListLineNum });
            // Ordered starts equal to openQuantity. The base-unit fields copy quantity and
            // openQuantity unchanged, and numPerMsr is only stored, not multiplied in.
            newProperties.Add(new BusinessProperty() { Name = "Ordered", Value = openQuantity });
            newProperties.Add(new BusinessProperty() { Name = "ExtraFieldOne", Value = "" });
            newProperties.Add(new BusinessProperty() { Name = "ExtraFieldTwo", Value = "" });
            newProperties.Add(new BusinessProperty() { Name = "QuantityBaseUnits", Value = quantity });
            newProperties.Add(new BusinessProperty() { Name = "OpenQuantityBaseUnits", Value = openQuantity });
            newProperties.Add(new BusinessProperty() { Name = "NumPerMsr", Value = numPerMsr });

            // The comparison is exact and case-sensitive, so "stu" adds none of the three empty SU
            // quantity fields.
            if ("STU".Equals(uom))
            {
                newProperties.Add(new BusinessProperty() { Name = "QtyWithoutSU", Value = "" });
                newProperties.Add(new BusinessProperty() { Name = "QtyWithSU", Value = "" });
                newProperties.Add(new BusinessProperty() { Name = "QtyShowSU", Value = "" });
            }
            var wmsLineNum = 0;
            if (c.Properties.Count > 0)
                wmsLineNum = c.Properties.Max(pr => pr.Properties.GetValue<int>("WMSLineNum")) + 1;
            if (isExistingSU)
            {
                newProperties.Add(new BusinessProperty() { Name = "ExistingSU", Value = true });
            }
            newProperties.Add(new BusinessProperty() { Name = "WMSLineNum", Value = wmsLineNum, DataType = PropertyDataType.BOInt });
            newProperties.Add(new BusinessProperty() { Name = "PKL2BinAbs", Value = -1 });
            var newContainer = new SubBusinessItemContainer() { Properties = newProperties };

            // Checks that a UoM property exists before reading it by name, and keeps only existing
            // lines with UoM "STU" and ItemType "SU".
            var ReceiptLines = c.Properties.Where(k => k.Properties.Exists(z => z.Name.EqualsICIC("UoM") && k.Properties["UoM"] == "STU" && k.Properties["ItemType"] == "SU"));

            bool isSULine = itemType.EqualsICIC("SU");

            // For lines A (other), B (SU), C (SU), D (other), a new SU line goes after C at index
            // 3, and any other line goes before B at index 1.
            SubBusinessItemContainer c1 = isSULine ? ReceiptLines.LastOrDefault() : ReceiptLines.FirstOrDefault();
            if (c1 == null)
            {
                c.Properties.Add(newContainer);
            }
            else
            {
                c.Properties.Insert(
                    c.Properties.IndexOf(c1) + (isSULine ? 1 : 0),
                    newContainer
                    );
            }
            // The container returned is the one already inserted into c, so later changes to it
            // show up in c.
            return newContainer;
        }
    }
}
