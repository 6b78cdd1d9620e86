/*
 * Defines a meter-reading document object, stored in CT_PF_OMRD with one child table CT_PF_MRD1
 * and gated by the CMMS licence. Changing the series reloads the document number from the series
 * table. Adding or updating first defaults the series, validates and sets the date, then opens a
 * transaction if none is open. The matching After step runs UpdateCheckPoint, ends that
 * transaction, and on a UI connection refreshes the linked maintenance order form.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.UI;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
	[RequireLicence(RequiredLicenceType.CMMS)]
	partial class MeterReading : UDOBean, IMeterReading
	{
		PhysicalMeterCharacteristics physicalMeterCharacteristics = new PhysicalMeterCharacteristics();
		
		public MeterReading()
		{
			NewMechanism = true;
			DocumentType = UDOTypes.Document;

			ChildDictionary = new Dictionary<string, string>
			{
				{"CT_PF_MRD1", "CT_PF_MRD1"},
			};

			UDOCode = "CT_PF_MeterRead";
			TableName = "CT_PF_OMRD";

			List_DynamicFields = new Dictionary<string, string>();

			Childs = new Dictionary<string, ChildBeans>(1)
			{
				{"CT_PF_MRD1", new Inheritence(true, this)},
			};

			// Property changes are routed through this handler, which reacts only to Series.
			ValueChanged += MeterReading_ValueChanged;
		}

		void MeterReading_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			switch (eventArgs.PropertyName)
			{
				case "Series":
					MeterReading_SeriesChanged(sender, eventArgs);
					break;
			}
		}

		void MeterReading_SeriesChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			QueryManager qm = new QueryManager();
			qm.SimpleTableName = "NNM1";
			qm.SetSimpleResultFields("NextNumber");
			qm.SetSimpleWhereFields(nameof(Series));
			// Reads NNM1 for the row whose Series equals the new value and uses its NextNumber as
			// DocNum.
			using (var rs = qm.ExecuteSimpleParameters(Token, Series))
			{
				if (rs.RecordCount == 0)
				{
					DocNum = 0;
				}

				DocNum = (int)rs.Fields.Item("NextNumber").Value;
			}
		}

		/// <summary>
		/// True only for a Physical meter that also has a physical code; a whitespace-only code
		/// counts as none.
		/// </summary>
		bool IsPhysicalMeter => U_Meter == Meter.Physical && !string.IsNullOrWhiteSpace(U_PhysicalMICode);

		public void SetDefaultSeries()
		{
			int series = 0;
			int nextNumber = 0;

			// Only a zero Series is replaced, so a series already chosen keeps its DocNum.
			if (this.Series == 0)
			{
				series = DocumentsHelper.GetDefaultSeriesForDocument(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token), UDOCode, out nextNumber);
				this.Series = series;
				this.DocNum = nextNumber;
			}
		}

		protected override bool BeforeAdd()
		{
			this.SetDefaultSeries();
			this.CheckNotClosedDocuments();
			this.Validate();
			this.SetDate(true);
			
			// A transaction opened by the caller is reused; otherwise one starts here, so it spans
			// the base save and is ended in AfterAdd.
			if (!CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
			{
				CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
			}

			var result = base.BeforeAdd();
			return result;
		}

		public override void AfterAdd(bool sucess)
		{
			try
			{
				
				bool commit = false;
				try
				{
					if (sucess)
					{
						// Falls back to GetLastDocEntry when the save left the key unset, so
						// DocEntry is filled before UpdateCheckPoint runs.
						if (DocEntry == 0)
						{
							DocEntry = GetLastDocEntry();
						}
						
						UpdateCheckPoint();
					}
					// commit stays false only when the steps above throw; the finally block then
					// rolls the open transaction back instead of committing it.
					commit = true;
				}
				catch (Exception exc)
				{
					throw new Exception(exc.Message, exc);
				}
				finally
				{
					if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
					{
						CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, commit ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
					}
				}


				// The order screen is refreshed only after a commit, on a UI connection, and
				// once no transaction is open, so it shows committed data.
				if (commit && CylaLia.Core.Connection.ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI && !CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
				{
					FormOpener.FindFormAndRefresh("CT_PF_MainOrd", "@CT_PF_OMTR", "DocEntry", this.U_MaintenanceOrder.ToString(), ObjectTypes.MaintenanceOrder);
				}

				base.AfterAdd(sucess);
			}
			catch (Exception)
			{
				throw;
			}
		}

		protected override bool BeforeUpdate()
		{
			// Unlike BeforeAdd, no closed-document check runs before an update.
			this.SetDefaultSeries();
			this.Validate();
			this.SetDate(true);

			if (!CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
			{
				CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
			}

			var result = base.BeforeUpdate();
			return result;
		}

		public override void AfterUpdate(bool sucess)
		{
			try
			{
				bool commit = false;
				try
				{
					if (sucess)
					{
						// DocEntry is already known on update, so only the check point is
						// refreshed before the transaction ends.
						UpdateCheckPoint();
					}
					commit = true;
				}
				catch (Exception exc)
				{
					throw new Exception(exc.Message, exc);
				}
				finally
				{
					if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
					{
						CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, commit ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
					}
				}


				if (commit && CylaLia.Core.Connection.ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI && !CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
				{
					FormOpener.FindFormAndRefresh("CT_PF_MainOrd", "@CT_PF_OMTR", "DocEntry", this.U_MaintenanceOrder.ToString(), ObjectTypes.MaintenanceOrder);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
