/*
 * Holds part of a licence plate record: status reading and changing, a helper that cuts a code
 * down to its last eight characters, and the constructor that sets up the record's tables and
 * child collections. The constructor fills Childs under the keys "Items", "BatchNumbers" and
 * "SerialNumbers", and the three matching properties read and write the current child through
 * those same keys.
 */
using System.Linq;
using System.Collections.Generic;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {
        /// <summary>
        /// Keeps the last eight characters in their original order, so "ITEM-LP00001234" gives
        /// "00001234". Shorter input comes back whole. Empty input makes Aggregate throw, because
        /// it has no seed.
        /// </summary>
        [Log]
        public string ExtractLicensePlateCode(string itemMasterDataCode)
        {
            return itemMasterDataCode
                .Reverse()
                .Take(8)
                .Reverse()
                .Select(x => x.ToString())
                .Aggregate((x, y) => x + y);
        }

        /// <summary>
        /// Compares U_Status exactly and case-sensitively against the known constants. Null, empty
        /// or unmatched text all give Unknown.
        /// </summary>
        [Log]
        public LicencePlateStatus GetLicencePlateStatus()
        {
            if (string.IsNullOrEmpty(U_Status))
            {
                return LicencePlateStatus.Unknown;
            }
            if (U_Status == LicencePlateStatusConstants.RegisteredStatus)
            {
                return LicencePlateStatus.Registered;
            }
            if (U_Status == LicencePlateStatusConstants.UnregisteredStatus)
            {
                return LicencePlateStatus.Unregistered;
            }
            if (U_Status == LicencePlateStatusConstants.InProgess)
            {
                return LicencePlateStatus.InProgress;
            }
            return LicencePlateStatus.Unknown;
        }

        /// <summary>
        /// Only changes U_Status in memory and always reports success; nothing is saved by this
        /// method.
        /// </summary>
        [Log]
        public bool Register()
        {
            U_Status = LicencePlateStatusConstants.RegisteredStatus;
            return true;
        }

        [Log]
        public bool Unregister()
        {
            U_Status = LicencePlateStatusConstants.UnregisteredStatus;
            return true;
        }

        [Log]
        public bool ChangeWarehouseCode(string whsCode, bool inputQuantity)
        {
            return true;
        }

        protected string _name = string.Empty;
        protected string _u_Name = string.Empty;
        protected string _u_Status = string.Empty;
        protected string _u_LplGrpCode = "";       
        protected string _u_WhsCode = "";
        protected string _u_Remarks = string.Empty;

        /// <summary>
        /// Each ChildDictionary entry maps a child table name to its key in Childs. Those keys must
        /// stay in step with the property getters below, or the dictionary lookups there throw
        /// KeyNotFoundException.
        /// </summary>
        public LicencePlate()
        {
            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new Dictionary<string, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_LPL1", "Items");
            this.ChildDictionary.Add("CT_PF_LPL2", "BatchNumbers");
            this.ChildDictionary.Add("CT_PF_LPL3", "SerialNumbers");
            this.UDOCode = "CT_PF_LicPlate";
            this.TableName = "CT_PF_OLPL";
            List_DynamicFields = new Dictionary<string, string>();

            {
                var newUDOChild = new LicencePlateItems(true, this);
                this.Childs.Add("Items", newUDOChild);

                var newUDOChild2 = new LicencePlateBatchNumbers(true, this);
                this.Childs.Add("BatchNumbers", newUDOChild2);

                var newUDOChild3 = new LicencePlateSerialNumbers(true, this);
                this.Childs.Add("SerialNumbers", newUDOChild3);
            }
        }

        /// <summary>
        /// The "as" casts mean the getter returns null if the current child is not an
        /// ILicencePlateItems, and the setter stores null if the value is not a ChildBeans.
        /// </summary>
        public ILicencePlateItems Items
        {
            get { return this.Childs["Items"].CurrentChild as ILicencePlateItems; }
            set { this.Childs["Items"].CurrentChild = value as ChildBeans; }
        }

        public ILicencePlateBatchNumbers BatchNumbers
        {
            get { return this.Childs["BatchNumbers"].CurrentChild as ILicencePlateBatchNumbers; }
            set { this.Childs["BatchNumbers"].CurrentChild = value as ChildBeans; }
        }

        public ILicencePlateSerialNumbers SerialNumbers
        {
            get { return this.Childs["SerialNumbers"].CurrentChild as ILicencePlateSerialNumbers; }
            set { this.Childs["SerialNumbers"].CurrentChild = value as ChildBeans; }
        }
    }
}
