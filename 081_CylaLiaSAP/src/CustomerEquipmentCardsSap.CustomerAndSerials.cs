/*
 * Exposes six customer equipment card properties (contact employee code, direct customer code and
 * name, manufacturer and internal serial numbers, item code) by forwarding each get and set
 * straight to the matching member of the customerequipmentcards field. Nothing is stored or
 * converted here, so each read returns that field's current value and each write lands on it at
 * once.
 */
namespace CylaLia.SAP
{
    partial class CustomerEquipmentCardsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CustomerEquipmentCards
    {
        /// <summary>
        /// The only int property here; values pass through unchanged, with no range check in this
        /// class.
        /// </summary>
        public int ContactEmployeeCode
        {
            get
            {
                return customerequipmentcards.ContactEmployeeCode;
            }
            set
            {
                customerequipmentcards.ContactEmployeeCode = value;
            }
        }

        public string DirectCustomerCode
        {
            get
            {
                return customerequipmentcards.DirectCustomerCode;
            }
            set
            {
                customerequipmentcards.DirectCustomerCode = value;
            }
        }

        public string DirectCustomerName
        {
            get
            {
                return customerequipmentcards.DirectCustomerName;
            }
            set
            {
                customerequipmentcards.DirectCustomerName = value;
            }
        }

        /// <summary>
        /// Manufacturer and internal serial numbers map to separate members, so setting one leaves
        /// the other untouched.
        /// </summary>
        public string ManufacturerSerialNum
        {
            get
            {
                return customerequipmentcards.ManufacturerSerialNum;
            }
            set
            {
                customerequipmentcards.ManufacturerSerialNum = value;
            }
        }

        public string InternalSerialNum
        {
            get
            {
                return customerequipmentcards.InternalSerialNum;
            }
            set
            {
                customerequipmentcards.InternalSerialNum = value;
            }
        }

        public string ItemCode
        {
            get
            {
                return customerequipmentcards.ItemCode;
            }
            set
            {
                customerequipmentcards.ItemCode = value;
            }
        }
    }
}
