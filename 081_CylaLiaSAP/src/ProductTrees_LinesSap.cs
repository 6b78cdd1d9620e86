/*
 * Adapts one SAP Business One DI API product-tree line cursor to the
 * BaseLayer.DI.ProductTrees_Lines interface by forwarding each property to the held COM object.
 * Enum properties are translated in both directions with Wrapper.ConvertEnum. The UserFields
 * collection is wrapped on first access and recorded in the inherited disposables list. Add,
 * SetCurrentLine and Delete call the COM method first and then hand the raw object and the method
 * name to the inherited Execute. DisposeImp releases the COM object, after which the forwarding
 * members cannot be used.
 */
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ProductTrees_Lines))]
    class ProductTrees_LinesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ProductTrees_Lines
    {
        /// <summary>
        /// Wrapped COM object; set by the constructor, replaced by SetOriginalSapObject and nulled
        /// by DisposeImp.
        /// </summary>
        SAPbobsCOM.ProductTrees_Lines producttrees_lines;
        #region cConstructor
        public SAPbobsCOM.ProductTrees_Lines OriginalSapObject { get => producttrees_lines; private set => producttrees_lines = value; }
        public ProductTrees_LinesSap(SAPbobsCOM.ProductTrees_Lines __producttrees_lines)
        { producttrees_lines = __producttrees_lines; }
        #endregion

        string token;
        /// <summary>
        /// Kept only in this wrapper; unlike the other properties it is not forwarded to the SAP
        /// object.
        /// </summary>
        public string Token { get => token; set => token = value; }
        public string ItemCode { get => producttrees_lines.ItemCode; set => producttrees_lines.ItemCode = value; }
        public double Quantity { get => producttrees_lines.Quantity; set => producttrees_lines.Quantity = value; }
        public string Warehouse { get => producttrees_lines.Warehouse; set => producttrees_lines.Warehouse = value; }
        public double Price { get => producttrees_lines.Price; set => producttrees_lines.Price = value; }
        public string Currency { get => producttrees_lines.Currency; set => producttrees_lines.Currency = value; }
        /// <summary>
        /// Read-only; the line count is queried from the COM object on each read.
        /// </summary>
        public int Count => producttrees_lines.Count;
        BaseLayer.DI.UserFields userfields;
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Cached after the first read, so later reads return the same wrapper instead of
                // wrapping the COM collection again.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(producttrees_lines.UserFields, this);
                    // The lambda reads producttrees_lines when it is invoked, not now, so it sees
                    // whichever SAP object is held at that time, including one set later through
                    // SetOriginalSapObject.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return producttrees_lines.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Reads convert the SAP value to the BaseLayer enum, and writes convert back to
        /// SAPbobsCOM.BoIssueMethod.
        /// </summary>
        public BaseLayer.DI.BoIssueMethod IssueMethod { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoIssueMethod>(producttrees_lines.IssueMethod); set => producttrees_lines.IssueMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoIssueMethod>(value); }
        public string InventoryUOM => producttrees_lines.InventoryUOM;
        public string Comment { get => producttrees_lines.Comment; set => producttrees_lines.Comment = value; }
        public string ParentItem { get => producttrees_lines.ParentItem; set => producttrees_lines.ParentItem = value; }
        public int PriceList { get => producttrees_lines.PriceList; set => producttrees_lines.PriceList = value; }
        public string DistributionRule { get => producttrees_lines.DistributionRule; set => producttrees_lines.DistributionRule = value; }
        public string Project { get => producttrees_lines.Project; set => producttrees_lines.Project = value; }
        public string DistributionRule2 { get => producttrees_lines.DistributionRule2; set => producttrees_lines.DistributionRule2 = value; }
        public string DistributionRule3 { get => producttrees_lines.DistributionRule3; set => producttrees_lines.DistributionRule3 = value; }
        public string DistributionRule4 { get => producttrees_lines.DistributionRule4; set => producttrees_lines.DistributionRule4 = value; }
        public string DistributionRule5 { get => producttrees_lines.DistributionRule5; set => producttrees_lines.DistributionRule5 = value; }
        public string WipAccount { get => producttrees_lines.WipAccount; set => producttrees_lines.WipAccount = value; }
        public BaseLayer.DI.ProductionItemType ItemType { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ProductionItemType>(producttrees_lines.ItemType); set => producttrees_lines.ItemType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProductionItemType>(value); }
        public string LineText { get => producttrees_lines.LineText; set => producttrees_lines.LineText = value; }
        public double AdditionalQuantity { get => producttrees_lines.AdditionalQuantity; set => producttrees_lines.AdditionalQuantity = value; }
        public int StageID
        {
            get
            {
                return producttrees_lines.StageID;
            }

            set
            {
                producttrees_lines.StageID = value;
            }
        }
        public int ChildNum => producttrees_lines.ChildNum;
        public int VisualOrder => producttrees_lines.VisualOrder;
        #region wMethods
        /// <summary>
        /// The SAP call runs first, and Execute then receives the raw object and the method name as
        /// a string.
        /// </summary>
        public void Add() { producttrees_lines.Add(); Execute(OriginalSapObject, "Add"); }
        /// <summary>
        /// LineNum is passed to SAP unchanged, so the caller must supply an index that SAP accepts.
        /// </summary>
        public void SetCurrentLine(int LineNum) { producttrees_lines.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }
        public void Delete() { producttrees_lines.Delete(); Execute(OriginalSapObject, "Delete"); }
        public override void DisposeImp()
        {
            // The release goes through the property, which reads the same field; afterwards the
            // field is null and any forwarding member would throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() { return producttrees_lines; }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers the type check to run time, so an object that is not a
            // SAPbobsCOM.ProductTrees_Lines throws at this assignment.
            producttrees_lines = (dynamic)newObject;
        }
        #endregion
    }
}
