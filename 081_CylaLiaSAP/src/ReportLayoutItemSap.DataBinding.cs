/*
 * Exposes report layout item properties by passing each getter and setter straight through to the
 * wrapped reportlayoutitem object. DisplayDescription is the one exception: it converts between
 * the layer's BoYesNoEnum and the SAPbobsCOM enum with Wrapper.ConvertEnum.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using System;
using NLog;
using SAPbobsCOM;
using PostSharp;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
	internal partial class ReportLayoutItemSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayoutItem
	{
		public  string String
		{
			get
			{
				return reportlayoutitem.String;
			}
			set
			{
				reportlayoutitem.String = value;
			}
		}

		public int VariableNumber
		{
			get
			{
				return reportlayoutitem.VariableNumber;
			}
			set
			{
				reportlayoutitem.VariableNumber = value;
			}
		}

		public string TableName
		{
			get
			{
				return reportlayoutitem.TableName;
			}
			set
			{
				reportlayoutitem.TableName = value;
			}
		}

		public string FieldName
		{
			get
			{
				return reportlayoutitem.FieldName;
			}
			set
			{
				reportlayoutitem.FieldName = value;
			}
		}

		/// <summary>
		/// The getter converts to the layer's enum and the setter converts to the SAPbobsCOM enum,
		/// so callers never handle SAPbobsCOM types.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayDescription
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.DisplayDescription);
			}
			set
			{
				reportlayoutitem.DisplayDescription = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		/// <summary>
		/// Integer values pass through unchanged, with no range check here.
		/// </summary>
		public int Editable
		{
			get
			{
				return reportlayoutitem.Editable;
			}
			set
			{
				reportlayoutitem.Editable = value;
			}
		}
	}
}
