/*
 * Adds, reads, updates, lists and cancels deposits, with DepositParams as the handle: AddDeposit
 * returns it, and GetDeposit and CancelDeposit take it. Check rows are cancelled separately
 * through CancelCheckRowParams. Each of the two cancel paths has a byCurrentSystemDate variant
 * that takes the same argument.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepositsService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (DepositsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		Deposit GetDeposit (DepositParams pIDepositParams);
		DepositParams AddDeposit (Deposit pIDeposit);
		void UpdateDeposit (Deposit pIDeposit);
		void CancelDeposit (DepositParams pIDepositParams);
		DepositsParams GetDepositList ();
		void CancelCheckRow (CancelCheckRowParams pICancelCheckRowParams);
		void CancelDepositbyCurrentSystemDate (DepositParams pIDepositParams);
		void CancelCheckRowbyCurrentSystemDate (CancelCheckRowParams pICancelCheckRowParams);
	}

	/// <summary>
	/// Deposits interface types
	/// </summary>
	public enum DepositsServiceDataInterfaces
	{
		dsDeposit = 0, 
		dsDepositsParams, 
		dsDepositParams, 
		/// <summary>
		/// dsCancelCheckRowParams is implicitly 3.
		/// </summary>
		dsCancelCheckRowParams
	}
}
