/*
 * Defines a master-data object for preferred vendors on top of UDOBean. The constructor sets its
 * UDO code and header table, registers one child row collection under the key "VendorsMtx" (fed
 * from table "CT_PF_PVR1"), and subscribes to ValueChanged. That handler turns each generic
 * property-change notice into a named event, provided a subscriber exists and RaiseEvents is true.
 * DataSource and U_ItemCode read and write entries of FieldDictionary by name, and Rows exposes
 * whichever child object "VendorsMtx" currently holds.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{

    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {

        public PreferredVendors()

        {
         
        
            // Defaults to true on each new instance; nothing in this file reads it.
            ValidatePeriodsPercentage=true;
            this.DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_PrefVendors";
            TableName = "CT_PF_OPVR";
            // Childs and ChildDictionary must agree: the table name "CT_PF_PVR1" maps to the key
            // "VendorsMtx", which is also the key Rows looks up. Renaming one without the others
            // breaks that link.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            // The row collection receives this object as its owner.
            Childs.Add("VendorsMtx", new PreferredVendorsRows(true,this));
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_PVR1", "VendorsMtx");

            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
            NewMechanism = true;
            // Subscribing here means every instance routes its property changes through the switch
            // below from the moment it is constructed.
            ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(PreferredVendors_ValueChanged);
        }
        void PreferredVendors_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Matching is an exact, case-sensitive string comparison. Any property name not listed
            // reaches default and raises nothing.
            switch (eventArgs.PropertyName)
            {
                case "Code":
                    // The null check skips the call when nobody has subscribed. While RaiseEvents
                    // is false, no event is raised for any property.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                    break;
                  case "Name":
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                    break;
                  case "DocEntry":
                    if (docEntryChangedHandler != null && RaiseEvents)
                        docEntryChangedHandler(this, EventArgs.Empty);
                    break;
                  case "Canceled":
                    if (canceledChangedHandler != null && RaiseEvents)
                        canceledChangedHandler(this, EventArgs.Empty);
                    break;
                  case "Object":
                    if (handlerSlotFive != null && RaiseEvents)
                        handlerSlotFive(this, EventArgs.Empty);
                    break;
                  case "LogInst":
                    if (handlerSlotSix != null && RaiseEvents)
                        handlerSlotSix(this, EventArgs.Empty);
                    break;
                  case "UserSign":
                    if (handlerSlotSeven != null && RaiseEvents)
                        handlerSlotSeven(this, EventArgs.Empty);
                    break;
                  case "Transfered":
                    if (handlerSlotEight != null && RaiseEvents)
                        handlerSlotEight(this, EventArgs.Empty);
                    break;
                  case "CreateDate":
                    // The "CreateDate" case invokes afwe, as it stands.
                    if (afwe != null && RaiseEvents)
                        afwe(this, EventArgs.Empty);
                    break;
                  case "CreateTime":
                    if (createTimeChangedHandler != null && RaiseEvents)
                        createTimeChangedHandler(this, EventArgs.Empty);
                    break;
                  case "UpdateDate":
                    if (handlerSlotEleven != null && RaiseEvents)
                        handlerSlotEleven(this, EventArgs.Empty);
                    break;
                  case "UpdateTime":
                    if (handlerSlotTwelve != null && RaiseEvents)
                        handlerSlotTwelve(this, EventArgs.Empty);
                    break;
                  case "DataSource":
                    if (handlerSlotThirteen != null && RaiseEvents)
                        handlerSlotThirteen(this, EventArgs.Empty);
                    break;
                  case "U_ItemCode":
                    if (handlerSlotFourteen != null && RaiseEvents)
                        handlerSlotFourteen(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }
        #region IPreferredVendors Members

        /// <summary>
        /// Subscribers are stored in handlerSlotThirteen, which the "DataSource" case of the switch
        /// invokes.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add
            {
                handlerSlotThirteen += value;
            }
            remove
            {
                handlerSlotThirteen -= value;
            }
        }

        /// <summary>
        /// DefaultValue is metadata for designers and serializers only. It does not set the field,
        /// so the real starting value comes from FieldDictionary.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DataSource
        {
            get
            {
                // Both accessors go through the same FieldDictionary entry, so a get after a set
                // returns whatever that entry's Value then holds.
                return FieldDictionary["DataSource"].Value;
            }
            set
            {
                FieldDictionary["DataSource"].Value = @value;
            }
        }

        /// <summary>
        /// Subscribers are stored in handlerSlotFourteen, which the "U_ItemCode" case of the switch
        /// invokes.
        /// </summary>
        public event EventHandler U_ItemCodeChanged
        {
            add
            {
                handlerSlotFourteen += value;
            }
            remove
            {
                handlerSlotFourteen -= value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = @value;
            }
        }

        public bool ValidatePeriodsPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// The getter uses an "as" cast, so it returns null when CurrentChild does not implement
        /// IPreferredVendorsRows. The setter assigns the value with no type check.
        /// </summary>
        public CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors.IPreferredVendorsRows Rows
        {
            get
            {
                return this.Childs["VendorsMtx"].CurrentChild as IPreferredVendorsRows;
            }
            set
            {
                this.Childs["VendorsMtx"].CurrentChild = value;
            }
        }
        #endregion

     
    }

}
