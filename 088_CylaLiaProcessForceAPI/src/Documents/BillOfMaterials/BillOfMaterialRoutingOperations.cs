/*
 * Represents one routing-operation row of a bill of material, which also acts as an operation task
 * for the scheduler. Every stored value lives in the row's field dictionary. The scheduler's
 * predecessor list is built on first read from sibling rows of the parent bill of material, then
 * cached until Clean or the setter resets it. Changing the operation code runs two handlers. The
 * before-change handler deletes the property and resource rows tied to the old code. The
 * after-change handler copies defaults, properties, resources and resource properties from the
 * operation master into the parent's collections. CalculateOperationTimes derives a quantity and
 * fills the effort totals of this operation's resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using CylaLia.ProcessForce.Scheduling.TimeCalculation;
using PropertyChangingEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangingEventArgs;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
	/// <summary>
	/// Almost every member casts BaseUdo to BillOfMaterial or IBillOfMaterial and dereferences the
	/// result, so this row is only usable when its owner is a bill of material.
	/// </summary>
	internal class BillOfMaterialRoutingOperations : ChildBeans, IBillOfMaterialRoutingOperations, IOperationTask
	{
		/// <summary>
		/// Cache behind Predacessors. Null means the list is rebuilt from the parent's rows on the
		/// next read.
		/// </summary>
		private List<IOperationTask> _templPredacessords;

		/// <summary>
		/// Operation code followed by the sequence in parentheses, e.g. code CUT at sequence 20
		/// gives "CUT (20)".
		/// </summary>
		public string TextInfo => $"{U_OprCode} ({U_OprSequence})";
		public TaskState TaskState { get; set; }

		/// <summary>
		/// Nothing in this class computes successors: the list is only assigned through this
		/// setter, and Clean sets it to null.
		/// </summary>
		public List<IOperationTask> Sucessors { get; set; }

		/// <summary>
		/// Maps the stored relation type to the scheduler's. None and any unmapped value get the
		/// standard relation.
		/// </summary>
		public RelationType RelationType
		{
			get
			{
				switch (U_RelationType)
				{
					case OperationRelationType.FirstFinish:
						return RelationType.FirstFinish;
					case OperationRelationType.LastFinish:
						return RelationType.LastFinish;
					case OperationRelationType.Overloading:
						return RelationType.Overload;
					case OperationRelationType.None:
						return RelationType.Standard;
					default:
						return RelationType.Standard;
				}
			}
		}

		/// <summary>
		/// Built once and cached. The rule is picked in this order: a starting operation gets none;
		/// a row with relations takes its relation rows; a row with an overlay takes the overlaid
		/// line; every other row takes the nearest lower sequence.
		/// </summary>
		public List<IOperationTask> Predacessors
		{
			get
			{
				if (_templPredacessords == null)
				{
					var parent = BaseUdo as BillOfMaterial;
					var result = new List<IOperationTask>();
					// A starting operation gets an empty list, and that list is cached like any
					// other result.
					if (U_RelationType != OperationRelationType.StartingOperation)
					{
						if (U_HasRelations == YesNoType.Yes)
						{
							// Each filled relation row whose base line is this row's line number
							// adds the filled operation whose line number equals the relation's
							// U_POprLine. Relations pointing at no filled operation are skipped,
							// so the list can be shorter than the relation count.
							foreach (var item in parent.RoutingsOperationRelation.Where(p => ((ChildBeans) p).IsRowFilled() && p.U_BaseLine == U_LineNum))
							{
								var predacessor = parent.RoutingOperations.FirstOrDefault(p => ((ChildBeans) p).IsRowFilled() && p.U_LineNum == item.U_POprLine);
								if (predacessor != null)
								{
									result.Add(predacessor as IOperationTask);
								}
							}
						}
						else if (U_OprOverlayId > 0 && !string.IsNullOrEmpty(U_OprOverlayCode))
						{
							// The overlay gives a single predecessor, matched by line number
							// against U_OprOverlayId. The overlay code is only checked for being
							// non-empty.
							var predacessor = parent.RoutingOperations.FirstOrDefault(p => ((ChildBeans) p).IsRowFilled() && p.U_LineNum == U_OprOverlayId);
							if (predacessor != null)
							{
								result.Add(predacessor as IOperationTask);
							}
						}
						else
						{
							// The match uses the parent's SelectedRouting rather than this row's
							// U_RtgCode. Example: filled rows at 10, 20 and 30 and this row at 30;
							// the highest lower sequence is 20, and the first filled row at 20
							// becomes the only predecessor.
							var tempPredQuery = parent.RoutingOperations.Where(p => ((ChildBeans) p).IsRowFilled() && p.U_OprSequence < U_OprSequence && parent.SelectedRouting == p.U_RtgCode);
							if (tempPredQuery.Any())
							{
								var mS = tempPredQuery.Max(p => p.U_OprSequence);
								// When several rows share that sequence, FirstOrDefault keeps only
								// the first of them.
								var predacessor = parent.RoutingOperations.FirstOrDefault(p => ((ChildBeans) p).IsRowFilled() && p.U_OprSequence == mS && parent.SelectedRouting == p.U_RtgCode);
								if (predacessor != null)
								{
									result.Add(predacessor as IOperationTask);
								}
							}
						}
					}

					// An empty result is cached too, so it is not recomputed until the setter or
					// Clean resets the cache.
					_templPredacessords = result;
				}

				return _templPredacessords;
			}
			// Assigning null here forces a rebuild on the next read.
			set => _templPredacessords = value;
		}

		List<IResourceTask> IOperationTask.Childs
		{
			// Returns the parent's filled resource rows whose routing code and routing-operation
			// key equal this row's. A new list is built on every read, so adding to it changes
			// nothing.
			get => (BaseUdo as IBillOfMaterial).RoutingOperationResources.Where(P => ((ChildBeans) P).IsRowFilled() && P.U_RtgCode == U_RtgCode && P.U_RtgOprCode == U_RtgOprCode).Select(p => p as IResourceTask).ToList();
			set => throw new NotSupportedException();
		}

		public IManufacturingOrderTask ManufacturingOrder { get; set; }
		public int DocEntry { get; set; }
		/// <summary>
		/// This row has no document number of its own, so reading it throws.
		/// </summary>
		public int DocNumber => throw new NotSupportedException();
		public DateTime Start { get; set; }
		public DateTime Finish { get; set; }
		public IBaseTask Parent { get; set; }

		public List<IOperationTask> GetPossiblePredacessors()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Routing operations of a bill of material are never locked against moving.
		/// </summary>
		public bool CanMove()
		{
			return true;
		}

		public string Code
		{
			// Every field property below reads and writes the dictionary entry keyed by its own
			// name through nameof. Renaming a property therefore changes which field it binds to.
			get => FieldDictionary[nameof(Code)].Value; 
			set => FieldDictionary[nameof(Code)].Value = value;
		}

		public int LineId
		{
			get => FieldDictionary[nameof(LineId)].Value; 
			set => FieldDictionary[nameof(LineId)].Value = value;
		}

		public string Object
		{
			get => FieldDictionary[nameof(Object)].Value; 
			set => FieldDictionary[nameof(Object)].Value = value;
		}

		public int LogInst
		{
			get => FieldDictionary[nameof(LogInst)].Value; 
			set => FieldDictionary[nameof(LogInst)].Value = value;
		}
		
		[KeyProperty("U_ItemCode")]
		public string U_BomCode => FieldDictionary[nameof(U_BomCode)].Value;
		[KeyProperty("U_Revision")]
		public string U_RevCode => FieldDictionary[nameof(U_RevCode)].Value;

		public string U_RtgCode
		{
			get => FieldDictionary[nameof(U_RtgCode)].Value;
			set => FieldDictionary[nameof(U_RtgCode)].Value = value;
		}

		/// <summary>
		/// Key of this operation within its routing. GetMaxKey assigns it when the operation code
		/// is set. Childs, GetCalucationQuantity and the copied child rows match on it.
		/// </summary>
		public int U_RtgOprCode
		{
			get => FieldDictionary[nameof(U_RtgOprCode)].Value;
			set => FieldDictionary[nameof(U_RtgOprCode)].Value = value;
		}

		public string U_OprCode
		{
			get => FieldDictionary[nameof(U_OprCode)].Value;
			set => FieldDictionary[nameof(U_OprCode)].Value = value;
		}

		public int U_OprSequence
		{
			get => FieldDictionary[nameof(U_OprSequence)].Value;
			set => FieldDictionary[nameof(U_OprSequence)].Value = value;
		}

		/// <summary>
		/// Line number of the overlaid operation, used by Predacessors. OnBefore_U_OprCodeChanged
		/// also checks it together with U_OprOverlayCode before allowing a code change.
		/// </summary>
		public int U_OprOverlayId
		{
			get => FieldDictionary[nameof(U_OprOverlayId)].Value;
			set => FieldDictionary[nameof(U_OprOverlayId)].Value = value;
		}

		public string U_OprOverlayCode
		{
			get => FieldDictionary[nameof(U_OprOverlayCode)].Value;
			set => FieldDictionary[nameof(U_OprOverlayCode)].Value = value;
		}

		/// <summary>
		/// The before-change handler rejects negative values. Zero is allowed.
		/// </summary>
		public double U_OprOverlayQty
		{
			get => FieldDictionary[nameof(U_OprOverlayQty)].Value;
			set => FieldDictionary[nameof(U_OprOverlayQty)].Value = value;
		}

		public string U_Remarks
		{
			get => FieldDictionary[nameof(U_Remarks)].Value; 
			set => FieldDictionary[nameof(U_Remarks)].Value = value;
		}

		[DefaultValue(YesNoType.No)]
		public YesNoType U_IgnoreYield
		{
			get => FieldDictionary[nameof(U_IgnoreYield)].Value; 
			set => FieldDictionary[nameof(U_IgnoreYield)].Value = value;
		}

		/// <summary>
		/// Drives both the RelationType mapping and the starting-operation check in Predacessors.
		/// </summary>
		[DefaultValue(OperationRelationType.None)]
		public OperationRelationType U_RelationType
		{
			get => FieldDictionary[nameof(U_RelationType)].Value;
		 	set => FieldDictionary[nameof(U_RelationType)].Value = value;
		}

		[DefaultValue(YesNoType.No)]
		public YesNoType U_HasRelations
		{
			get => FieldDictionary[nameof(U_HasRelations)].Value; 
			set => FieldDictionary[nameof(U_HasRelations)].Value = value;
		}

		public string U_TestProtocolNo
		{
			get => FieldDictionary[nameof(U_TestProtocolNo)].Value; 
			set => FieldDictionary[nameof(U_TestProtocolNo)].Value = value;
		}

		[EnumType(new[] {1,2}, new[] {"Y","N"}, 2)]
		[DefaultValue(YesNoType.No)]
		public YesNoType U_QCActive
		{
			get => FieldDictionary[nameof(U_QCActive)].Value; 
			set => FieldDictionary[nameof(U_QCActive)].Value = value;
		}

		[EnumType(new[] {1,2}, new[] {"Y","N"}, 2)]
		[DefaultValue(YesNoType.No)]
		public YesNoType U_Rounding
		{
			get => FieldDictionary[nameof(U_Rounding)].Value; 
			set => FieldDictionary[nameof(U_Rounding)].Value = value;
		}

		[EnumType(new[] {1,2}, new[] {"Y","N"}, 2)]
		[DefaultValue(YesNoType.No)]
		public YesNoType U_ForceExecOrder
		{
			get => FieldDictionary[nameof(U_ForceExecOrder)].Value; 
			set => FieldDictionary[nameof(U_ForceExecOrder)].Value = value;
		}

		public string U_PhantomBOMCode
		{
			get => FieldDictionary[nameof(U_PhantomBOMCode)].Value; 
			set => FieldDictionary[nameof(U_PhantomBOMCode)].Value = value;
		}

		[EnumType(new[] {1,2}, new[] {"Y","N"}, 2)]
		[DefaultValue(YesNoType.No)]
		public YesNoType U_BindPhantom
		{
			get => FieldDictionary[nameof(U_BindPhantom)].Value; 
			set => FieldDictionary[nameof(U_BindPhantom)].Value = value;
		}

		/// <summary>
		/// Returns true when the references were cleared. Any exception during the walk is caught
		/// and reported as false, and nothing is cleared in that case.
		/// </summary>
		public bool Clean(bool recurrentlyAll = false)
		{
			try
			{
				// With recurrentlyAll, neighbours are cleaned before this row's own links are
				// dropped. If Sucessors is null at that point, its loop throws and the method
				// returns false.
				if (recurrentlyAll)
				{
					// Reading Predacessors may first build and cache the list, so the row's
					// computed predecessors are also cleaned.
					foreach (var pred in Predacessors)
					{
						pred.Clean(recurrentlyAll);
					}
					foreach (var successor in Sucessors)
					{
						successor.Clean(recurrentlyAll);
					}
					foreach (var predessor in _templPredacessords)
					{
						predessor.Clean(recurrentlyAll);
					}
				}

				// Dropping the references lets Predacessors be rebuilt from the current rows on
				// its next read.
				Sucessors = null;
				Predacessors = null;
				_templPredacessords = null;
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public IEnumerator<IBillOfMaterialRoutingOperations> GetEnumerator()
		{
			// Enumerates the rows of this child collection as IBillOfMaterialRoutingOperations.
			return new ChildBeansEnum<IBillOfMaterialRoutingOperations>(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// All three constructors pass straight to ChildBeans. The change handlers are only
		/// attached later, in InitChild.
		/// </summary>
		public BillOfMaterialRoutingOperations(bool master, IUDOBean bean) : base(master, bean)
		{
		}

		public BillOfMaterialRoutingOperations(bool master) : base(master)
		{
		}

		public BillOfMaterialRoutingOperations(ChildBeans beans) : base(beans)
		{
		}

		/// <summary>
		/// The base set-up runs first, then both change handlers are subscribed.
		/// </summary>
		public override void InitChild()
		{
			base.InitChild();

			ValueChanged += BillOfMaterialRoutingOperations_ValueChanged;
			ValueChanging += BillOfMaterialRoutingOperations_ValueChanging;
		}

		/// <summary>
		/// Only the overlay quantity and the operation code have before-change checks. Every other
		/// field passes with canel left false.
		/// </summary>
		private void BillOfMaterialRoutingOperations_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
		{
			canel = false;
			var propName = ((PropertyChangingEventArgs) eventArgs).PropertyName;
			switch (propName)
			{
				case nameof(U_OprOverlayQty):
					OnBefore_U_OprOverlayValueChanged(sender, eventArgs, out canel);
					break;
				case nameof(U_OprCode):
					OnBefore_U_OprCodeChanged(sender, eventArgs, out canel);
					break;
			}
		}

		/// <summary>
		/// Only a change of the operation code triggers follow-up work after the value is stored.
		/// </summary>
		private void BillOfMaterialRoutingOperations_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			var propName = ((PropertyChangedEventArgs) eventArgs).PropertyName;
			switch (propName)
			{
				case nameof(U_OprCode):
					OnU_OprCodeChanged(sender, eventArgs);
					break;
			}
		}

		public string OperationNameDS
		{
			get
			{
				// An empty code returns an empty string without a lookup.
				if (string.IsNullOrEmpty(U_OprCode))
					return string.Empty;
				return ItemUtils.Technology.GetOperationName(Token, U_OprCode);
			}
		}

		/// <summary>
		/// A negative value throws a translated exception rather than setting cancel. The cast
		/// expects NewValue to hold a boxed double.
		/// </summary>
		private void OnBefore_U_OprOverlayValueChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
		{
			cancel = false;
			if ((double) e.NewValue < 0)
				throw new OperationOverlayValueRnageException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_OperationOverlayValueValidation"));
		}

		/// <summary>
		/// The assignments below raise change events of their own. Setting ChangingFromUdo makes
		/// the nested calls of this handler and of OnBefore_U_OprCodeChanged return at once. The
		/// finally block clears the flag and moves the RoutingOperations cursor back to CurrentPos,
		/// even when an exception or an early return occurs.
		/// </summary>
		private void OnU_OprCodeChanged(object sender, PropertyChangedEventArgs e)
		{
			if (((BillOfMaterial) BaseUdo).ChangingFromUdo) return;
			try
			{
				((BillOfMaterial) BaseUdo).ChangingFromUdo = true;
				if (!string.IsNullOrEmpty(U_OprCode))
				{
					BillOfMaterial OPR = (BillOfMaterial) BaseUdo;
					
					// Fetches the operation master through the parent's store. The factory loads
					// it by code and yields null when GetByOprCode returns non-zero. A null result
					// exits here, leaving all fields as they were.
					IOperation OPRO = OPR.Store.Get("IOperation", U_OprCode, (t,key,token) =>
					{
						var _out = UdoFactoryClass.CreateDocument(token, ObjectTypes.Operation) as IOperation;
						if (_out.GetByOprCode(key) != 0) return null;
						return _out;
					}, Token);
					
					if (OPRO == null) return;
					// Each successful code change uses up one key from the routing's counter and
					// writes it into U_RtgOprCode below.
					int nextKey = GetMaxKey(U_RtgCode);

					// Only an unset sequence is filled, with the largest existing sequence plus
					// 10: existing 10 and 20 give 30.
					if (U_OprSequence == 0) U_OprSequence = GetMaxValue<int>("U_OprSequence") + 10;

					U_RtgOprCode = nextKey;
					U_IgnoreYield = OPRO.U_IgnoreYield;
					U_Remarks = OPRO.U_Remarks;
					U_TestProtocolNo = OPRO.U_TestProtocolNo;
					U_QCActive = OPRO.U_QCActive;
					U_Rounding = OPRO.U_Rounding;
					U_ForceExecOrder = OPRO.U_ForceExecOrder;

					// A UDF that cannot be read or written is skipped silently, so the other UDFs
					// are still copied.
					foreach (string udf in OPRO.UDFItems.getUDFNames())
					{
						try
						{
							UDFItems.Item(udf).Value = OPRO.UDFItems.Item(udf).Value;
						}
						catch { }
					}

					// The copy pattern moves to the last row and appends a blank one if that row
					// is filled. Each copied source row is then written into the current blank
					// row, and Add appends the next blank. Two filled source properties therefore
					// give two new rows plus a trailing blank.
					OPR.RoutingOperationProperties.SetCurrentLine(OPR.RoutingOperationProperties.Count - 1);
					if (((ChildBeans) OPR.RoutingOperationProperties).IsRowFilled())
					{
						OPR.RoutingOperationProperties.Add();
					}

					// Only filled source rows are copied. Each copy is tied to this row's routing
					// code, routing-operation key and operation code, which the delete loops in
					// OnBefore_U_OprCodeChanged match on.
					for (int i = 0; i < OPRO.OperationProperties.Count; i++)
					{
						OPRO.OperationProperties.SetCurrentLine(i);
						if (((ChildBeans) OPRO.OperationProperties).IsRowFilled())
						{
							OPR.RoutingOperationProperties.U_RtgCode = U_RtgCode;
							OPR.RoutingOperationProperties.U_RtgOprCode = U_RtgOprCode;
							OPR.RoutingOperationProperties.U_OprCode = U_OprCode;
							OPR.RoutingOperationProperties.U_PrpCode = OPRO.OperationProperties.U_PrpCode;
							OPR.RoutingOperationProperties.U_PrpConType = OPRO.OperationProperties.U_PrpConType;
							OPR.RoutingOperationProperties.U_PrpConValue = OPRO.OperationProperties.U_PrpConValue;
							OPR.RoutingOperationProperties.U_PrpConValueTo = OPRO.OperationProperties.U_PrpConValueTo;
							OPR.RoutingOperationProperties.U_UnitOfMeasure = OPRO.OperationProperties.U_UnitOfMeasure;
							OPR.RoutingOperationProperties.U_WordCode = OPRO.OperationProperties.U_WordCode;
							OPR.RoutingOperationProperties.U_Remarks = OPRO.OperationProperties.U_Remarks;

							foreach (string udf in OPRO.OperationProperties.UDFItems.getUDFNames())
							{
								try
								{
									OPR.RoutingOperationProperties.UDFItems.Item(udf).Value = OPRO.OperationProperties.UDFItems.Item(udf).Value;
								}
								catch { }
							}

							(OPR.RoutingOperationProperties as BillOfMaterialRoutingOperationProperties).FieldDictionary.SetAllFieldsAsChanged();
							// The fields were marked as changed just before this, so the whole row
							// counts as changed. Add then moves to a fresh blank row for the next
							// copy.
							OPR.RoutingOperationProperties.Add();
						}
					}

					// Resources follow the same last-row-then-append pattern as the properties
					// above.
					OPR.RoutingOperationResources.SetCurrentLine(OPR.RoutingOperationResources.Count - 1);
					if (((ChildBeans) OPR.RoutingOperationResources).IsRowFilled())
					{
						OPR.RoutingOperationResources.Add();
					}

					for (int i = 0; i < OPRO.OperationResources.Count; i++)
					{
						OPRO.OperationResources.SetCurrentLine(i);
						if (((ChildBeans) OPRO.OperationResources).IsRowFilled())
						{
							OPR.RoutingOperationResources.U_IsDefault = OPRO.OperationResources.U_IsDefault;
							OPR.RoutingOperationResources.U_OprCode = U_OprCode;
							OPR.RoutingOperationResources.U_QueueTime = OPRO.OperationResources.U_QueueTime;
							OPR.RoutingOperationResources.U_Remarks = OPRO.OperationResources.U_Remarks;
							OPR.RoutingOperationResources.U_RscCode = OPRO.OperationResources.U_RscCode;
							OPR.RoutingOperationResources.U_RtgCode = U_RtgCode;
							OPR.RoutingOperationResources.U_RtgOprCode = U_RtgOprCode;
							(OPR.RoutingOperationResources as BillOfMaterialRoutingOperationResources).U_RtgOprRscCode = OPRO.OperationResources.U_OprRscCode;
							(OPR.RoutingOperationResources as BillOfMaterialRoutingOperationResources).U_RscType = OPRO.OperationResources.U_RscType;
							OPR.RoutingOperationResources.U_MachineCode = OPRO.OperationResources.U_MachineCode;
							OPR.RoutingOperationResources.U_IssueType = OPRO.OperationResources.U_IssueType;
							OPR.RoutingOperationResources.U_RunRate = OPRO.OperationResources.U_RunRate;
							OPR.RoutingOperationResources.U_RunTime = OPRO.OperationResources.U_RunTime;
							OPR.RoutingOperationResources.U_SetupTime = OPRO.OperationResources.U_SetupTime;
							OPR.RoutingOperationResources.U_StockTime = OPRO.OperationResources.U_StockTime;
							OPR.RoutingOperationResources.U_StockRate = OPRO.OperationResources.U_StockRate;
							OPR.RoutingOperationResources.U_SetupRate = OPRO.OperationResources.U_SetupRate;
							OPR.RoutingOperationResources.U_QueueRate = OPRO.OperationResources.U_QueueRate;
							OPR.RoutingOperationResources.U_CycleCap = OPRO.OperationResources.U_CycleCap;
							OPR.RoutingOperationResources.U_HasCycles = OPRO.OperationResources.U_HasCycles;
							// The resource count is looked up by resource code rather than copied
							// from the master.
							OPR.RoutingOperationResources.U_NrOfResources = ItemUtils.Technology.GetNumberOfResources(Token,
								OPR.RoutingOperationResources.U_RscCode);
							OPR.RoutingOperationResources.U_Project = OPRO.OperationResources.U_Project;
							OPR.RoutingOperationResources.U_OcrCode = OPRO.OperationResources.U_OcrCode;
							OPR.RoutingOperationResources.U_OcrCode2 = OPRO.OperationResources.U_OcrCode2;
							OPR.RoutingOperationResources.U_OcrCode3 = OPRO.OperationResources.U_OcrCode3;
							OPR.RoutingOperationResources.U_OcrCode4 = OPRO.OperationResources.U_OcrCode4;
							OPR.RoutingOperationResources.U_OcrCode5 = OPRO.OperationResources.U_OcrCode5;

							foreach (string udf in OPRO.OperationResources.UDFItems.getUDFNames())
							{
								try
								{
									OPR.RoutingOperationResources.UDFItems.Item(udf).Value = OPRO.OperationResources.UDFItems.Item(udf).Value;
								}
								catch { }
							}

							(OPR.RoutingOperationResources as BillOfMaterialRoutingOperationResources).FieldDictionary.SetAllFieldsAsChanged();
							OPR.RoutingOperationResources.Add();
						}
					}

					// Resource properties follow the same pattern. U_RtOpRscCode links each copy
					// to its resource through the master's U_OprRscCode.
					OPR.RoutingsOperationResourceProperties.SetCurrentLine(OPR.RoutingsOperationResourceProperties.Count - 1);
					if (((ChildBeans) OPR.RoutingsOperationResourceProperties).IsRowFilled())
					{
						OPR.RoutingsOperationResourceProperties.Add();
					}

					for (int i = 0; i < OPRO.OperationResourceProperties.Count; i++)
					{
						OPRO.OperationResourceProperties.SetCurrentLine(i);
						if (((ChildBeans) OPRO.OperationResourceProperties).IsRowFilled())
						{
							OPR.RoutingsOperationResourceProperties.U_RtgCode = U_RtgCode;
							OPR.RoutingsOperationResourceProperties.U_OprCode = U_OprCode;
							OPR.RoutingsOperationResourceProperties.U_PrpCode = OPRO.OperationResourceProperties.U_PrpCode;
							OPR.RoutingsOperationResourceProperties.U_PrpConType = OPRO.OperationResourceProperties.U_PrpConType;
							OPR.RoutingsOperationResourceProperties.U_PrpConValue = OPRO.OperationResourceProperties.U_PrpConValue;
							OPR.RoutingsOperationResourceProperties.U_PrpConValueTo = OPRO.OperationResourceProperties.U_PrpConValueTo;
							OPR.RoutingsOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
							OPR.RoutingsOperationResourceProperties.U_RtOpRscCode = OPRO.OperationResourceProperties.U_OprRscCode;
							OPR.RoutingsOperationResourceProperties.U_UnitOfMeasure = OPRO.OperationResourceProperties.U_UnitOfMeasure;
							OPR.RoutingsOperationResourceProperties.U_WordCode = OPRO.OperationResourceProperties.U_WordCode;
							OPR.RoutingsOperationResourceProperties.U_Remarks = OPRO.OperationResourceProperties.U_Remarks;

							foreach (string udf in OPRO.OperationResourceProperties.UDFItems.getUDFNames())
							{
								try
								{
									OPR.RoutingsOperationResourceProperties.UDFItems.Item(udf).Value = OPRO.OperationResourceProperties.UDFItems.Item(udf).Value;
								}
								catch { }
							}

							(OPR.RoutingsOperationResourceProperties as BillOfMaterialRoutingOperationResourceProperties).FieldDictionary.SetAllFieldsAsChanged();
							OPR.RoutingsOperationResourceProperties.Add();
						}
					}
				}
			}
			finally
			{
				((BillOfMaterial) BaseUdo).ChangingFromUdo = false;
				((BillOfMaterial) BaseUdo).RoutingOperations.SetCurrentLine(CurrentPos);
			}
		}

		/// <summary>
		/// Runs while the old code is still in U_OprCode, so the rows it deletes are the ones built
		/// for the old code. Setting a code with no routing code throws. A first assignment, with
		/// the old code empty, deletes nothing.
		/// </summary>
		private void OnBefore_U_OprCodeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
		{
			cancel = false;
			if (((BillOfMaterial)BaseUdo).ChangingFromUdo) return;

			if (string.IsNullOrEmpty(U_RtgCode))
			{
				cancel = true;
				throw new UDOException("Please fill U_RtgCode first !!!", "BOM");
			}

			if (!string.IsNullOrEmpty(U_OprCode))
			{
				var OperCode = U_OprCode;
				var RtgOprCode = U_RtgOprCode;
				var RtgCode = U_RtgCode;

				var OPR = (BillOfMaterial)BaseUdo;

				// The change is refused when any operation overlays this one by the old code and
				// this line number. Changing it would leave that overlay pointing at a different
				// operation.
				if (OPR.RoutingOperations.Where(p => p.U_OprOverlayCode == OperCode && p.U_OprOverlayId == U_LineNum).Count() > 0)
				{
					throw new RelatedOverlayOperationDetectedException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_CantChangeOperationOverlayRelationDetected"));
				}

				// Matching indexes are collected first and deleted highest first, so a deletion
				// does not shift positions still to be deleted. For matches at 1 and 3, row 3 goes
				// before row 1.
				List<int> rows = new List<int>();
				for (int i = 0; i < OPR.RoutingOperationProperties.Count; i++)
				{
					OPR.RoutingOperationProperties.SetCurrentLine(i);
					if (OPR.RoutingOperationProperties.U_OprCode == OperCode && OPR.RoutingOperationProperties.U_RtgOprCode == RtgOprCode && RtgCode == OPR.RoutingOperationProperties.U_RtgCode)
					{
						rows.Add(i);
					}
				}

				rows.Sort();
				rows.Reverse();
				foreach (var itm in rows)
				{
					OPR.RoutingOperationProperties.DelRowAtPos(itm);
				}
				rows.Clear();

				// Resource rows are matched on the same three values as the properties and removed
				// the same way.
				for (int i = 0; i < OPR.RoutingOperationResources.Count; i++)
				{
					OPR.RoutingOperationResources.SetCurrentLine(i);
					if (OPR.RoutingOperationResources.U_OprCode == OperCode && OPR.RoutingOperationResources.U_RtgOprCode == RtgOprCode && RtgCode == OPR.RoutingOperationResources.U_RtgCode)
					{
						rows.Add(i);
					}
				}
				rows.Sort();
				rows.Reverse();
				foreach (var itm in rows)
				{
					OPR.RoutingOperationResources.DelRowAtPos(itm);
				}


			}
		}

		/// <summary>
		/// Hands out the routing's stored next key and advances the counter, so each call uses up
		/// one key. Before advancing, the counter is raised above the largest key already used by
		/// filled operations of that routing. E.g. with a counter of 10 and a largest key of 7, it
		/// returns 10 and the counter becomes 11. An unknown routing code returns 0 and changes
		/// nothing.
		/// </summary>
		public int GetMaxKey(string RoutingCode)
		{
			// The summary above describes the counter; the steps below raise it first, then hand
			// it out.
			var bom = (BaseUdo as IBillOfMaterial);
			var routing = bom.Routings.FirstOrDefault(p => p.U_RtgCode == RoutingCode);
			if (routing == null) return 0;
			var next = routing.U_NextRtgOprCode;

			var myRoutings = bom.RoutingOperations.Where(p => ((ChildBeans) p).IsRowFilled() && p.U_RtgCode == RoutingCode);

			// With no filled operations in the routing, mx stays below the counter, so the counter
			// is not raised.
			int mx = next - 1;
			if (myRoutings.Any())
			{
				mx = myRoutings.Max(p => p.U_RtgOprCode);
			}

			// Raising the counter above the largest used key keeps new keys from repeating those
			// already on filled rows.
			if ((routing as BillOfMaterialRouting).U_NextRtgOprCode <= mx)
			{
				(routing as BillOfMaterialRouting).U_NextRtgOprCode = mx + 1;
			}

			next = (routing as BillOfMaterialRouting).U_NextRtgOprCode;
			(routing as BillOfMaterialRouting).U_NextRtgOprCode++;
			return next;
		}

		public double GetCalucationQuantity()
		{
			// Without a time-calculation line, the quantity is the batch size, or the batch size
			// grossed up by yield. Example: batch 100 and yield 80 give 100 × 100 / 80 = 125.
			double quantity = U_IgnoreYield == YesNoType.Yes ? (BaseUdo as IBillOfMaterial).U_BatchSize : ((BaseUdo as IBillOfMaterial).U_BatchSize * 100) / (BaseUdo as IBillOfMaterial).U_Yield;

			var ios = (BaseUdo as IBillOfMaterial).RoutingsOperationInputOutput
				.Where(p => p.U_RtgCode == U_RtgCode
				            && p.U_RtgOprCode == U_RtgOprCode
				            && p.U_InTimeCalc == YesNoType.Yes);

			// Only the first input/output row of this operation marked for time calculation
			// counts. It replaces the quantity with the batch result of its matching component
			// line times its ratio, e.g. 50 × 2 = 100.
			if (ios.Count() > 0)
			{
				IBillOfMaterialRoutingOperationInputOutput frstio_ = ios.First();
				
				// Component types other than these four keep the batch-size quantity.
				switch (frstio_.U_ItemType)
				{
					case ManufacturingComponentType.Item:
						quantity = (BaseUdo as IBillOfMaterial).Items.FirstOrDefault( p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_BatchResult * frstio_.U_Ratio;
						break;
					case ManufacturingComponentType.Cooproduct:
						quantity = (BaseUdo as IBillOfMaterial).CoProducts.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_BatchResult * frstio_.U_Ratio;
						break;
					case ManufacturingComponentType.Scrap:
						quantity = (BaseUdo as IBillOfMaterial).Scraps.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_BatchResult * frstio_.U_Ratio;
						break;
					case ManufacturingComponentType.Phantom:
						quantity = (BaseUdo as IBillOfMaterial).Phantoms.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_BatchResult * frstio_.U_Ratio;
						break;
				}
			}
			
			return quantity;
		}

		/// <summary>
		/// Sets the quantity of each non-tool resource of this operation and computes its effort
		/// totals. Tools then take their totals from a matching non-tool resource.
		/// </summary>
		public void CalculateOperationTimes()
		{
			double quantity = GetCalucationQuantity();
			// The & operators evaluate all three comparisons. For booleans the result is the same
			// as with &&.
			var resources = (BaseUdo as IBillOfMaterial).RoutingOperationResources
				.Where(p => p.U_RtgOprCode == U_RtgOprCode & p.U_OprCode == U_OprCode & p.U_RtgCode == U_RtgCode).ToArray();
			var resourcesNotTools = resources.Where(p => p.U_RscType != ResourceType.Tool).ToArray();
			foreach (var routingOperationResource in resourcesNotTools)
			{
				switch (routingOperationResource.U_RscType)
				{
					case ResourceType.Machine:
					case ResourceType.Subcontractor:
						if (routingOperationResource.U_IsDefault.Equals("y", StringComparison.InvariantCultureIgnoreCase))
						{
							// Default machines and subcontractors share the quantity evenly: 120
							// with three default non-labour resources gives 40 each. A non-default
							// one gets the full quantity.
							var noDefMachines = resourcesNotTools.Count(p => p.U_IsDefault.Equals("y", StringComparison.InvariantCultureIgnoreCase) && p.U_RscType != ResourceType.Labour);
							(routingOperationResource as BillOfMaterialRoutingOperationResources).Quantity = quantity / noDefMachines;
						}
						else
						{
							(routingOperationResource as BillOfMaterialRoutingOperationResources).Quantity = quantity;
						}

						break;
					// Labour always gets the full quantity. Resource types not handled here keep
					// whatever Quantity they already had.
					case ResourceType.Labour:
						(routingOperationResource as BillOfMaterialRoutingOperationResources).Quantity = quantity;
						break;
				}
			}

			// Each non-tool resource gets its queue, setup, run and stock totals from the standard
			// rule, called with a null second argument.
			var calculationRule = new StandardPFCalculationRule();
			foreach (BillOfMaterialRoutingOperationResources resource in resourcesNotTools)
			{
				var calculated = calculationRule.Calculate(resource, null);
				resource.U_QueueTotal = calculated.QueueEffort;
				resource.U_SetupTotal = calculated.SetupEffort;
				resource.U_RunTotal = calculated.RunEffort;
				resource.U_StockTotal = calculated.StockEffort;
			}

			// Tools are not calculated themselves, and this loop must run after the totals above
			// exist. A default tool copies from the resource whose code is the tool's machine
			// code. Any other tool copies from the first machine of the same operation. With no
			// match, its totals stay unchanged.
			foreach (BillOfMaterialRoutingOperationResources tool in resources.Where(p => p.U_RscType == ResourceType.Tool))
			{
				if (tool.U_IsDefault.Equals("y", StringComparison.InvariantCultureIgnoreCase))
				{
					var operationResources = resourcesNotTools.FirstOrDefault(p => p.U_RtgCode == tool.U_RtgCode && p.U_RtgOprCode == tool.U_RtgOprCode && p.U_RscCode == tool.U_MachineCode);
					if (operationResources != null)
					{
						tool.U_QueueTotal = operationResources.U_QueueTotal;
						tool.U_SetupTotal = operationResources.U_SetupTotal;
						tool.U_RunTotal = operationResources.U_RunTotal;
						tool.U_StockTotal = operationResources.U_StockTotal;
					}
				}
				else
				{
					var operationResources = resourcesNotTools.FirstOrDefault(p => p.U_RtgCode == tool.U_RtgCode && p.U_RtgOprCode == tool.U_RtgOprCode && p.U_RscType == ResourceType.Machine);
					if (operationResources != null)
					{
						tool.U_QueueTotal = operationResources.U_QueueTotal;
						tool.U_SetupTotal = operationResources.U_SetupTotal;
						tool.U_RunTotal = operationResources.U_RunTotal;
						tool.U_StockTotal = operationResources.U_StockTotal;
					}
				}
			}
		}

		/// <summary>
		/// A row counts as filled only when both operation code and routing code are set. Most
		/// filters in this class skip rows that are not filled.
		/// </summary>
		public override bool IsRowFilled()
		{
			if (string.IsNullOrEmpty(U_OprCode) || string.IsNullOrEmpty(U_RtgCode))
				return false;
			return true;
		}

		/// <summary>
		/// A row added from outside that is still empty gets a starting sequence of the largest
		/// existing sequence plus 10.
		/// </summary>
		public override void Added(UdoEventArguments e)
		{
			if (!e.Internal && !IsRowFilled())
			{
				U_OprSequence = GetMaxValue<int>("U_OprSequence") + 10;
			}
		}
	}

}
