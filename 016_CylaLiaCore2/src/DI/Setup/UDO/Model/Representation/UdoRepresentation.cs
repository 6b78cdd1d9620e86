/*
 * Holds a flat set of settable values describing one object, plus two lists of nested records,
 * ChildTable and FindColumn. It has no logic beyond starting both lists empty, so callers fill
 * every property and list entry directly.
 */
namespace CylaLia.Core2.DI.Setup.UDO.Model.Representation {
	public class UdoRepresentation {
		/// <summary>
		/// Both lists start empty rather than null so callers can add entries straight away. Their
		/// public setters can still replace them with another list or null.
		/// </summary>
		public UdoRepresentation() {
			Childs = new System.Collections.Generic.List<ChildTable>();
			FindColumns = new System.Collections.Generic.List<FindColumn>();
		}

		public string Code {
			get; set;
		}
		public string Name {
			get; set;
		}
		public string TableName {
			get; set;
		}
		public string LogName {
			get; set;
		}
		public string Type {
			get; set;
		}
		public bool MngSeries {
			get; set;
		}
		public bool CanDelete {
			get; set;
		}
		public bool CanClose {
			get; set;
		}
		public bool CanCancel {
			get; set;
		}
		public string ExtName {
			get; set;
		}
		public bool CanFind {
			get; set;
		}
		public bool CanYrTrnsf {
			get; set;
		}
		public bool CanDelForm {
			get; set;
		}
		public bool CanLog {
			get; set;
		}
		public bool OvrWrtDll {
			get; set;
		}
		public bool UIDFormat {
			get; set;
		}
		public bool CanArchive {
			get; set;
		}
		public bool MenuItem {
			get; set;
		}
		public string MenuCapt {
			get; set;
		}
		public int FatherMenu {
			get; set;
		}
		public int Position {
			get; set;
		}
		public bool CanNewForm {
			get; set;
		}
		public bool IsRebuild {
			get; set;
		}
		public string NewFormSrf {
			get; set;
		}
		public string MenuUid {
			get; set;
		}

		/// <summary>
		/// Nothing here checks that SonNum values are unique, contiguous or ordered; entries keep
		/// the order they were added in.
		/// </summary>
		public System.Collections.Generic.List<ChildTable> Childs {
			get; set;
		}

		/// <summary>
		/// As with Childs, ColumnNum values are stored as given, with no uniqueness or ordering
		/// check.
		/// </summary>
		public System.Collections.Generic.List<FindColumn> FindColumns {
			get; set;
		}

		public class ChildTable {
			public string Code {
				get; set;
			}
			public int SonNum {
				get; set;
			}
			public string TableName {
				get; set;
			}
			public string LogName {
				get; set;
			}
			public string SonName {
				get; set;
			}
		}
		public class FindColumn {
			public string Code {
				get; set;
			}
			public int ColumnNum {
				get; set;
			}
			public string ColAlias {
				get; set;
			}
			public string ColumnDesc {
				get; set;
			}
		}

	}
}
