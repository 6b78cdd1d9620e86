/*
 * Keeps one row of picked-item values in private fields behind U_ properties and makes the row
 * enumerable as IPickedItems. Its three constructors only forward their arguments to the matching
 * ChildBeans constructors, so any setup happens in that base class. Both the generic and
 * non-generic enumerators go through ChildBeansEnum built over this instance. No member validates
 * values, so nulls, zero or negative quantities are stored as given.
 */
using CylaLia.ProcessForce.API.Core;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Assigners
{
    internal class PickedItems : ChildBeans, IPickedItems, IEnumerable<IPickedItems>
    {
        private string _U_ItemCode;
        private string _U_Revision;
        private int _U_LicPlateItemCode;
        private int _U_SnSysNumber;
        private string _U_SnDistNumber;
        private string _U_SnMnfNumber;
        private string _U_SnLotNumber;
        private string _U_BnDistNumber;
        private double _U_Quantity;

        /// <summary>
        /// Passes an existing ChildBeans to the base constructor; this class adds no handling of
        /// its own.
        /// </summary>
        public PickedItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        public PickedItems(bool master) : base(master)
        {
        }

        /// <summary>
        /// Passes the master flag together with the owning IUDOBean to the base class.
        /// </summary>
        public PickedItems(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public string U_ItemCode { get => _U_ItemCode; set => _U_ItemCode = value; }
        public string U_Revision { get => _U_Revision; set => _U_Revision = value; }
        public int U_LicPlateItemCode { get => _U_LicPlateItemCode; set => _U_LicPlateItemCode = value; }
        public int U_SnSysNumber { get => _U_SnSysNumber; set => _U_SnSysNumber = value; }
        public string U_SnDistNumber { get => _U_SnDistNumber; set => _U_SnDistNumber = value; }
        public string U_SnMnfNumber { get => _U_SnMnfNumber; set => _U_SnMnfNumber = value; }
        public string U_SnLotNumber { get => _U_SnLotNumber; set => _U_SnLotNumber = value; }
        public string U_BnDistNumber { get => _U_BnDistNumber; set => _U_BnDistNumber = value; }
        public double U_Quantity { get => _U_Quantity; set => _U_Quantity = value; }

        /// <summary>
        /// Creates a new ChildBeansEnum on each call, so separate loops never share enumerator
        /// position.
        /// </summary>
        public IEnumerator<IPickedItems> GetEnumerator()
        {
            return new ChildBeansEnum<IPickedItems>(this);
        }

        /// <summary>
        /// The non-generic path calls the generic method, so both kinds of foreach get the same
        /// enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The backing fields for this group come after the properties; C# resolves members
        /// regardless of their order in the class.
        /// </summary>
        public string U_LplCode { get => _U_LplCode; set => _U_LplCode = value; }
        public string U_LplsPath { get => _U_LplsPath; set => _U_LplsPath = value; }
        public int U_ReqItmLn { get => _U_ReqItmLn; set => _U_ReqItmLn = value; }
        public double U_ReceiptedQty { get => _U_ReceiptedQty; set => _U_ReceiptedQty = value; }
        public string U_Receipted { get => _U_Receipted; set => _U_Receipted = value; }
        private string _U_LplCode;
        private string _U_LplsPath;
        private int _U_ReqItmLn;
        private double _U_ReceiptedQty;
        private string _U_Receipted;
    }
}
