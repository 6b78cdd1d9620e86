
/*
 * Holds warehouse and bin location data, and builds Description on each read; for example, WhsCode
 * "01" and WhsName "Main" give "01 - Main".
 */
namespace CylaLia.PDC.Data.Model.PickAndPack
{
	public class WarehouseData
	{
		public string WhsCode { get; set; }

		public string WhsName { get; set; }

		public string Description {
			get
			{ return string.Format("{0} - {1}", WhsCode, WhsName);}
		}
	}

	public class BinLocationData
	{
		public int AbsEntry { get; set; }

		public string  BinCode { get; set; }

		public string Description { get { return string.Format("{0}", BinCode); } }
	}
}
