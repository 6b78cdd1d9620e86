/*
 * Creates, announces printing of, and rolls back license plates kept in the CT_WMS_OSTU user
 * table, all through the WMSConnection passed to the constructor. Construction stores that
 * connection and then registers a CT_WMS_OSTU code generator in the OpenNETCF root work item.
 * NewSU builds an unsaved plate from an XML template, giving it a new code and optionally an SSCC.
 * UndoLastSU loads an existing plate by its U_Code, drops its last item rows, and then either
 * updates the plate or deletes it.
 */
#region

using System;
using System.Linq;
using System.Collections.Generic;

using CylaLia.Base.Tools;
using CylaLia.Tools;
using CylaLia.Base.Tools.SSCC;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using CylaLia.WebAPI.Tools;

using CylaLia.WebAPI.Model.BO;
using System.Xml.Serialization;
using System.Linq.Expressions;
using CylaLia.Base.Extensions.SU;

#endregion

namespace CylaLia.Base.SU {
	public partial class SUManager {
		public string docType;
		private NLog.Logger _log = NLog.LogManager.GetLogger("CylaLia WMS Server");
		#region Constructor

		public SUManager(WMSConnection conn) {
			Connection = conn;
			// Runs after Connection is set; the generator is added under the key only if that key
			// is not already present.
			SUManagerInit();
		}

		#endregion Constructor

		#region Init methods

		public void SUManagerInit() {
			if (!OpenNETCF.IoC.RootWorkItem.Items.Contains("CT_WMS_OSTU")) {
				OpenNETCF.IoC.RootWorkItem.Items.Add(new CodeGenerator("CT_WMS_OSTU", 30), "CT_WMS_OSTU");
			}
		}

		#endregion Init methods

		#region Public Properties

		public WMSConnection Connection { get; set; }

		#endregion Public Properties

		#region SU methods

		/// <summary>
		/// Create new not saved LicensePlate
		/// </summary>
		/// <param name="generateSSCC"></param>
		public LicensePlate NewSU(bool generateSSCC = true, string transaction = "", string baseDocEntry = "", string cardCode = "", string whsCode = "") {
			LicensePlate su = null;

			XmlSerializer xmlSerializer = BusinessItemTools.BusinessObjectSerializer;
			string filePath = CylaLia.Tools.FileTools.GetBusinessObjectsFolder();
			filePath = System.IO.Path.Combine(filePath, "LicensePlates\\BOLicensePlate.xml");
			BusinessObject bo = null;
			// The template is read from disk on every call, so each new plate is built from its
			// own deserialized BusinessObject.
			using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(filePath))
				bo = (BusinessObject)xmlSerializer.Deserialize(xmlReader);
			
			var newCode = CodeGenerator.GetGenerator_CT_WMS_OSTU_UCode(Connection).GenerateCode(Connection);
			su = new LicensePlate(bo);
			// The same generated value is written to Code, U_Code and SUCode.
			su["Code"] = newCode;
			su["U_Code"] = newCode;
			su["SUCode"] = newCode;
			su["DocumentType"] = "SU";
			if (generateSSCC) {
				SSCCTools sscc = new SSCCTools();
				// The transaction, base document, card and warehouse arguments are only used here,
				// when an SSCC is requested.
				su["SSCC"] = sscc.GenerateSSCC(Connection, transaction, baseDocEntry, cardCode, whsCode);
			}
			// Adds an empty "Items" child collection for the plate's item lines; InDB false then
			// marks the plate as not yet saved.
			su.Childs.Add(new SubBusinessItem { Id = "Items" });
			su["InDB"] = false;
			return su;
		}

		#endregion SU methods

		#region SUManager Printing Event

		public delegate void SUDocPrintDelegate(object sender, EventArgs e);

		public event SUDocPrintDelegate SUDocPrintigSend;

		public event SUDocPrintDelegate SUListItemPrintigSend;

		public void FireSUDocPrintEvent(EventArgs oEventArgs) {
			//Expose the event
			if ((oEventArgs != null) && (SUDocPrintigSend != null)) {
				// Handlers run only when the args are not null and at least one handler is
				// subscribed; otherwise the call does nothing.
				SUDocPrintigSend(this, oEventArgs);
			}
		}

		public void FireSUListItemPrintEvent(EventArgs oEventArgs) {
			//Expose the event
			if ((oEventArgs != null) && (SUListItemPrintigSend != null)) {
				SUListItemPrintigSend(this, oEventArgs);
			}
		}

		#endregion SUManager Printing Event

		public void UndoLastSU(WebAPI.Model.BusinessItem.BusinessItem bi, string suCode, int numOfCreates) {
			var company = Connection.Company.GetCompanyService();
			var generalService = company.GetGeneralService("CT_WMS_OSTU");
			BaseLayer.DI.GeneralData generalData;
			BaseLayer.DI.GeneralDataCollection stuData;
            string suId = string.Empty;

			try {
				BaseLayer.DI.GeneralDataParams suFindParam;
				// For an unknown plate code the method returns without changes, and the finally
				// block still disposes the company service.
				if (this.Connection.SUExistsSUCode(suCode)) {
					suFindParam = (BaseLayer.DI.GeneralDataParams)generalService.GetDataInterface(BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralDataParams);
                    // Looks up the row key from U_Code, doubling single quotes so the value stays
                    // inside the SQL literal.
                    suId = Connection.ExecuteScalar<string>($"SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{suCode.Replace("'", "''")}'");
                    suFindParam.SetProperty("Code", suId);
					generalData = generalService.GetByParams(suFindParam);
				} else {
					return;
				}
                
                stuData = generalData.Child("CT_WMS_STU1");
                
                int index = 0;
                for (int j = 0; j < numOfCreates; j++)
                {
                    // Each pass removes the current last row. With 3 rows and numOfCreates 2, rows
                    // 2 and 1 go and index ends at 1, so the plate is updated. With 1 row and
                    // numOfCreates 1, index ends at 0 and the plate is deleted.
                    index = stuData.Count - 1;
                    stuData.Remove(index);
                }                

                if (index == 0)
                {
                    // SU does not contain any items
                    generalService.Delete(suFindParam);
                    _log.Info("Pick Receipt - Undo Last Picked. SU Code: {0}, Item Code: {1}", suCode, bi["ItemCode"]);
                }
                else
				{
					generalService.Update(generalData);
				}
                // The company error code is checked after either the delete or the update and is
                // raised as an exception.
                if (Connection.Company.GetLastErrorCode() > 0) {
					throw new Exception(string.Format("License plate saving error with SAP code: {0} and message: {1}", Connection.Company.GetLastErrorCode(), Connection.Company.GetLastErrorDescription()));
				}
			} finally {
				((IDisposable)company).Dispose();
			}
		}        
	}
}
