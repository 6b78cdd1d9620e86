/*
 * Registers the report layouts configured on the UDO table's report type with the company through
 * the DI business services, and uploads each layout's report file as its template blob.
 * UpdateDocumentLayout drives the work. GetNames finds the report type code by form type and the
 * layout names already stored under it, and each configured layout whose name is absent goes to
 * AddNewDocumentLayout. The report type object and its service are passed by ref, so a layout
 * marked default can set and save the type's default layout as it is added. COM objects obtained
 * in each method are released in finally blocks.
 */
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using CylaLia.BaseLayer.DI;
	using CylaLia.Core2.Connection;
	using CylaLia.Core2.DI.Database;
	using CylaLia.Core2.DI.Tools;

	public abstract partial class UDOManager
	{
        /// <summary>
        /// Creates one layout record, then stores the file's bytes, Base64 encoded, in the Template
        /// field of the RDOC row keyed by the new layout code. The code must exist before the blob
        /// can be keyed to it, so AddReportLayout runs before SetBlob.
        /// </summary>
        private void AddNewDocumentLayout(DocumentLayoutInfo doc, ref ReportType rptTyp, ref ReportTypesService typeService)
		{
			var company = ConnectionHolder.GetCompany(this.Token).GetCompanyService();

			var reportLayoutServ = (ReportLayoutsService)company.GetBusinessService(ServiceTypes.ReportLayoutsService);
			var rptLayout = (ReportLayout)reportLayoutServ.GetDataInterface(ReportLayoutsServiceDataInterfaces.rlsdiReportLayout);
			ReportLayoutParams rptLayParams = null;
			BlobParams blParm = null;
			BlobTableKeySegment segment = null;
			Blob blob = null;
			try
			{
				rptLayout.Author = "CylaLia S.A";
				rptLayout.Category = ReportLayoutCategoryEnum.rlcCrystal;
				rptLayout.Name = doc.LayoutName;
				rptLayout.TypeCode = rptTyp.TypeCode;
				rptLayParams = reportLayoutServ.AddReportLayout(rptLayout);
				// A default layout is written to the report type at once, so the later check in
				// UpdateDocumentLayout finds a default already set and skips its lookup.
				if (doc.Default)
				{
					rptTyp.DefaultReportLayout = rptLayParams.LayoutCode;
					typeService.UpdateReportType(rptTyp);
				}

				blParm = (BlobParams)company.GetDataInterface(CompanyServiceDataInterfaces.csdiBlobParams);
				blParm.Table = "RDOC";
				blParm.Field = "Template";
				segment = blParm.BlobTableKeySegments.Add();
				segment.Name = "DocCode";
				segment.Value = rptLayParams.LayoutCode;

				using (var sr = new System.IO.StreamReader(doc.RptFileName))
				{
					var s = sr.BaseStream;
					// The cast limits the report file to a size that fits in an int.
					var size = (int)s.Length;
					var arrFromFile = new byte[size];
					s.Read(arrFromFile, 0, size);
					blob = (Blob)ConnectionHolder.GetCompany(this.Token).GetCompanyService().GetDataInterface(CompanyServiceDataInterfaces.csdiBlob);
					blob.Content = System.Convert.ToBase64String(arrFromFile, 0, size);
				}

				company.SetBlob(blParm, blob);
			}
			finally
			{
				Memory.ReleaseComObject(blob);
				Memory.ReleaseComObject(segment);
				Memory.ReleaseComObject(blParm);

				Memory.ReleaseComObject(rptLayParams);
                Memory.ReleaseComObject(rptLayout);
				Memory.ReleaseComObject(reportLayoutServ);
				Memory.ReleaseComObject(company);
			}
		}

		/// <summary>
		/// Returns an empty list and an empty Code when no RTYP row matches the form type.
		/// Otherwise Code is the first row's CODE and the list holds every DocName stored under
		/// that code.
		/// </summary>
		private List<string> GetNames(out string Code)
		{
			Code = string.Empty;

			var names = new List<string>();
			var qm = new QueryManager();
			qm.SimpleTableName = "RTYP";
			qm.SetSimpleResultFields(new[] { "CODE" });
			qm.SetSimpleWhereFields(new[] { "FRM_TYPE" });
			var rs = qm.ExecuteSimpleParameters(this.Token, this.UdoTable.ReportType.FormTypeEx);
			if (rs.RecordCount == 0)
			{
				rs.CleanMemory();
				return names;
			}

			Code = rs.Fields.Item(0).Value;
			qm.SimpleTableName = "RDOC";
			qm.SetSimpleResultFields(new[] { "DocName" });
			qm.SetSimpleWhereFields(new[] { "TypeCode" });
			rs = qm.ExecuteSimpleParameters(this.Token, Code);
			while (!rs.EoF)
			{
				names.Add(rs.Fields.Item(0).Value);
				rs.MoveNext();
			}

			rs.CleanMemory();
			return names;
		}

		public void UpdateDocumentLayout()
		{
			CylaLia.BaseLayer.DI.ReportTypesService typeService = null;
			ReportTypeParams typeParams = null;
			ReportType rptType = null;
			CompanyService cmpnyService = null;

			try
			{
                string code = string.Empty;
				var names = this.GetNames(out code);
				// This query is deferred, so it is re-evaluated by Count and by each Contains in
				// the loop below. It always reads the same names list, so its results stay stable.
				// Example: stored {A}, configured {A, B} yields {B}.
				var newNames = this.UdoTable.ReportType.Layouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);
				var added = newNames.Count();

				cmpnyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
				typeService = cmpnyService.GetBusinessService(ServiceTypes.ReportTypesService) as ReportTypesService;
				typeParams = (ReportTypeParams)typeService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportTypeParams);
				typeParams.TypeCode = code;
				rptType = typeService.GetReportType(typeParams);
				foreach (var record in this.UdoTable.ReportType.Layouts)
				{
					if (newNames.Contains(record.LayoutName))
					{
						this.AddNewDocumentLayout(record, ref rptType, ref typeService);
					}
				}

				// This is a fallback for when the type still has no default, for instance when the
				// default layout already existed and was skipped above. Its DocCode is then looked
				// up by type code and layout name.
				if (string.IsNullOrEmpty(rptType.DefaultReportLayout) && this.UdoTable.ReportType.Layouts.Any(p => p.Default))
				{
					var doc = this.UdoTable.ReportType.Layouts.FirstOrDefault(p => p.Default);
					if (doc != null)
					{
						var docCode = QueryManager.ExecuteSimpleQuery<string>(this.Token, "RDOC", "DocCode", new[] {"TypeCode", "DocName"}, code, doc.LayoutName);
						if (!string.IsNullOrEmpty(docCode))
						{
							rptType.DefaultReportLayout = docCode;
							typeService.UpdateReportType(rptType);
						}
					}
				}
			}
			finally
			{
				// Released in roughly the reverse order of acquisition.
				Memory.ReleaseComObject(rptType);
				Memory.ReleaseComObject(typeParams);
				Memory.ReleaseComObject(typeService);

				Memory.ReleaseComObject(cmpnyService);
			}
		}
	}
}
