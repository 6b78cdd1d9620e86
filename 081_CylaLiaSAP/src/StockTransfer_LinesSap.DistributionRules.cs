/*
 * Exposes distribution rules two to five, the base document type and the base line of a stock
 * transfer line by reading and writing the matching members of the wrapped SAPbobsCOM line object
 * stocktransfer_lines. Every accessor passes the value straight through, except BaseType, which is
 * converted between the base layer's enum and the SAPbobsCOM enum in both directions.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class StockTransfer_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransfer_Lines
    {
		/// <summary> Distribution Rule 2
		///</summary>
		public string DistributionRule2
		{
			// No value is kept here; each read and write goes to the wrapped line object.
			get
			{
				return stocktransfer_lines.DistributionRule2;
			}
			set
			{
				stocktransfer_lines.DistributionRule2= value;
			}
		}

		/// <summary> Distribution Rule 3
		///</summary>
		public string DistributionRule3
		{
			get
			{
				return stocktransfer_lines.DistributionRule3;
			}
			set
			{
				stocktransfer_lines.DistributionRule3= value;
			}
		}

		/// <summary> Distribution Rule 4
		///</summary>
		public string DistributionRule4
		{
			get
			{
				return stocktransfer_lines.DistributionRule4;
			}
			set
			{
				stocktransfer_lines.DistributionRule4= value;
			}
		}

		/// <summary> Distribution Rule 5
		///</summary>
		public string DistributionRule5
		{
			get
			{
				return stocktransfer_lines.DistributionRule5;
			}
			set
			{
				stocktransfer_lines.DistributionRule5= value;
			}
		}

		///<summary>Base Type
		///</summary>
		public CylaLia.BaseLayer.DI.InvBaseDocTypeEnum BaseType
		{
			get
			{
				// The SAPbobsCOM value is turned into the base layer's InvBaseDocTypeEnum by the
				// generic ConvertEnum helper.
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.InvBaseDocTypeEnum>(stocktransfer_lines.BaseType); 
			}
			set
			{
				// The same helper converts in the other direction, into SAPbobsCOM's enum, before
				// the value is stored.
				stocktransfer_lines.BaseType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InvBaseDocTypeEnum>(value); 
			}
		}

		///<summary>Row line number in base document.
		///</summary>
		public int BaseLine
		{
			get
			{
				return stocktransfer_lines.BaseLine;
			}
			set
			{
				stocktransfer_lines.BaseLine = value;
			}
		}
	}
}
