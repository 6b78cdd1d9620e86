/*
 * Converts a work registration document, with its manufacturing order and employee child rows, to
 * and from a plain model. ToModel builds a new model from the header and from the filled child
 * rows only. Update writes non-null model values onto an existing document, deletes child rows the
 * model no longer lists, edits matched rows and appends new ones. FillNew and FillNewExtended fill
 * a fresh document, clear its existing child rows unless WithDefauls is true, and append every
 * model row. Each child collection works as a cursor: after SetCurrentLine, property writes on
 * udo.ManufacturingOrders or udo.Employees go to that current row.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using System;
using CylaLia.ProcessForce.API.Core;
using IWorkRegistration = CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WorkRegistration
{
	/// <summary>
	/// Maps the model type to the document interface; each method here overrides a base member of
	/// ProcessForceUdoBeanSerializer.
	/// </summary>
	public class WorkRegistrationSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration>
	{
        /// <summary>
        /// Builds a new model on every call; the document itself is only read, never changed.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration ToModel(CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration udo)
		{ 
			var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration();

			model.Code = udo.Code;
			model.Name = udo.Name;
			model.DocEntry = udo.DocEntry;
			model.Object = udo.Object;
			model.LogInst = udo.LogInst;
			model.UserSign = udo.UserSign;
            model.U_RefNo = udo.U_RefNo;
			model.U_WorkResult = udo.U_WorkResult;
			model.U_Remarks = udo.U_Remarks;
			// Runs after the fixed header fields are copied; the same call is repeated for each
			// child row below.
			UDFsToModel(udo,model); 

			model.ManufacturingOrders = new List<WorkRegistrationManufacturingOrders>();
			// Rows that fail IsRowFilled are skipped, so empty placeholder rows never reach the
			// model. The cast means every row must also implement IAdvancedUDOChildBean, or
			// IsRowFilled is called on null.
			udo.ManufacturingOrders.Where(udoManufacturingOrders => (udoManufacturingOrders as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(IWorkRegistrationManufacturingOrders udoManufacturingOrders)
			{
				var i = new WorkRegistrationManufacturingOrders();
				// The row is added before its fields are set; this is harmless because the list
				// holds the same reference that is filled next.
				model.ManufacturingOrders.Add(i); 
				i.U_DocEntry = udoManufacturingOrders.U_DocEntry;
				i.U_RtgCode = udoManufacturingOrders.U_RtgCode;
				i.U_RtgOprCode = udoManufacturingOrders.U_RtgOprCode;
				i.U_LineNum = udoManufacturingOrders.U_LineNum;
				UDFsToModel(udoManufacturingOrders,i);
			});

			model.Employees = new List<WorkRegistrationEmployees>();
			// Employees are copied like manufacturing orders, but these rows also carry Code,
			// Object and LogInst.
			udo.Employees.Where(udoEmployees => (udoEmployees as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(IWorkRegistrationEmployees udoEmployees)
			{
				var i = new WorkRegistrationEmployees();
				model.Employees.Add(i); 
				i.Code = udoEmployees.Code;
				i.Object = udoEmployees.Object;
				i.LogInst = udoEmployees.LogInst;
				i.U_EmpId = udoEmployees.U_EmpId;
				i.U_QualityTime = udoEmployees.U_QualityTime;
				i.U_LineNum = udoEmployees.U_LineNum;
				UDFsToModel(udoEmployees,i);
			});

			return model;
		}

        /// <summary>
        /// Partial update: a null model value leaves the document field unchanged, so a value
        /// cannot be cleared to null this way.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration Update(CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration model)
		{ 
            if (model.U_RefNo != null)
            {
                udo.U_RefNo = model.U_RefNo;
            }
            if (model.U_WorkResult != null)
            {
                // U_WorkResult is nullable in the model; the cast only runs after the null check,
                // so it cannot throw here.
                udo.U_WorkResult = (double)model.U_WorkResult;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, true);

			// A missing list is treated as empty, and the model object itself is changed. With an
			// empty list, the filter below finds no match for any row, so every existing row is
			// deleted.
			if(model.ManufacturingOrders == null) {
				   model.ManufacturingOrders = new List<WorkRegistrationManufacturingOrders>();
			   }			   
			// Holds every manufacturing order row of the document; both the deletion filter and
			// the line number lookup below use it.
			var manufacturingOrdersMasterBean = (udo.ManufacturingOrders as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Deletes each row whose U_LineNum has no model entry, and each unfilled row. ToList
			// fixes the positions before any deletion. The descending order keeps lower positions
			// valid: if positions 1 and 3 must go, deleting 3 first leaves 1 in place. In
			// ascending order, the row at 3 would shift to 2.
			manufacturingOrdersMasterBean.Where(childBean => ((model.ManufacturingOrders.FirstOrDefault(manufacturingOrders => manufacturingOrders.U_LineNum == ((childBean as IWorkRegistrationManufacturingOrders).U_LineNum))==null) ||  !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
				.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.ManufacturingOrders.DelRowAtPos(i);
				});
			model.ManufacturingOrders.ForEach(delegate(WorkRegistrationManufacturingOrders manufacturingOrders)
			{
                IWorkRegistrationManufacturingOrders manufacturingOrder = null;
				// A line number of 0 marks a new row. Any other number must match an existing row.
				if(manufacturingOrders.U_LineNum == 0)
				{
                    // Moves to the last row and reuses it if it is still empty; otherwise a row is
                    // appended and made current. The current row then becomes the target.
                    udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                    if ((udo.ManufacturingOrders as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ManufacturingOrders.Add();
                        udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                    }
                    manufacturingOrder = udo.ManufacturingOrders;
                }
                else
                {
                    manufacturingOrder = manufacturingOrdersMasterBean.FirstOrDefault(childBean => (childBean as IWorkRegistrationManufacturingOrders).U_LineNum == manufacturingOrders.U_LineNum) as IWorkRegistrationManufacturingOrders;
                    if (manufacturingOrder == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders.U_LineNum", $"{manufacturingOrders.U_LineNum}");
                    }
                }

				// Only non-null values are written, so an existing row keeps its stored value when
				// the model leaves that field empty.
				if(manufacturingOrders.U_DocEntry != null) {
					manufacturingOrder.U_DocEntry = (int)manufacturingOrders.U_DocEntry;
				}
				if(manufacturingOrders.U_RtgCode != null) {
					manufacturingOrder.U_RtgCode = manufacturingOrders.U_RtgCode;
				}
				if(manufacturingOrders.U_RtgOprCode != null) {
					manufacturingOrder.U_RtgOprCode = (int)manufacturingOrders.U_RtgOprCode;
				}
                // Works on the matched or new row, not necessarily on the cursor's current row.
                UDFsToUdo(manufacturingOrder, manufacturingOrders, true);
            });

			// Employees use the same delete, match and append steps as manufacturing orders above.
			if(model.Employees == null) {
				   model.Employees = new List<WorkRegistrationEmployees>();
			   }			   
			var employeesMasterBean = (udo.Employees as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The same rule applies: rows that have no matching U_LineNum in the model, or that
			// are unfilled, are deleted, highest position first.
			employeesMasterBean.Where(childBean => ((model.Employees.FirstOrDefault(employees => employees.U_LineNum == ((childBean as IWorkRegistrationEmployees).U_LineNum))==null) ||  !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
				.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.Employees.DelRowAtPos(i);
				});
			model.Employees.ForEach(delegate(WorkRegistrationEmployees employees)
			{
                IWorkRegistrationEmployees employee = null;
				// Zero appends or reuses the last empty row; a nonzero number must exist, or
				// NotFoundException is thrown.
				if(employees.U_LineNum == 0)
				{
                    udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                    if ((udo.Employees as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Employees.Add();
                        udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                    }
                    employee = udo.Employees;
                }
                else
                {
                    employee = employeesMasterBean.FirstOrDefault(childBean => (childBean as IWorkRegistrationEmployees).U_LineNum == employees.U_LineNum) as IWorkRegistrationEmployees;
                    if (employee == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees.U_LineNum", $"{employees.U_LineNum}");
                    }
                }

				// U_EmpId and U_QualityTime are nullable in the model and only written when set.
				if(employees.U_EmpId != null) {
					employee.U_EmpId = (int)employees.U_EmpId;
				}
				if(employees.U_QualityTime != null) {
					employee.U_QualityTime = (int)employees.U_QualityTime;
				}
                UDFsToUdo(employee, employees, true);
            });

			return udo;
		}

		/// <summary>
		/// Unlike Update, every model row is appended here whatever its U_LineNum, and rows are
		/// never matched by number.
		/// </summary>
		public override CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration FillNew(CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration model)
		{ 
            if (model.U_RefNo != null)
            {
                udo.U_RefNo = model.U_RefNo;
            }
            if (model.U_WorkResult != null)
            {
                udo.U_WorkResult = (double)model.U_WorkResult;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, true);

			if(model.ManufacturingOrders == null) {
				   model.ManufacturingOrders = new List<WorkRegistrationManufacturingOrders>();
			   }
			var manufacturingOrdersMasterBean = (udo.ManufacturingOrders as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Casting the nullable WithDefauls throws InvalidOperationException when it is null.
			// When false, all existing rows are deleted, highest position first. When true,
			// existing rows are kept and model rows are added after them.
			if((bool)model.WithDefauls == false) {
				manufacturingOrdersMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.ManufacturingOrders.DelRowAtPos(i);
				});
			}
			model.ManufacturingOrders.ForEach(delegate(WorkRegistrationManufacturingOrders manufacturingOrders)
			{
 				// A row that is still empty is filled in place, for example a blank first row on a
 				// new document. Otherwise a row is added, so each model row ends up in its own
 				// row.
 				udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                if ((udo.ManufacturingOrders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ManufacturingOrders.Add();
                    udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                }
			    if(manufacturingOrders.U_DocEntry != null) {
				    udo.ManufacturingOrders.U_DocEntry =(int) manufacturingOrders.U_DocEntry;
			    }
			    if(manufacturingOrders.U_RtgCode != null) {
				    udo.ManufacturingOrders.U_RtgCode = manufacturingOrders.U_RtgCode;
			    }
			    if(manufacturingOrders.U_RtgOprCode != null) {
				    udo.ManufacturingOrders.U_RtgOprCode =(int) manufacturingOrders.U_RtgOprCode;
			    }
                // The field writes above and this call all target the current row selected at the
                // start of this iteration.
                UDFsToUdo(udo.ManufacturingOrders, manufacturingOrders, true);
            });
			if(model.Employees == null) {
				   model.Employees = new List<WorkRegistrationEmployees>();
			   }
			var employeesMasterBean = (udo.Employees as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The same WithDefauls rule governs the employee rows.
			if((bool)model.WithDefauls == false) {
				employeesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.Employees.DelRowAtPos(i);
				});
			}
			model.Employees.ForEach(delegate(WorkRegistrationEmployees employees)
			{
 				// Uses the same reuse-or-append step as manufacturing orders; Code, Object,
 				// LogInst and U_LineNum are not copied in this method.
 				udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                if ((udo.Employees as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Employees.Add();
                    udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                }
			    if(employees.U_EmpId != null) {
				    udo.Employees.U_EmpId =(int) employees.U_EmpId;
			    }
			    if(employees.U_QualityTime != null) {
				    udo.Employees.U_QualityTime =(int) employees.U_QualityTime;
			    }
                UDFsToUdo(udo.Employees, employees, true);
            });

			return udo;
		}
		/// <summary>
		/// Does the same as FillNew, but also writes the header keys and the child line numbers
		/// through the string indexer, so the caller's values are kept.
		/// </summary>
		protected override CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration FillNewExtended(CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration model)
		{ 
               // These six values are written as they stand, null included, unlike the typed
               // fields below, which are only written when non-null.
               udo["Code"] = model.Code;
               udo["Name"] = model.Name;
               udo["DocEntry"] = model.DocEntry;
               udo["Object"] = model.Object;
               udo["LogInst"] = model.LogInst;
               udo["UserSign"] = model.UserSign;
            if (model.U_RefNo != null)
            {
                udo.U_RefNo = model.U_RefNo;
            }
            if (model.U_WorkResult != null)
            {
                udo.U_WorkResult = (double)model.U_WorkResult;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, true);

			if(model.ManufacturingOrders == null) {
				   model.ManufacturingOrders = new List<WorkRegistrationManufacturingOrders>();
			   }
			var manufacturingOrdersMasterBean = (udo.ManufacturingOrders as IAdvancedUDOChildBean).IMasterBean.Childs;
			// A null WithDefauls makes this cast throw before any manufacturing order row is
			// touched.
			if((bool)model.WithDefauls == false) {
				manufacturingOrdersMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.ManufacturingOrders.DelRowAtPos(i);
				});
			}
			model.ManufacturingOrders.ForEach(delegate(WorkRegistrationManufacturingOrders manufacturingOrders)
			{
 				udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                if ((udo.ManufacturingOrders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ManufacturingOrders.Add();
                    udo.ManufacturingOrders.SetCurrentLine(udo.ManufacturingOrders.Count - 1);
                }
                // The model's line number is written to the row, 0 included, so it is not left for
                // the document to assign.
                udo.ManufacturingOrders["U_LineNum"] = manufacturingOrders.U_LineNum;
                if (manufacturingOrders.U_DocEntry != null) {
				    udo.ManufacturingOrders.U_DocEntry =(int) manufacturingOrders.U_DocEntry;
			    }
			    if(manufacturingOrders.U_RtgCode != null) {
				    udo.ManufacturingOrders.U_RtgCode = manufacturingOrders.U_RtgCode;
			    }
			    if(manufacturingOrders.U_RtgOprCode != null) {
				    udo.ManufacturingOrders.U_RtgOprCode =(int) manufacturingOrders.U_RtgOprCode;
			    }
                UDFsToUdo(udo.ManufacturingOrders, manufacturingOrders, true);
            });
			if(model.Employees == null) {
				   model.Employees = new List<WorkRegistrationEmployees>();
			   }
			var employeesMasterBean = (udo.Employees as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Existing employee rows are removed only when WithDefauls is false, as for
			// manufacturing orders.
			if((bool)model.WithDefauls == false) {
				employeesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(delegate(int i)
				{
					udo.Employees.DelRowAtPos(i);
				});
			}
			model.Employees.ForEach(delegate(WorkRegistrationEmployees employees)
			{
 				udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                if ((udo.Employees as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Employees.Add();
                    udo.Employees.SetCurrentLine(udo.Employees.Count - 1);
                }
                // Besides U_LineNum, employee rows also get Code, Object and LogInst through the
                // indexer, unchecked for null.
                udo.Employees["Code"] = employees.Code;
               udo.Employees["Object"] = employees.Object;
               udo.Employees["LogInst"] = employees.LogInst;
                udo.Employees["U_LineNum"] = employees.U_LineNum;
                if (employees.U_EmpId != null) {
				    udo.Employees.U_EmpId =(int) employees.U_EmpId;
			    }
			    if(employees.U_QualityTime != null) {
				    udo.Employees.U_QualityTime =(int) employees.U_QualityTime;
			    }
                UDFsToUdo(udo.Employees, employees, true);
            });

			// Returns the same document instance it was given, now filled; no copy is made.
			return udo;
		}
	}
}
