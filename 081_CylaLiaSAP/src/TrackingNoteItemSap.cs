/*
 * Wraps an SAP Business One TrackingNoteItem COM object behind the TrackingNoteItem interface and
 * passes each SAP property read and write straight to it. The XML load and file-save methods call
 * the wrapped method first, then pass the same object to the base class's Execute. The
 * string-returning XML methods skip that step. DisposeImp releases and clears the wrapped
 * reference, and SetOriginalSapObject can replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNoteItem))]
    class TrackingNoteItemSap : CylaLia.SAP.BaseCom.BaseCOMBridge, TrackingNoteItem
    {
        public SAPbobsCOM.TrackingNoteItem OriginalSapObject { get { return trackingnoteitem; } private set { trackingnoteitem = value; } }
        SAPbobsCOM.TrackingNoteItem trackingnoteitem;
        public TrackingNoteItemSap(SAPbobsCOM.TrackingNoteItem __trackingnoteitem)
        {
            trackingnoteitem = __trackingnoteitem;
        }
        /// <summary>
        /// Kept only on this wrapper and never passed to the wrapped SAP object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// The note and line numbers have getters only, so this wrapper cannot change which note
        /// line it points to.
        /// </summary>
        public int TrackingNoteNumber { get { return trackingnoteitem.TrackingNoteNumber; } }
        public int TrackingNoteLineNumber { get { return trackingnoteitem.TrackingNoteLineNumber; } }
        public string ItemCCDNumber { get { return trackingnoteitem.ItemCCDNumber; } set { trackingnoteitem.ItemCCDNumber = value; } }
        public string ItemCode { get { return trackingnoteitem.ItemCode; } set { trackingnoteitem.ItemCode = value; } }
        public double Quantity { get { return trackingnoteitem.Quantity; } set { trackingnoteitem.Quantity = value; } }
        public string CountryOfOrigin { get { return trackingnoteitem.CountryOfOrigin; } set { trackingnoteitem.CountryOfOrigin = value; } }
        public int CustomsGroupCode { get { return trackingnoteitem.CustomsGroupCode; } set { trackingnoteitem.CustomsGroupCode = value; } }
        /// <summary>
        /// The accumulated quantities are read-only here and are fetched from the SAP object on
        /// every read.
        /// </summary>
        public double AccumulatedAPQuantity { get { return trackingnoteitem.AccumulatedAPQuantity; } }
        public double AccumulatedARQuantity { get { return trackingnoteitem.AccumulatedARQuantity; } }
        public double AccumulatedRelocatedQuantity { get { return trackingnoteitem.AccumulatedRelocatedQuantity; } }
        public void ToXMLFile(string bstrFileName)
        {
            trackingnoteitem.ToXMLFile(bstrFileName);
            // Runs only after the wrapped call returns, so Execute is skipped if that call throws.
            Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            var result = trackingnoteitem.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = trackingnoteitem.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            trackingnoteitem.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            trackingnoteitem.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Setting the property to null also clears trackingnoteitem, so any later member call
            // dereferences null and throws.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return trackingnoteitem;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // TrackingNoteItem fails here rather than at compile time.
            trackingnoteitem = (dynamic)newObject;
        }
    }
}
