/*
 * Exposes production order header fields by reading and writing the matching members of the
 * wrapped productionorders object, with no local copies. Only Lines keeps state: it builds its
 * wrapper on first access and registers it in disposables. Printed is converted to the layer's own
 * yes/no enum type.
 */
namespace CylaLia.SAP
{
	using System;
	internal partial class ProductionOrdersSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.ProductionOrders, IDisposable, global::CylaLia.BaseLayer.IBaseSap {
		/// <summary>
		/// Read-only pass-through, so every read goes to the underlying object.
		/// </summary>
		public string InventoryUOM {
			get {
				return this.productionorders.InventoryUOM;
			}
		}
		public string JournalRemarks {
			get {
				return this.productionorders.JournalRemarks;
			}
			set {
				this.productionorders.JournalRemarks = value;
			}
		}
		public int TransactionNumber {
			get {
				return this.productionorders.TransactionNumber;
			}
		}
		public DateTime CreationDate {
			get {
				return this.productionorders.CreationDate;
			}
		}
		public global::CylaLia.BaseLayer.DI.ProductionOrders_Lines Lines {
			get {
				// The null check means the wrapper and its descriptor are created once, so
				// repeated reads don't register duplicates in disposables.
				if ((this.lines == null)) {
					this.lines = global::CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProductionOrders_Lines>(this.productionorders.Lines, this);
					this.disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor() {
                        BaseObject = this.lines,
                        GetOriginSAPValueMethod = () => (this.productionorders.Lines),
                        NameProperty = "Lines"
                        });
				}
				return this.lines;
			}
		}
		public global::CylaLia.BaseLayer.DI.BoYesNoEnum Printed {
			get {
				// ConvertEnum maps the underlying yes/no value onto BoYesNoEnum.
				return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(this.productionorders.Printed);
			}
		}
		public string DistributionRule {
			get {
				return this.productionorders.DistributionRule;
			}
			// Setters write straight through without validation.
			set {
				this.productionorders.DistributionRule = value;
			}
		}
		public string Project {
			get {
				return this.productionorders.Project;
			}
			set {
				this.productionorders.Project = value;
			}
		}
		public string DistributionRule2 {
			get {
				return this.productionorders.DistributionRule2;
			}
			set {
				this.productionorders.DistributionRule2 = value;
			}
		}
		public string DistributionRule3 {
			get {
				return this.productionorders.DistributionRule3;
			}
			set {
				this.productionorders.DistributionRule3 = value;
			}
		}
	}
}
