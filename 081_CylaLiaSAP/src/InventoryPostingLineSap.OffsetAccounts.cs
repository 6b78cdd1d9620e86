/*
 * Exposes the base-document link, remarks, inventory offset accounts and project code of a wrapped
 * inventory posting line as read-write properties. Each getter and setter passes the value
 * straight to the same-named member of inventorypostingline, with no checking, caching or
 * conversion.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : BaseCOMBridge, BaseLayer.DI.InventoryPostingLine
    {
        /// <summary>
        /// The numeric code is passed through unchanged in both directions.
        /// </summary>
        public  int BaseType 
        {
            get
            {
                return inventorypostingline.BaseType;
            }
            set
            {
                inventorypostingline.BaseType = value;
            }
        }
public  string BaseReference 
{
    get
    {
        return inventorypostingline.BaseReference;
    }
    set
    {
        inventorypostingline.BaseReference = value;
    }
}
public  string Remarks 
{
    get
    {
        return inventorypostingline.Remarks;
    }
    set
    {
        inventorypostingline.Remarks = value;
    }
}
/// <summary>
/// The increase and decrease offset accounts are separate members, so setting one leaves the other
/// as it was.
/// </summary>
public  string InventoryOffsetIncreaseAccount 
{
    get
    {
        return inventorypostingline.InventoryOffsetIncreaseAccount;
    }
    set
    {
        inventorypostingline.InventoryOffsetIncreaseAccount = value;
    }
}
public  string InventoryOffsetDecreaseAccount 
{
    get
    {
        return inventorypostingline.InventoryOffsetDecreaseAccount;
    }
    set
    {
        inventorypostingline.InventoryOffsetDecreaseAccount = value;
    }
}
/// <summary>
/// Reads always reflect the wrapped line's current value because nothing is stored here.
/// </summary>
public  string ProjectCode 
{
    get
    {
        return inventorypostingline.ProjectCode;
    }
    set
    {
        inventorypostingline.ProjectCode = value;
    }
}
    }
}
