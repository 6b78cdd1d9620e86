/*
 * Wraps an additional batch details record stored as a user-defined object. The constructor
 * registers two child collections, the UDO and table names, and extra data-source fields. Lookups
 * build a key from an item code plus a system or batch number and load the record by it. Adding is
 * refused unless the call comes from DI and both item code and a positive system number are set. A
 * static helper fills a quality control report grid from a query.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CylaLia.Core.AppEngine.Jobs;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Generators;
using static CylaLia.ProcessForce.API.Queries.Query;

using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails {
	internal partial class AdditionalBatchDetails : UDOBean, IAdditionalBatchDetails {

		public int GetByItemCodeAndSysNumber(string ItemCode, int SysNumber) {
			string code = GetAdtCode(ItemCode, SysNumber);

			return GetByKey(code);
		}

		public int GetByItemCodeAndDistNumber(string ItemCode, string DistNumber) {
			string code = GetAdtCode(ItemCode, DistNumber);

			return GetByKey(code);
		}

		public AdditionalBatchDetails() {
			this.Childs = new Dictionary<string, ChildBeans>();
			this.Childs.Add("idtPrpMtx", new AdditionalBatchDetailsProperties(true, this));
			this.Childs.Add("attMtx", new AdditionalBatchDetailsAttachments(true, this));

			this.NewMechanism = true;
			this.ChildDictionary = new Dictionary<string, string>();

			// ChildDictionary maps child table names to the keys registered in Childs, so both
			// sets of keys must match.
			this.ChildDictionary.Add("CT_PF_ABT1", "idtPrpMtx");
			this.ChildDictionary.Add("CT_PF_ABT6", "attMtx");


			this.UDOCode = "CT_PF_AdditonalBatch";
			this.TableName = "CT_PF_OABT";
			Core.Structures.UDSDeclaration DS1 = new Core.Structures.UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(string));
			UDSDeclaration.Add(DS1);
			Core.Structures.UDSDeclaration DS2 = new Core.Structures.UDSDeclaration("DS_MnfDocNum", "MnfDocNum", typeof(string));
			UDSDeclaration.Add(DS2);
			Core.Structures.UDSDeclaration DS3 = new Core.Structures.UDSDeclaration("DS_BaseDocNum", "BaseDocNum", typeof(string));
			UDSDeclaration.Add(DS3);
			Core.Structures.UDSDeclaration DS4 = new Core.Structures.UDSDeclaration("Cost", "Cost", typeof(double));
			UDSDeclaration.Add(DS4);
			// Only the three string fields are treated as dynamic; Cost is declared as a data
			// source but left out here.
			List_DynamicFields = new Dictionary<string, string>();
			List_DynamicFields.Add("DS_ItemName", "ItmNamDs");
			List_DynamicFields.Add("DS_MnfDocNum", "MnfDocNum");
			List_DynamicFields.Add("DS_BaseDocNum", "BaseDocNum");
		}

		protected override bool BeforeAdd() {
			bool IsOK = true;
			base.BeforeAdd();
			// The code is generated and assigned before the checks below, so Code and Name are
			// already set even when the add then throws.
			String code = GenerateCode();
			this.Code = code;
			this.Name = code;

			if (!FromDI)
				throw new NotAuthorizedCallException("Cant use This Methood");

			if (string.IsNullOrEmpty(U_ItemCode) || U_SysNumber <= 0)
				throw new ItemCodeOrSystemNumberMissMuchException();

			return IsOK;
		}

		public override void AfterUpdate(bool sucess) {
			base.AfterUpdate(sucess);

			// The synchronizer action runs only after a successful update.
			if (sucess)
				AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "AdditionalBatchDetailsSynchronizerEB", new Action(() => Generators.AdditionalBatchDetailsGenerator.SynchronizeAddToSap(this)), true);
		}


		internal static void LoadQualityControlReport(DataTables dts, string ItemCode, string DistNumber) {
			SAPbouiCOM.DataTable morD = dts.Item("morDT");
			SAPbouiCOM.DataTable temp = dts.Item("copy");
			temp.ExecuteQuery(QualityControlQueries.BatchDetailsQualityControlReportQuery(string.Empty, ItemCode, DistNumber));
			// A DocEntry of 0 in the first row means no report, so morDT is emptied instead of
			// loaded.
			if(temp.GetValue("DocEntry",0) == 0) {
				morD.Rows.Clear();
				return;
			}
			// Rows are copied from the scratch table into morDT through a data-only XML
			// round-trip.
			string ss = temp.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
			morD.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, ss);
		}
	}
}
