/*
 * Exposes six customer equipment card properties through the wrapper interface by forwarding each
 * get and set straight to the SAPbobsCOM CustomerEquipmentCards object held by the class. Only the
 * serial-number status is translated, converting between the wrapper's enum and the COM library's
 * enum in both directions; the other properties pass ints and strings unchanged.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using DInterface = CylaLia.BaseLayer.DI.CustomerEquipmentCards;
using OInterface = SAPbobsCOM.CustomerEquipmentCards;

namespace CylaLia.SAP
{
    internal partial class CustomerEquipmentCardsSap : BaseCOMBridge, DInterface
    {
        public BoSerialNumberStatus StatusOfSerialNumber
        {
            get
            {
                // Each read converts the COM enum to the wrapper's BoSerialNumberStatus, so
                // callers of this property do not handle SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<BoSerialNumberStatus>(customerequipmentcards.StatusOfSerialNumber);
            }
            set
            {
                // The reverse conversion is needed because the COM object only accepts its own
                // enum type.
                customerequipmentcards.StatusOfSerialNumber = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSerialNumberStatus>(value); ;
            }
        }
        public int ReplaceSN
        {
            get
            {
                // Nothing is cached here, so every read reflects the COM object's current value.
                return customerequipmentcards.ReplaceSN;
            }
            set
            {
                customerequipmentcards.ReplaceSN = value;
            }
        }
        public int DefaultTechnician
        {
            get
            {
                return customerequipmentcards.DefaultTechnician;
            }
            set
            {
                customerequipmentcards.DefaultTechnician = value;
            }
        }
        public int ReplacedBySN
        {
            get
            {
                return customerequipmentcards.ReplacedBySN;
            }
            set
            {
                customerequipmentcards.ReplacedBySN = value;
            }
        }
        public int Defaultterritory
        {
            get
            {
                return customerequipmentcards.Defaultterritory;
            }
            set
            {
                customerequipmentcards.Defaultterritory = value;
            }
        }
        public string BuildingFloorRoom
        {
            get
            {
                // The string goes through as is, so the COM object decides how null or empty text
                // is handled.
                return customerequipmentcards.BuildingFloorRoom;
            }
            set
            {
                customerequipmentcards.BuildingFloorRoom = value;
            }
        }
    }
}
