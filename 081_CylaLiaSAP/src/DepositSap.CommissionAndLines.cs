/*
 * Exposes the commission, tax and deposit-account settings and the check, credit and BOE line
 * collections of the wrapped SAP deposit object. Scalar values pass straight through to and from
 * that object, and the account type is converted between the base-layer enum and the SAPbobsCOM
 * enum. Each line collection is wrapped lazily on first read, cached in a field, and registered in
 * the shared disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	internal partial class DepositSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Deposit, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		public string CommissionAccount
		{
			get
			{
				return this.deposit.CommissionAccount;
			}
			set
			{
				this.deposit.CommissionAccount = value;
			}
		}
		public double Commission
		{
			get
			{
				return this.deposit.Commission;
			}
			set
			{
				this.deposit.Commission = value;
			}
		}
		public DateTime CommissionDate
		{
			get
			{
				return this.deposit.CommissionDate;
			}
			set
			{
				this.deposit.CommissionDate = value;
			}
		}
		public string TaxCode
		{
			get
			{
				return this.deposit.TaxCode;
			}
			set
			{
				this.deposit.TaxCode = value;
			}
		}
		public CylaLia.BaseLayer.DI.BoDepositAccountTypeEnum DepositAccountType
		{
			get
			{
				// The getter converts the SAP value into the base-layer enum, and the setter
				// converts in the opposite direction, so callers never handle SAPbobsCOM types.
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDepositAccountTypeEnum>(this.deposit.DepositAccountType);
			}
			set
			{
				this.deposit.DepositAccountType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDepositAccountTypeEnum>(value);
			}
		}
		public CylaLia.BaseLayer.DI.CheckLines Checks
		{
			get
			{
				// The null check means the wrapper is built, and its descriptor added to
				// disposables, only once per instance; later reads return the cached wrapper.
				if (this.checks == null)
				{
					this.checks = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLines>(this.deposit.Checks, this);
					// The descriptor records the wrapper, a delegate that reads the deposit's
					// Checks again each time it is called, and the property name.
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = this.checks,
						GetOriginSAPValueMethod = delegate
						{
							return this.deposit.Checks;
						},
						NameProperty = "Checks"
					});
				}
				return this.checks;
			}
		}
		public CylaLia.BaseLayer.DI.CreditLines Credits
		{
			get
			{
				// This follows the same one-time wrap and register steps as Checks, for the credit
				// lines.
				if (this.credits == null)
				{
					this.credits = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLines>(this.deposit.Credits, this);
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = this.credits,
						GetOriginSAPValueMethod = delegate
						{
							return this.deposit.Credits;
						},
						NameProperty = "Credits"
					});
				}
				return this.credits;
			}
		}
		public CylaLia.BaseLayer.DI.BOELines BOEs
		{
			get
			{
				// This follows the same steps for the BOE lines.
				if (this.boes == null)
				{
					this.boes = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOELines>(this.deposit.BOEs, this);
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = this.boes,
						GetOriginSAPValueMethod = delegate
						{
							return this.deposit.BOEs;
						},
						NameProperty = "BOEs"
					});
				}
				return this.boes;
			}
		}
	}
}
