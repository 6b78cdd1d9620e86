/*
 * Holds one preferred-vendor row of an item details document, with every field kept in
 * FieldDictionary under its own name. InitChild declares four extra data sources for vendor name,
 * price list name, price list price and last purchase price. It also hooks ValueChanged so that
 * field changes are re-raised as per-field events. FillUserDataSources and SetLastPurchasePrice
 * fill those extra values through database queries keyed on the item code and vendor code, and
 * they skip the work unless both codes are set. IsFilled decides whether the row is complete.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Structures;
    using CylaLia.Core.DI;
    using CylaLia.ProcessForce.API.Queries.MRP;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Enumerators;
    using System;

    internal class PreferredVendorsRows : ChildBeans, IPreferredVendorsRows
    {
        public PreferredVendorsRows(bool master) : base(master) { }
        public PreferredVendorsRows(ChildBeans childBeans) : base(childBeans) { }
        public PreferredVendorsRows(bool master, IUDOBean masterbean) : base(master, masterbean) { }
        /// <summary>
        /// Hides the base enumerator so that iteration through ChildBeansEnum yields rows typed as
        /// IPreferredVendorsRows.
        /// </summary>
        public new IEnumerator<IPreferredVendorsRows> GetEnumerator() => new ChildBeansEnum<IPreferredVendorsRows>(this);

        /// <summary>
        /// Routes the non-generic IEnumerable to the typed enumerator, so both interfaces give the
        /// same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public bool IsFilled
        {
            get
            {
                // A row is complete only with non-empty item and vendor codes, both dates other
                // than MinValue and MaxValue, and a start no later than the end. Equal start and
                // end dates pass, while a start one day after the end fails.
                return !(string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_VendorCode)
                        || U_StartDate == DateTime.MinValue || U_StartDate == DateTime.MaxValue
                        || U_EndDate == DateTime.MinValue || U_EndDate == DateTime.MaxValue || U_StartDate > U_EndDate);
            }
        }

        public override void InitChild()
        {
            // The first argument of each declaration matches the FieldDictionary key read by the
            // DS_ property of the same name below.
            UDSDeclaration.Add(new UDSDeclaration("DS_VendorName", "VendorName", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_PriceListName", "PriceList", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_PriceListPrice", "ItemPrice", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LastPurchasePrice", "LastPrice", typeof(double)));
            this.RowNumUDS = "RowNo";
            ValueChanged += PreferredVendorsRows_ValueChanged;
            base.InitChild();
        }

        private void PreferredVendorsRows_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only these five property names are forwarded and any other name raises nothing. An
            // event fires only when it has a handler and RaiseEvents is true.
            switch (eventArgs.PropertyName)
            {
                // A U_Code change is raised through this class's CodeChanged, which hides the base
                // event of that name.
                case "U_Code":
                    { if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty); break; }
                case "U_ItemCode":
                    { if (U_ItemCodeChanged != null && RaiseEvents) U_ItemCodeChanged(this, EventArgs.Empty); break; }
                case "U_VendorCode":
                    { if (U_VendorCodeChanged != null && RaiseEvents) U_VendorCodeChanged(this, EventArgs.Empty); break; }
                case "U_IsDefault":
                    { if (U_IsDefaultChanged != null && RaiseEvents) U_IsDefaultChanged(this, EventArgs.Empty); break; }
                case "U_Percentage":
                    { if (U_PercentageChanged != null && RaiseEvents) U_PercentageChanged(this, EventArgs.Empty); break; }
            }
        }

        /// <summary>
        /// Delegates to IsFilled, so the completeness rule lives in one place.
        /// </summary>
        public override bool IsRowFilled()
        {
            return IsFilled;
        }

        /// <summary>
        /// Reads CardName from OCRD where CardCode equals U_VendorCode. It returns an empty string
        /// when no row matches or when any exception occurs, so callers never see a query failure.
        /// </summary>
        private string GetVendorName()
        {
            try
            {
                var query = new CylaLia.Core.DI.Database.QueryManager();
                query.SimpleTableName = "OCRD";
                query.SetSimpleResultFields("CardName");
                query.SetSimpleWhereFields("CardCode");
                // The using block disposes the recordset on both return paths.
                using (CTRecordset recordSet = query.ExecuteSimpleParameters(this.Token, U_VendorCode))
                {
                    if (recordSet.RecordCount == 0)
                    {
                        return "";
                    }
                    return recordSet.Fields.Item("CardName").Value;
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Reads the ListName column of the vendor's default price list and falls back to an empty
        /// string in the same way as GetVendorName.
        /// </summary>
        private string GetPriceListName()
        {
            try
            {
                using (var recordSet = new MRPBaseQueries().GetVendorDefaultPriceListName(this.Token, U_VendorCode))
                {
                    if (recordSet.RecordCount == 0)
                    {
                        return "";
                    }
                    return recordSet.Fields.Item("ListName").Value;
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Passes the item code before the vendor code. It returns 0 when there is no row or on any
        /// exception, so a zero price looks the same as a failed lookup.
        /// </summary>
        private double GetPriceListPrice()
        {
            try
            {
                var query = new MRPBaseQueries();
                using (var recordSet = query.GetVendorPriceListPrice(this.Token, U_ItemCode, U_VendorCode))
                {
                    if (recordSet.RecordCount == 0)
                    {
                        return 0;
                    }
                    return recordSet.Fields.Item("ItemPrice").Value;
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Passes the vendor code before the item code and returns 0 on no row or on failure.
        /// </summary>
        private double GetLastPurchasePrice()
        {
            try
            {
                using (var recordSet = new MRPBaseQueries().GetItemLastPurchasePrice(this.Token, U_VendorCode, U_ItemCode))
                {
                    if (recordSet.RecordCount == 0)
                    {
                        return 0;
                    }
                    return recordSet.Fields.Item("LastPurchasePrice").Value;
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Refreshes only the last purchase price. When either code is empty, the current value is
        /// left as it is rather than zeroed.
        /// </summary>
        internal void SetLastPurchasePrice()
        {
            if (string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_VendorCode))
            {
                return;
            }
            DS_LastPurchasePrice = GetLastPurchasePrice();
        }
        /// <summary>
        /// Runs four separate queries. If either code is empty, the existing display values stay as
        /// they were and are not cleared.
        /// </summary>
        internal void FillUserDataSources()
        {
            if (!string.IsNullOrEmpty(U_ItemCode) && !string.IsNullOrEmpty(U_VendorCode))
            {
                DS_VendorName = GetVendorName();
                DS_PriceListName = GetPriceListName();
                DS_PriceListPrice = GetPriceListPrice();
                DS_LastPurchasePrice = GetLastPurchasePrice();
            }
        }
        public new event EventHandler CodeChanged;
        /// <summary>
        /// Hides the base Code and reads and writes the "Code" entry directly.
        /// </summary>
        public new string Code
        {
            get { return (string)this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }
        public event EventHandler LineIdChanged;
        /// <summary>
        /// DefaultValueAttribute is only metadata for designers and serializers and does not put 0
        /// into the field. The unboxing cast below throws if the stored value is null or not an
        /// int.
        /// </summary>
        [DefaultValue(0)]
        public int LineId
        {
            get { return (int)this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }
        public event EventHandler ObjectChanged;
        [DefaultValue("")]
        public string Object
        {
            get { return (string)this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = value; }
        }
        public event EventHandler LogInstChanged;
        [DefaultValue(0)]
        public int LogInst
        {
            get { return (int)this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = value; }
        }
        public event EventHandler U_ItemCodeChanged;
        public string U_ItemCode
        {
            get { return (string)this.FieldDictionary["U_ItemCode"].Value; }
            set { this.FieldDictionary["U_ItemCode"].Value = value; }
        }
        public event EventHandler U_VendorCodeChanged;
        public string U_VendorCode
        {
            get { return (string)this.FieldDictionary["U_VendorCode"].Value; }
            set { this.FieldDictionary["U_VendorCode"].Value = value; }
        }
        public event EventHandler U_IsDefaultChanged;
        /// <summary>
        /// The getter casts the stored value straight to YesNoType, so the field must hold that
        /// enum or a value of its underlying type.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_IsDefault
        {
            get { return (YesNoType)this.FieldDictionary["U_IsDefault"].Value; }
            set { this.FieldDictionary["U_IsDefault"].Value = value; }
        }
        public event EventHandler U_PercentageChanged;
        public double U_Percentage
        {
            get { return (double)this.FieldDictionary["U_Percentage"].Value; }
            set { this.FieldDictionary["U_Percentage"].Value = value; }
        }
        public event EventHandler U_StartDateChanged;
        /// <summary>
        /// IsFilled treats DateTime.MinValue or MaxValue here as an unset date.
        /// </summary>
        public DateTime U_StartDate
        {
            get { return (DateTime)this.FieldDictionary["U_StartDate"].Value; }
            set { this.FieldDictionary["U_StartDate"].Value = value; }
        }
        public event EventHandler U_EndDateChanged;
        /// <summary>
        /// Must not be earlier than U_StartDate for IsFilled to report the row as complete.
        /// </summary>
        public DateTime U_EndDate
        {
            get { return (DateTime)this.FieldDictionary["U_EndDate"].Value; }
            set { this.FieldDictionary["U_EndDate"].Value = value; }
        }
        /// <summary>
        /// Filled by FillUserDataSources and becomes an empty string when the vendor lookup finds
        /// nothing or fails.
        /// </summary>
        public string DS_VendorName
        {
            get { return (string)this.FieldDictionary["DS_VendorName"].Value; }
            set { this.FieldDictionary["DS_VendorName"].Value = value; }
        }
        public string DS_PriceListName
        {
            get { return (string)this.FieldDictionary["DS_PriceListName"].Value; }
            set { this.FieldDictionary["DS_PriceListName"].Value = value; }
        }
        /// <summary>
        /// Becomes 0 when the price list lookup finds no row or fails.
        /// </summary>
        public double DS_PriceListPrice
        {
            get { return (double)this.FieldDictionary["DS_PriceListPrice"].Value; }
            set { this.FieldDictionary["DS_PriceListPrice"].Value = value; }
        }
        /// <summary>
        /// Set both by FillUserDataSources and by SetLastPurchasePrice, which refreshes this value
        /// alone.
        /// </summary>
        public double DS_LastPurchasePrice
        {
            get { return (double)this.FieldDictionary["DS_LastPurchasePrice"].Value; }
            set { this.FieldDictionary["DS_LastPurchasePrice"].Value = value; }
        }
    }
}
