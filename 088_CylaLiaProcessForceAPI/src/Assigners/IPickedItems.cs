using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Assigners
{
    /// <summary>
    /// Child row of an assignment that records what was actually picked, down to batch, serial
    /// number and license plate.
    /// </summary>
    public interface IPickedItems : IUDOChildBean, IEnumerable<IPickedItems>
    {
        /// <summary>
        /// Item to Assigned
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        /// Item revision of the picked item.
        /// </summary>
        string U_Revision { get; set; }
        /// <summary>
        /// Source License Plate number
        /// </summary>
        int U_LicPlateItemCode { get; set; }

        /// <summary>
        /// Source Batch System Number
        /// </summary>
        int U_SnSysNumber { get; set; }

        /// <summary>
        /// Source Batch Number
        /// </summary>
		string U_SnDistNumber { get; set; }

        /// <summary>
        /// Source Batch Manufactured Serial Number
        /// </summary>
		string U_SnMnfNumber { get; set; }
        
        /// <summary>
        /// Source Batch Lot Number
        /// </summary>
		string U_SnLotNumber { get; set; }

		/// <summary>
		/// Batch number of the picked stock, kept apart from the serial number fields above.
		/// </summary>
		string U_BnDistNumber { get; set; }

        /// <summary>
        /// Quantity to assigned
        /// </summary>
        double U_Quantity { get; set; }

        /// <summary>
        /// Source LPL Number
        /// </summary>
        string U_LplCode { get; set; } //Source LPL Number

        /// <summary>
        /// Path od LPL
        /// </summary>
        string U_LplsPath { get; set; }
        
        /// <summary>
        /// U_ReqItmLn links this pick to a required item line; U_ReceiptedQty and U_Receipted track
        /// how much of it has been received.
        /// </summary>
        int U_ReqItmLn { get; set; }
        double U_ReceiptedQty { get; set; }
        string U_Receipted { get; set; }

    };
}
