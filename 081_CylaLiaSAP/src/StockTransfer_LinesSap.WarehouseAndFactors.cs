/*
 * Exposes the serial number, warehouse, project and three factor values of a stock transfer line
 * by passing each get and set straight through to the wrapped stocktransfer_lines object, with no
 * caching, so reads show that object's current values.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
partial class StockTransfer_LinesSap
{

	/// <summary>
	/// Strings are passed through as given, null or empty included, with no trimming or checks
	/// here.
	/// </summary>
	public string SerialNumber { get { return stocktransfer_lines.SerialNumber; } set { stocktransfer_lines.SerialNumber = value; } }

	public string WarehouseCode { get { return stocktransfer_lines.WarehouseCode; } set { stocktransfer_lines.WarehouseCode = value; } }

	public string ProjectCode { get { return stocktransfer_lines.ProjectCode; } set { stocktransfer_lines.ProjectCode = value; } }

	/// <summary>
	/// Factor, Factor2 and Factor3 are copied unchanged in both directions; no range check is made,
	/// so zero or negative values reach the wrapped line as given.
	/// </summary>
	public double Factor { get { return stocktransfer_lines.Factor; } set { stocktransfer_lines.Factor = value; } }

	public double Factor2 { get { return stocktransfer_lines.Factor2; } set { stocktransfer_lines.Factor2 = value; } }

	public double Factor3 { get { return stocktransfer_lines.Factor3; } set { stocktransfer_lines.Factor3 = value; } }
}
}
