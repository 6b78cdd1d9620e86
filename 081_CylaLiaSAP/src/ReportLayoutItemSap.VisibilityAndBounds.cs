/*
 * Forwards a report layout item's visibility, zero suppression, position and size to the wrapped
 * COM object `reportlayoutitem`, reading and writing it live on each access. The enum properties
 * are converted to and from the `SAPbobsCOM` enum.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem, IDisposable, IBaseSap

	{
		public BoYesNoEnum Visible
		{
			// Reads convert the COM enum to the local `BoYesNoEnum`, and the setter does the
			// reverse, so callers never see the `SAPbobsCOM` type.
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.Visible);
			set => reportlayoutitem.Visible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		public BoYesNoEnum SuppressZeros
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.SuppressZeros);
			set => reportlayoutitem.SuppressZeros = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		/// <summary>
		/// Bounds pass straight through as ints with no range check here.
		/// </summary>
		public int Left
		{
			get => reportlayoutitem.Left;
			set => reportlayoutitem.Left = value;
		}

		public int Top
		{
			get => reportlayoutitem.Top;
			set => reportlayoutitem.Top = value;
		}

		public int Width
		{
			get => reportlayoutitem.Width;
			set => reportlayoutitem.Width = value;
		}

		public int Height
		{
			get => reportlayoutitem.Height;
			set => reportlayoutitem.Height = value;
		}
	}
}
