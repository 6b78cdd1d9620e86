/*
 * Wraps a SAP Business One DI API TaxCodeDeterminationTCDPeriod COM object behind the CylaLia
 * interface. The dates and tax code read and write straight through to the wrapped object.
 * ByUsages is wrapped on first read and recorded in the inherited disposables list. DisposeImp
 * releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDPeriod))]
	internal class TaxCodeDeterminationTCDPeriodSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriod, IDisposable, IBaseSap
	{
		private SAPbobsCOM.TaxCodeDeterminationTCDPeriod taxcodedeterminationtcdperiod;
		public SAPbobsCOM.TaxCodeDeterminationTCDPeriod OriginalSapObject { get { return taxcodedeterminationtcdperiod; } private set { taxcodedeterminationtcdperiod = value; } }

		public TaxCodeDeterminationTCDPeriodSap(SAPbobsCOM.TaxCodeDeterminationTCDPeriod __taxcodedeterminationtcdperiod)
		{
			this.taxcodedeterminationtcdperiod = __taxcodedeterminationtcdperiod;
		}

		/// <summary>
		/// Backs Token, which lives only in this wrapper and is never passed to the SAP object.
		/// </summary>
		private string rni;
		public string Token
		{
			get
			{
				return this.rni;
			}
			set
			{
				this.rni = value;
			}
		}

		/// <summary>
		/// Read-only here, so the identifier can only come from the SAP object.
		/// </summary>
		public int AbsId
		{
			get
			{
				return this.taxcodedeterminationtcdperiod.AbsId;
			}
		}

		public System.DateTime EffectFrom
		{
			get
			{
				return this.taxcodedeterminationtcdperiod.EffectFrom;
			}
			set
			{
				this.taxcodedeterminationtcdperiod.EffectFrom = value;
			}
		}

		public System.DateTime EffectTo
		{
			get
			{
				return this.taxcodedeterminationtcdperiod.EffectTo;
			}
			set
			{
				this.taxcodedeterminationtcdperiod.EffectTo = value;
			}
		}

		public string TaxCode
		{
			get
			{
				return this.taxcodedeterminationtcdperiod.TaxCode;
			}
			set
			{
				this.taxcodedeterminationtcdperiod.TaxCode = value;
			}
		}

		private TaxCodeDeterminationTCDByUsages byusages;
		public TaxCodeDeterminationTCDByUsages ByUsages
		{
			get
			{
				// The wrapper is created once and cached, so it is added to disposables only on
				// the first read.
				if (byusages == null)
				{
					byusages = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDByUsages>(this.taxcodedeterminationtcdperiod.ByUsages, this);
					// The lambda re-reads ByUsages from whatever object the field holds at call
					// time, not the one captured now.
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = byusages,
						GetOriginSAPValueMethod = () => { return this.taxcodedeterminationtcdperiod.ByUsages; },
						NameProperty = "ByUsages"
					});
				}

				return byusages;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.taxcodedeterminationtcdperiod.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns; if that call throws, Execute is
			// skipped.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			// ToXMLString and GetXMLSchema do not call Execute, unlike the XML file and string
			// methods.
			return this.taxcodedeterminationtcdperiod.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return this.taxcodedeterminationtcdperiod.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			this.taxcodedeterminationtcdperiod.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			this.taxcodedeterminationtcdperiod.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// With the field null, any later property or method call on this wrapper throws
			// NullReferenceException.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return taxcodedeterminationtcdperiod;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts at runtime, so an object of another type throws when
			// assigned rather than at compile time.
			taxcodedeterminationtcdperiod = (dynamic)newObject;
		}
	}
}
