/*
 * Adapts an SAP Business One COM deposit object to the BaseLayer.DI.Deposit interface. Each
 * Deposit property reads from and writes straight to the wrapped object passed to the constructor,
 * converting enum values between the SAP and BaseLayer enum types. The token is held only in this
 * wrapper.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Deposit))]
	internal partial class DepositSap: BaseCOMBridge, BaseLayer.DI.Deposit

	{

		 /// <summary>
		 /// Set by the constructor, which does not check for null. If it is null, every Deposit
		 /// property throws on access.
		 /// </summary>
		 SAPbobsCOM.Deposit deposit = null;

		private CylaLia.BaseLayer.DI.CheckLines checks;
		private CylaLia.BaseLayer.DI.CreditLines credits;
		private CylaLia.BaseLayer.DI.BOELines boes;
		private CylaLia.BaseLayer.DI.Fields userfields;

		#region INTERNAL
		public SAPbobsCOM.Deposit OriginalSapObject
		{
			get { return deposit; }
			private set { deposit = value; }
		}

		public DepositSap(SAPbobsCOM.Deposit __deposit)
		{ this.deposit = __deposit; }
		#endregion

	


		#region IBaseSap Members

		

		private string tokenValue;
		/// <summary>
		/// Stored in this wrapper alone and never passed to the SAP object.
		/// </summary>
		public string Token
		{
			get
			{
			return tokenValue; 
			}
			set
			{ tokenValue = value; }
		}


		#endregion

		#region Deposit Members

		/// <summary>
		///  Unique deposit number (auto-generated)
		/// </summary>
		public int DepositNumber
		{
			get { return this.deposit.DepositNumber; }
		}

		/// <summary>
		///  Property of a current or savings account 
		/// </summary>
		public CylaLia.BaseLayer.DI.BoDepositTypeEnum DepositType
		{
			// Reads convert SAP's enum into the BaseLayer enum and writes convert back, both
			// through ConvertEnum.
			get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDepositTypeEnum>(this.deposit.DepositType); }
			set { this.deposit.DepositType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDepositTypeEnum>(value); }
		}

		/// <summary>
		///  Date of the deposit, present current date as default.
		/// </summary>
		public DateTime DepositDate
		{
			get { return this.deposit.DepositDate; }
			set { this.deposit.DepositDate = value; }
		}

		/// <summary>
		///  Currency of the deposit
		/// </summary>
		public string DepositCurrency
		{
			get { return this.deposit.DepositCurrency; }
			set { this.deposit.DepositCurrency = value; }
		}
		#endregion

	}
}
