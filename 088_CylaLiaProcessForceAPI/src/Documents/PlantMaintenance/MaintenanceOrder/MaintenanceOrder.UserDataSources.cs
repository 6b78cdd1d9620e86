/*
 * Fills the display-only fields of a maintenance order after its data is loaded: source document
 * series and numbers, duration and hours-per-day values, task estimated durations, the parent
 * item, the schedule line code and the same duration values on each route line, and then refreshes
 * the checklist on the form. UpdateChecklistDataSources works on either the order's checklists or
 * its route checklists. It gathers the distinct codes for each kind of checkpoint and builds one
 * lookup set per kind, skipping any kind that has no codes. It then writes the entry type, meter
 * unit, physical code and unit of measure onto each line.
 */
using SAPbouiCOM;
using SAPbobsCOM;
using DataTable = System.Data.DataTable;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
	internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
	{
		/// <summary>
		/// Runs the steps in a fixed order, with the checklist refresh last. The catch only
		/// rethrows, so a failure in any step skips the remaining steps and reaches the caller with
		/// its original stack trace.
		/// </summary>
		public override void FillAllUserDataSource(SAPbouiCOM.Form form)
		{
			try
			{
				GetSourceMaintenenceOrderDocumentSeriesAndNumber();
				GetSourceManufacturingOrderDocumentSeriesAndNumber();

				UpdateDurationDS();
				UpdateHoursPerDayDS();

				FillEstimatedDurationDatasources();

				GetParentMI();

				UpdatePMScheduleLineCode();

				// Route lines get the same duration and hours-per-day updates as the order header.
				foreach (RouteMaintenanceOrder rt in this.RouteMaintenanceOrders)
				{
					rt.UpdateDurationDS();
					rt.UpdateHoursPerDayDS();
				}

				MaintenanceOrderGuiTools.RefreshChecklist(this, form);
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void FillEstimatedDurationDatasources()
		{
			// Each task is cast to the concrete Task type to reach its estimated-duration update.
			foreach (var task in this.Tasks)
			{
				(task as Task).UpdateEstinmatedDuration();
			}
		}

		/// <summary>
		/// When updateRouteDataSources is false, only Checklists are read and updated; when it is
		/// true, only RouteChecklists are. Aspects are fetched only for route lines, and aspect
		/// points only for order lines.
		/// </summary>
		public void UpdateChecklistDataSources(bool updateRouteDataSources = false)
		{
			try
			{

				// Blank codes are dropped and duplicates removed, so each meter type is requested
				// once per call.
				var UDOIdsList = updateRouteDataSources ? this.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_MeterType)).Select(x => x.U_MeterType).Distinct().ToList() : this.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_MeterType)).Select(x => x.U_MeterType).Distinct().ToList();
				var UDOAspectIdList = updateRouteDataSources ? this.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_Aspect)).Select(x => x.U_Aspect).Distinct().ToList() : new List<string>();

				var UDOAspectPointIdList = updateRouteDataSources ? new List<string>() : this.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_AspectPointId)).Select(x => x.U_AspectPointId).Distinct().ToList();

				// Template codes are collected only from lines of Quantitative type, the only type
				// that looks them up.
				var UDOTemplateDictionary = updateRouteDataSources ? this.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_Type == Common.CheckpointType.Quantitative).Select(x => x.U_CheckCode).Distinct().ToList() : this.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_Type == Common.CheckpointType.Quantitative).Select(x => x.U_CheckCode).Distinct().ToList();

				// A kind with no codes gets an empty list and no data object is built for it;
				// lines of that type then keep the default values.
				List<CheckpointData> metersData = UDOIdsList.Count > 0 ? new MetersData(base.Token, UDOIdsList).Meters : new List<CheckpointData>();
				List<CheckpointData> aspectData = UDOAspectIdList.Count > 0 ? new AspectsData(base.Token, UDOAspectIdList).Aspects : new List<CheckpointData>();
				List<CheckpointData> aspectPointsData = UDOAspectPointIdList.Count > 0 ? new AspectPointsData(base.Token, UDOAspectPointIdList).AspectPoints : new List<CheckpointData>();
				List<CheckpointData> templatesData = UDOTemplateDictionary.Count > 0 ? new CheckPointTemplatesData(base.Token, UDOTemplateDictionary).CheckPointTemplates : new List<CheckpointData>();

				if (!updateRouteDataSources)
				{
					foreach (IChecklist checkList in this.Checklists)
					{
						// Defaults are written back even when no match is found, so a line whose
						// lookup fails is reset to empty values and NotSet.
						string uoM = "";
						string physicalMICode = "";
						string uoU = "";
						CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType entryType = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType.NotSet;

						switch (checkList.U_Type)
						{
							case Common.CheckpointType.MeterReading:
								{
									if (metersData.Count > 0)
									{
										// An exact match on meter type and item code is tried
										// first. If none exists, an entry with an empty item code
										// for the same meter type serves as the fallback. For
										// example, a line with meter type A and code M1 uses the
										// entry (A, "") when (A, M1) is absent.
										CheckpointData data = Enumerable.FirstOrDefault(Enumerable.Where(metersData, x => x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode));
										if (data == null)
											data = Enumerable.FirstOrDefault(Enumerable.Where(metersData, x => x.MeterType == checkList.U_MeterType && x.MICode == ""));
										if (data != null)
										{
											entryType = data.EntryType;
											uoU = data.MeterUnit;
											physicalMICode = data.PhysicalMICode;
										}
									}
								}
								break;
							case Common.CheckpointType.Inspection:
								{
									if (aspectPointsData.Count > 0)
									{
										// An inspection match needs both the aspect point and the
										// item code, and there is no fallback to an entry with an
										// empty code.
										var data = aspectPointsData.Where(x => x.AspectPointType == checkList.U_AspectPointId && x.MICode == checkList.U_MICode).FirstOrDefault();
										if (data != null) uoM = data.UnitOfMeasure;
									}
								}
								break;
							case Common.CheckpointType.Quantitative:
								{
									if (templatesData.Count > 0)
									{
										// Templates match on the checkpoint code alone, regardless
										// of item code.
										var data = templatesData.Where(x => x.CheckpointTemplateCode == checkList.U_CheckCode).FirstOrDefault();
										if (data != null) uoM = data.UnitOfMeasure;
									}
								}
								break;
						}

						// All four fields are set for every line whatever its type, so types
						// outside the switch end with the defaults.
						checkList.DS_EntryType = entryType;
						checkList.DS_MeterUnit = uoU;
						checkList.DS_PhysicalMICode = physicalMICode;
						checkList.DS_UoM = uoM;
					}
				}
				else
				{
					// Mirrors the order-checklist branch, except that inspection lines are
					// resolved through aspects rather than aspect points.
					foreach (IRouteChecklist checkList in this.RouteChecklists)
					{
						string uoM = "";
						string physicalMICode = "";
						string uoU = "";
						CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType entryType = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType.NotSet;

						switch (checkList.U_Type)
						{
							case Common.CheckpointType.MeterReading:
								{
									if (metersData.Count > 0)
									{
										CheckpointData data = Enumerable.FirstOrDefault(Enumerable.Where(metersData, x => x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode));
										if (data == null)
											data = Enumerable.FirstOrDefault(Enumerable.Where(metersData, x => x.MeterType == checkList.U_MeterType && x.MICode == ""));
										if (data != null)
										{
											entryType = data.EntryType;
											uoU = data.MeterUnit;
											physicalMICode = data.PhysicalMICode;
										}
									}
								}
								break;
							case Common.CheckpointType.Inspection:
								{
									if (aspectData.Count > 0)
									{
										// Matches on both aspect and item code, again with no
										// fallback.
										var data = aspectData.Where(x => x.Aspect == checkList.U_Aspect && x.MICode == checkList.U_MICode).FirstOrDefault();
										if (data != null) uoM = data.UnitOfMeasure;
									}
								}
								break;
							case Common.CheckpointType.Quantitative:
								{
									if (templatesData.Count > 0)
									{
										var data = templatesData.Where(x => x.CheckpointTemplateCode == checkList.U_CheckCode).FirstOrDefault();
										if (data != null) uoM = data.UnitOfMeasure;
									}
								}
								break;
						}


						checkList.DS_EntryType = entryType;
						checkList.DS_MeterUnit = uoU;
						checkList.DS_PhysicalMICode = physicalMICode;
						checkList.DS_UoM = uoM;
					}
				}

			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
