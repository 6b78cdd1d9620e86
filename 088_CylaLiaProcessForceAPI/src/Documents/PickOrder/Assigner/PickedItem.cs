/*
 * Holds one picked item's data: an item code, a license-plate flag, serial-number fields, a batch
 * number field and a quantity. Each field has a plain get/set property that stores values exactly
 * as given. The three constructors build on each other, so any field not passed in keeps the
 * default set by the parameterless one.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.PickOrder.Assigner
{
    public class PickedItem
    {
        private String itemCode;
        private bool isLicensePlate;
        private int snSysNumber;
        private String snDistNumber;
        private String snMnfNumber;
        private String snLotNumber;
        private String bnDistNumber;
        private Double quantity;

        /// <summary>
        /// Sets every string field to String.Empty rather than null, so an object built this way
        /// reads as empty strings, zero numbers and false.
        /// </summary>
        public PickedItem()
        {
            this.itemCode = String.Empty;
            this.isLicensePlate = false;
            this.snSysNumber = 0;
            this.snDistNumber = String.Empty;
            this.snMnfNumber = String.Empty;
            this.snLotNumber = String.Empty;
            this.bnDistNumber = String.Empty;
            this.quantity = 0.0;
        }

        /// <summary>
        /// Chains to this() first, so the serial and batch fields stay empty and SnSysNumber stays
        /// 0 for items picked without them.
        /// </summary>
        public PickedItem(String itemCode,
            bool isLicensePlate,
            Double quantity)
            : this()
        {
            this.itemCode = itemCode;
            this.isLicensePlate = isLicensePlate;
            this.quantity = quantity;
        }

        /// <summary>
        /// Chains to the three-argument constructor for the item code, flag and quantity, then sets
        /// the five serial and batch fields; null arguments are stored as given.
        /// </summary>
        public PickedItem(String itemCode,
            bool isLicensePlate,
            int snSysNumber, String snDistNumber, String snMnfNumber, String snLotNumber, String bnDistNumber,
            Double quantity)
            : this(itemCode, isLicensePlate, quantity)
        {
            this.snSysNumber = snSysNumber;
            this.snDistNumber = snDistNumber;
            this.snMnfNumber = snMnfNumber;
            this.snLotNumber = snLotNumber;
            this.bnDistNumber = bnDistNumber;
        }

        public String ItemCode
        {
            get { return this.itemCode; }
            set { this.itemCode = value; }
        }

        public bool IsLicensePlate
        {
            get { return this.isLicensePlate; }
            set { this.isLicensePlate = value; }
        }

        public int SnSysNumber
        {
            get { return this.snSysNumber; }
            set { this.snSysNumber = value; }
        }

        public String SnDistNumber
        {
            get { return this.snDistNumber; }
            set { this.snDistNumber = value; }
        }

        public String SnMnfNumber
        {
            get { return this.snMnfNumber; }
            set { this.snMnfNumber = value; }
        }

        public String SnLotNumber
        {
            get { return this.snLotNumber; }
            set { this.snLotNumber = value; }
        }

        public String BnDistNumber
        {
            get { return this.bnDistNumber; }
            set { this.bnDistNumber = value; }
        }

        public Double Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }
    }
}
