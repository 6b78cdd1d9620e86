/*
 * A child row of a bill of material that holds one routing operation input or output, with every
 * property read and written by name through FieldDictionary. InitChild hooks value events so that
 * a new item code is checked and given the next U_IOOprCode, and so that only one row per routing,
 * routing operation and operation keeps U_InTimeCalc at Yes. Before add and update, SetRatio gives
 * this row whatever ratio share is still missing from its group. The parent's ChangingFromUdo flag
 * is shared state that stops these handlers from re-entering while another handler edits rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;


namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
	internal class BillOfMaterialRoutingOperationInputOutput : ChildBeans, IBillOfMaterialRoutingOperationInputOutput
	{

		public string Code
		{
			get { return FieldDictionary[@"Code"].Value; }
			set { FieldDictionary[@"Code"].Value = value; }
		}

		public int LineId
		{
			get { return FieldDictionary[@"LineId"].Value; }
			set { FieldDictionary[@"LineId"].Value = value; }
		}

		public string Object
		{
			get { return FieldDictionary[@"Object"].Value; }
			set { FieldDictionary[@"Object"].Value = value; }
		}

		public int LogInst
		{
			get { return FieldDictionary[@"LogInst"].Value; }
			set { FieldDictionary[@"LogInst"].Value = value; }
		}

		/// <summary>
		/// Read-only, and its KeyProperty attribute names the key U_ItemCode, not U_BomCode.
		/// </summary>
		[KeyProperty("U_ItemCode")]
		public string U_BomCode
		{
			get { return FieldDictionary[@"U_BomCode"].Value; }
		}
		[KeyProperty("U_Revision")]
		public string U_RevCode
		{
			get { return FieldDictionary[@"U_RevCode"].Value; }
		}

		public string U_RtgCode
		{
			get { return FieldDictionary[@"U_RtgCode"].Value; }
			set { FieldDictionary[@"U_RtgCode"].Value = value; }
		}

		public int U_RtgOprCode
		{
			get { return FieldDictionary[@"U_RtgOprCode"].Value; }
			set { FieldDictionary[@"U_RtgOprCode"].Value = value; }
		}

		public string U_OprCode
		{
			get { return FieldDictionary[@"U_OprCode"].Value; }
			set { FieldDictionary[@"U_OprCode"].Value = value; }
		}

		public int U_IOOprCode
		{
			get { return FieldDictionary[@"U_IOOprCode"].Value; }
			set { FieldDictionary[@"U_IOOprCode"].Value = value; }
		}

		public string U_ItemCode
		{
			get { return FieldDictionary[@"U_ItemCode"].Value; }
			set { FieldDictionary[@"U_ItemCode"].Value = value; }
		}

		public ItemDirection U_Direction
		{
			get { return FieldDictionary[@"U_Direction"].Value; }
			set { FieldDictionary[@"U_Direction"].Value = value; }
		}

		public ManufacturingComponentType U_ItemType
		{
			get { return FieldDictionary[@"U_ItemType"].Value; }
			set { FieldDictionary[@"U_ItemType"].Value = value; }
		}

		public int U_BaseLine
		{
			get { return FieldDictionary[@"U_BaseLine"].Value; }
			set { FieldDictionary[@"U_BaseLine"].Value = value; }
		}

		/// <summary>
		/// The attribute declares No as the default.
		/// </summary>
		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public YesNoType U_InTimeCalc
		{
			get { return FieldDictionary[@"U_InTimeCalc"].Value; }
			set { FieldDictionary[@"U_InTimeCalc"].Value = value; }
		}

		public double U_Quantity
		{
			get { return FieldDictionary[@"U_Quantity"].Value; }
			set { FieldDictionary[@"U_Quantity"].Value = value; }
		}

		public double U_Ratio
		{
			get { return FieldDictionary[@"U_Ratio"].Value; }
			set { FieldDictionary[@"U_Ratio"].Value = value; }
		}
		/// <summary>
		/// Enumerates the rows of the collection through ChildBeansEnum, typed by the row
		/// interface.
		/// </summary>
		public IEnumerator<IBillOfMaterialRoutingOperationInputOutput> GetEnumerator()
		{
			return new ChildBeansEnum<IBillOfMaterialRoutingOperationInputOutput>(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public BillOfMaterialRoutingOperationInputOutput(bool master, IUDOBean bean) : base(master, bean) { }
		public BillOfMaterialRoutingOperationInputOutput(bool master) : base(master) { }
		public BillOfMaterialRoutingOperationInputOutput(ChildBeans beans) : base(beans) { }

		/// <summary>
		/// The handlers are attached here rather than in the constructors, so they take effect only
		/// after base.InitChild has run.
		/// </summary>
		public override void InitChild()
		{
			base.InitChild();
			ValueChanged += BillOfMaterialRoutingOperationInputOutput_ValueChanged;
			ValueChanging += BillOfMaterialRoutingOperationInputOutput_ValueChanging;
		}

		/// <summary>
		/// Only U_ItemCode has a pre-change check; any other property leaves cancel false and the
		/// change proceeds.
		/// </summary>
		private void BillOfMaterialRoutingOperationInputOutput_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
		{
			canel = false;
			switch (eventArgs.PropertyName)
			{

				case "U_ItemCode":
					OnBeforeU_ItemCodeChanged(sender, eventArgs, out canel);
					break;

			}
		}

		private void BillOfMaterialRoutingOperationInputOutput_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			switch (eventArgs.PropertyName)
			{

				case "U_ItemCode":
					OnU_ItemCodeChanged(sender, eventArgs);
					break;
				case "U_InTimeCalc":
					OnU_InTimeCalcChanged(sender, eventArgs);
					break;

			}
		}

		/// <summary>
		/// Runs only when the value becomes Yes; setting No needs no effect on sibling rows.
		/// </summary>
		private void OnU_InTimeCalcChanged(object sender, PropertyChangedEventArgs e)
		{
			if (U_InTimeCalc != YesNoType.Yes)
				return;
			var bom = BaseUdo as BillOfMaterial;

			// The flag is already set while the loop below writes sibling rows, so those nested
			// changes return here at once.
			if (bom.ChangingFromUdo)
				return;

			bom.ChangingFromUdo = true;
			// This row meets the same filter, so the loop also sets its own value to No.
			foreach (var billOfMaterialRoutingOperationInputOutput in bom.RoutingsOperationInputOutput.Where(p =>
								p.U_RtgCode == U_RtgCode && p.U_RtgOprCode == U_RtgOprCode && p.U_OprCode == U_OprCode))
			{
				billOfMaterialRoutingOperationInputOutput.U_InTimeCalc = YesNoType.No;
			}

			// Restores Yes on this row without firing the change handlers again, so in each group
			// only this row ends as Yes.
			FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", YesNoType.Yes);
			bom.ChangingFromUdo = false;

		}


		/// <summary>
		/// Gives a row the next free U_IOOprCode, for example 4 when the existing codes are 1, 3
		/// and 2.
		/// </summary>
		private void OnU_ItemCodeChanged(object sender, PropertyChangedEventArgs e)
		{
			if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
				return;
			// GetMaxIOOPrCode moves the current line while it scans, so the position is saved and
			// restored before writing.
			int pos = CurrentPos;
			int nextIOOprCode = GetMaxIOOPrCode() + 1;
			SetCurrentLine(pos);
			U_IOOprCode = nextIOOprCode;

		}
		/// <summary>
		/// Runs before the change, so U_ItemCode still holds the old value here. Missing routing
		/// fields throw a UDOException, which blocks the change.
		/// </summary>
		private void OnBeforeU_ItemCodeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
		{
			cancel = false;

			if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
				return;

			if (string.IsNullOrEmpty(U_RtgCode))
			{
				cancel = true;
				throw new UDOException(@"Please fill U_RtgCode field !!!", @"Bill Of Materials");
			}

			if (string.IsNullOrEmpty(U_OprCode))
			{
				cancel = true;
				throw new UDOException(@"Please fill U_OprCode field !!!", @"Bill Of Materials");
			}

			if (U_RtgOprCode == 0)
			{
				cancel = true;
				throw new UDOException(@"Please fill U_RtgOprCode field !!!", @"Bill Of Materials");

			}

			// A first item code has no old value and so no dependent rows to remove.
			if (string.IsNullOrEmpty(U_ItemCode))
				return;

			var indexesToDel = new List<int>();

			var bom = (IBillOfMaterial)BaseUdo;

			// Collects the rows of the properties collection that share this row's routing code,
			// routing operation, IOOprCode and operation code.
			for (int i = 0; i < bom.RoutingsOperationInputOutputProperties.Count; i++)
			{
				bom.RoutingsOperationInputOutputProperties.SetCurrentLine(i);
				if (bom.RoutingsOperationInputOutputProperties.U_RtgCode == U_RtgCode && bom.RoutingsOperationInputOutputProperties.U_RtgOprCode == U_RtgOprCode && bom.RoutingsOperationInputOutputProperties.U_IOOprCode == U_IOOprCode && bom.RoutingsOperationInputOutputProperties.U_OprCode == U_OprCode)
				{
					indexesToDel.Add(i);
				}
			}
			// Deleting from the highest index down keeps the lower indexes valid; for matches 1
			// and 4, row 4 goes first, then row 1.
			indexesToDel.Reverse();
			foreach (var i in indexesToDel)
			{
				bom.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
			}
			// The old base line belonged to the previous item, so it is reset.
			U_BaseLine = 0;

		}

		/// <summary>
		/// Walks every row by moving the current line and returns the largest U_IOOprCode.
		/// </summary>
		private int GetMaxIOOPrCode()
		{
			IBillOfMaterial oBoo = (IBillOfMaterial)BaseUdo;
			var indexes = new List<int>();

			for (int i = 0; i < oBoo.RoutingsOperationInputOutput.Count; i++)
			{
				oBoo.RoutingsOperationInputOutput.SetCurrentLine(i);
				indexes.Add(oBoo.RoutingsOperationInputOutput.U_IOOprCode);
			}

			return indexes.Max();
		}

		/// <summary>
		/// A row counts as filled as soon as it has an item code; SetRatio ignores rows that are
		/// not filled.
		/// </summary>
		public override bool IsRowFilled()
		{
			return !string.IsNullOrEmpty(U_ItemCode);
		}



		public override bool BeforeAdd()
		{
			SetRatio();

			return base.BeforeAdd();
		}

		public override bool BeforeUpdate()
		{
			SetRatio();

			return base.BeforeUpdate();
		}

		/// <summary>
		/// Groups the filled rows by routing code, item type and base line, this row included when
		/// filled, and sums their ratios at quantity precision. If the sum is more than delta away
		/// from 1, this row's ratio becomes 1 minus that sum, clamped to between 0 and 1. Example:
		/// ratios 0.3 and 0.5 with delta 0.001 sum to 0.8, so the ratio becomes 0.2.
		/// </summary>
		private void SetRatio()
		{
			IBillOfMaterial biiBoo = BaseUdo as IBillOfMaterial;
			var MOoperationIOR = biiBoo.RoutingsOperationInputOutput.Where(q => ((BillOfMaterialRoutingOperationInputOutput)q).IsRowFilled() && q.U_RtgCode == U_RtgCode && q.U_ItemType == U_ItemType && q.U_BaseLine == U_BaseLine).ToList();

			// With no matching filled rows there is nothing to balance.
			if (MOoperationIOR.Count() == 0)
				return;

			decimal delta = CylaLia.Core.DI.Tools.ItemUtils.GetMinQuantityValue(this.Token);
			decimal speed = Math.Round(MOoperationIOR.Sum(x => (decimal)x.U_Ratio), CylaLia.Core.DI.Tools.ItemUtils.GetQuantity_Precision(this.Token));

			decimal minVal = 1 - delta;
			decimal maxVal = 1 + delta;

			if (speed < minVal || speed > maxVal)
			{

				decimal quantity = 0;
				// A sum above the band, such as 1.2, gives a negative share that the clamp turns
				// into a ratio of 0 and a quantity of 0.
				decimal speedToUpdate = 1 - speed;
				if (speedToUpdate > 1) speedToUpdate = 1;
				if (speedToUpdate < 0) speedToUpdate = 0;
				// The quantity is the share of the component's full quantity for this item type
				// and base line; at share 0 the lookup is skipped.
				if (speedToUpdate > 0)
					quantity = speedToUpdate * (decimal)biiBoo.GetFullQuantityOfMOComponent(U_ItemType.ToString(), this.U_BaseLine);
				this.U_Ratio = (double)speedToUpdate;
                this.U_Quantity = (double)quantity;
			}


		}

		
	}
}
