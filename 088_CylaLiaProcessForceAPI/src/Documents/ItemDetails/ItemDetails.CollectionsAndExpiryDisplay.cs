/*
 * Exposes an item-details record as typed properties over a shared field dictionary and a set of
 * child tables, plus helpers that look up expiry, template, inspection and unit-of-measure
 * settings for the current item. Each scalar property reads and writes the FieldDictionary entry
 * of its own name, so a value set here is seen by every other reader of that key. Child-table
 * properties go through Childs by matrix key and work on that table's current row. The private
 * GetDS_ helpers check U_ItemCode first: with a code they query by Token and item code, and
 * without one they return a fixed default.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System;
    using System.ComponentModel;
    using Core;
    using Core.Factory;
    using Queries.ItemDetails;
    using Tools;

    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        /// <summary>
        /// Handlers are kept in the afid delegate field through Delegate.Combine and
        /// Delegate.Remove. Nothing in this file raises the event, so subscribers run only where
        /// afid is invoked.
        /// </summary>
        public event EventHandler U_DfltCostPriceListChanged
        {
            add { afid = (EventHandler)Delegate.Combine(afid, value); }
            remove { afid = (EventHandler)Delegate.Remove(afid, value); }
        }

        /// <summary>
        /// DefaultValue is descriptive metadata only. The getter returns whatever FieldDictionary
        /// holds, so an empty string is not filled in automatically.
        /// </summary>
        [DefaultValue("")]
        public string U_DfltCostPriceList
        {
            // This is a reference cast, so a null entry comes back as null, while a value of
            // another type throws InvalidCastException.
            get { return (string)FieldDictionary["U_DfltCostPriceList"].Value; }
            set { FieldDictionary["U_DfltCostPriceList"].Value = value; }
        }

        /// <summary>
        /// As with U_DfltCostPriceList, "GL" is metadata only, and the real value always comes from
        /// the dictionary entry.
        /// </summary>
        [DefaultValue("GL")]
        public string U_DfltPrMod
        {
            get { return (string)FieldDictionary["U_DfltPrMod"].Value; }
            set { FieldDictionary["U_DfltPrMod"].Value = value; }
        }

        /// <summary>
        /// This plain auto-property is not backed by FieldDictionary, unlike the fields around it.
        /// </summary>
        public bool IsUpdateBySQLProcedure { get; set; }

        /// <summary>
        /// The factory result is cast with as, so if the token and object type produce another
        /// document type, the caller gets null rather than an exception.
        /// </summary>
        public static API.Documents.ItemDetails.ItemDetails CreateDocument(string token)
        {
            return UdoFactoryClass.CreateDocument(token, ObjectTypes.ItemDetails) as API.Documents.ItemDetails.ItemDetails;
        }

        public IItemDetailsGroups Groups
        {
            // Returns the row the child table currently points at, cast with as, so a row of
            // another type yields null. Each child property below follows the same pattern with
            // its own matrix key.
            get => Childs["idtGrpMtx"].CurrentChild as IItemDetailsGroups;
            // Assigning replaces the table's current row; it does not add a row.
            set => Childs["idtGrpMtx"].CurrentChild = value;
        }

        public IItemDetailsPhrases Phrases
        {
            get => Childs["idtPhMtx"].CurrentChild as IItemDetailsPhrases;
            set => Childs["idtPhMtx"].CurrentChild = value;
        }

        public IItemDetailsOrigins Origins
        {
            get => Childs["idtOgnMtx"].CurrentChild as IItemDetailsOrigins;
            set => Childs["idtOgnMtx"].CurrentChild = value;
        }

        public IItemDetailsTexts Texts
        {
            get => Childs["idtTxtMtx"].CurrentChild as IItemDetailsTexts;
            set => Childs["idtTxtMtx"].CurrentChild = value;
        }

        public IItemDetailsClassifications Classifications
        {
            get => Childs["idtClsMtx"].CurrentChild as IItemDetailsClassifications;
            set => Childs["idtClsMtx"].CurrentChild = value;
        }

        public IItemDetailsRevisions Revisions
        {
            get => Childs["idtRevMtx"].CurrentChild as IItemDetailsRevisions;
            set => Childs["idtRevMtx"].CurrentChild = value;
        }

        public IItemDetailsAttachments Attachments
        {
            get => Childs["idtAttMtx"].CurrentChild as IItemDetailsAttachments;
            set => Childs["idtAttMtx"].CurrentChild = value;
        }

        public IItemDetailsProperties Properties
        {
            get => Childs["idtPrpMtx"].CurrentChild as IItemDetailsProperties;
            set => Childs["idtPrpMtx"].CurrentChild = value;
        }

        public IItemDetailsInventoryLines InventoryLines
        {
            get => Childs["invWhsMtx"].CurrentChild as IItemDetailsInventoryLines;
            set => Childs["invWhsMtx"].CurrentChild = value;
        }
        
        public string DS_ExpiryType
        {
            get { return (string)FieldDictionary["DS_ExpiryType"].Value; }
            set { FieldDictionary["DS_ExpiryType"].Value = value; }
        }

        /// <summary>
        /// With no item code, the expiry type falls back to "N" without any query. Otherwise a new
        /// query object is built on every call, so each call does a fresh lookup.
        /// </summary>
        private string GetDS_ExpiryType()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return "N";
            return new ItemDetailsBaseQuerties().GetItemDetailsExpiryType(Token, U_ItemCode);
        }
        
        public string DS_ExpiryTemplate
        {
            get { return (string)FieldDictionary["DS_ExpiryTemplate"].Value; }
            set { FieldDictionary["DS_ExpiryTemplate"].Value = value; }
        }

        /// <summary>
        /// Uses the same guard as GetDS_ExpiryType, with the same "N" fallback.
        /// </summary>
        private string GetDS_ExpiryTemplate()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return "N";
            return new ItemDetailsBaseQuerties().GetItemDetailsExpiryTemplate(Token, U_ItemCode);
        }
        
        public string DS_Expire
        {
            get { return (string)FieldDictionary["DS_Expire"].Value; }
            set { FieldDictionary["DS_Expire"].Value = value; }
        }

        private string GetDS_Expire()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return "N";
            return new ItemDetailsBaseQuerties().GetItemDetailsExpire(Token, U_ItemCode);
        }
        
        public string DS_Consume
        {
            get { return (string)FieldDictionary["DS_Consume"].Value; }
            set { FieldDictionary["DS_Consume"].Value = value; }
        }

        private string GetDS_Consume()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return "N";
            return new ItemDetailsBaseQuerties().GetItemDetailsConsume(Token, U_ItemCode);
        }
        
        public string DS_ShelfLifeTime
        {
            get { return (string)FieldDictionary["DS_ShelfLifeTime"].Value; }
            set { FieldDictionary["DS_ShelfLifeTime"].Value = value; }
        }

        private string GetDS_ShelfLifeTime()
        {
            // Shelf life defaults to "1d" rather than "N", so code that parses it gets a
            // duration-shaped string even when no item is set.
            if (string.IsNullOrEmpty(U_ItemCode))
                return "1d";
            return new ItemDetailsBaseQuerties().GetItemDetailsShelfLifeTime(Token, U_ItemCode);
        }
        
        public int DS_ExpireWarning
        {
            // The unboxing cast needs a boxed int. A null entry or one boxed as another numeric
            // type throws, unlike the string properties, which pass null through.
            get { return (int)FieldDictionary["DS_ExpireWarning"].Value; }
            set { FieldDictionary["DS_ExpireWarning"].Value = value; }
        }

        private int GetDS_ExpireWarning()
        {
            // The warning helpers return 0 when no item code is set.
            if (string.IsNullOrEmpty(U_ItemCode))
                return 0;
            return new ItemDetailsBaseQuerties().GetItemDetailsExpireWarning(Token, U_ItemCode);
        }
        
        public int DS_ConsumeWarning
        {
            get { return (int)FieldDictionary["DS_ConsumeWarning"].Value; }
            set { FieldDictionary["DS_ConsumeWarning"].Value = value; }
        }

        private int GetDS_ConsumeWarning()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return 0;
            return new ItemDetailsBaseQuerties().GetItemDetailsConsumeWarning(Token, U_ItemCode);
        }
        
        public string DS_SerialTempl
        {
            get { return (string)FieldDictionary["DS_SerialTempl"].Value; }
            set { FieldDictionary["DS_SerialTempl"].Value = value; }
        }

        private string GetDS_SerialTempl()
        {
            // The serial and batch template helpers default to an empty string, not "N", when the
            // item code is missing.
            if (string.IsNullOrEmpty(U_ItemCode))
                return string.Empty;
            return new ItemDetailsBaseQuerties().GetItemDetailsSerialTemplate(Token, U_ItemCode);
        }
        
        public string DS_batchTempl
        {
            get { return (string)FieldDictionary["DS_batchTempl"].Value; }
            set { FieldDictionary["DS_batchTempl"].Value = value; }
        }

        private string GetDS_batchTempl()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return string.Empty;
            return new ItemDetailsBaseQuerties().GetItemDetailsBatchTemplate(Token, U_ItemCode);
        }
        
        public int DS_InspectionInterval
        {
            get { return (int)FieldDictionary["DS_InspectionInterval"].Value; }
            set { FieldDictionary["DS_InspectionInterval"].Value = value; }
        }

        private int GetDS_InspectionInterval()
        {
            // An empty item code gives an inspection interval of 0.
            if (string.IsNullOrEmpty(U_ItemCode))
                return 0;
            return new ItemDetailsBaseQuerties().GetItemDetailsInspectionInterval(Token, U_ItemCode);
        }
        
        public string DS_UnitOfMeasure
        {
            get { return (string)FieldDictionary["DS_UnitOfMeasure"].Value; }
            set { FieldDictionary["DS_UnitOfMeasure"].Value = value; }
        }

        private string GetDS_UnitOfMeasure()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return string.Empty;

            // The unit of measure comes from ItemUtils rather than the query class, but it keeps
            // the same empty-code guard.
            return ItemUtils.GetItemUoM(Token, U_ItemCode);
        }
        
        public string DS_ItemName
        {
            // The string is read and written straight from its dictionary entry, using the same
            // reference cast as the other string fields.
            get { return (string)FieldDictionary["DS_ItemName"].Value; }
            set { FieldDictionary["DS_ItemName"].Value = value; }
        }
    }
}
