/*
 * Holds one routing operation for cost roll-up. It stores its code, sequence, flags, owning item,
 * four result quantities kept apart by item type, and its resources. ResultQuantity returns the
 * quantity that matches ItemType. Clone builds a copy with a cloned resource list.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
	internal class Operation
	{
		public string OperationCode { get; set; }
		public int Sequence { get; set; }
		public bool IgnoreYield { get; set; }
		public int BindingId { get; set; }
		public bool UseInTimeCalculation { get; set; }
		public string ItemType { get; set; }
		public string ItemCode { get; set; }

		public decimal ItemResultQuantity { get; set; }
		public decimal CoproductResultQuantity { get; set; }
		public decimal ScrapResultQuantity { get; set; }
		public decimal PhantomResultQuantity { get; set; }

		/// <summary>
		/// Maps the ItemType code to its quantity: for example, "SC" returns ScrapResultQuantity.
		/// An empty or unrecognised code yields 0 rather than an error.
		/// </summary>
		public decimal ResultQuantity
		{
			get
			{
				switch (ItemType)
				{
					case "IT":
						return ItemResultQuantity;
					case "CP":
						return CoproductResultQuantity;
					case "SC":
						return ScrapResultQuantity;
					case "PH":
						return PhantomResultQuantity;
					default:
						return 0;
				}
			}
		}

		public List<Resource> Resources { get; set; }

		public Operation()
		{
			OperationCode = "";
			Sequence = 0;
			// IgnoreYield starts true while the other flag starts false, so a new operation
			// ignores yield until told otherwise.
			IgnoreYield = true;
			BindingId = 0;
			UseInTimeCalculation = false;
			ItemType = "";
			ItemCode = "";

			ItemResultQuantity = 0;
			CoproductResultQuantity = 0;
			ScrapResultQuantity = 0;
			PhantomResultQuantity = 0;

			Resources = new List<Resource>();
		}

		internal Operation Clone()
		{
			Operation operation = new Operation();
			operation.OperationCode = OperationCode;
			operation.Sequence = Sequence;
			operation.IgnoreYield = IgnoreYield;
			operation.BindingId = BindingId;
			operation.UseInTimeCalculation = UseInTimeCalculation;
			operation.ItemType = ItemType;
			operation.ItemCode = ItemCode;

			operation.ItemResultQuantity = ItemResultQuantity;
			operation.CoproductResultQuantity = CoproductResultQuantity;
			operation.ScrapResultQuantity = ScrapResultQuantity;
			operation.PhantomResultQuantity = PhantomResultQuantity;
			// Each resource goes through its own Clone into the fresh list made by the
			// constructor, so the copy never shares the original's list.
			foreach (var item in Resources)
				operation.Resources.Add(item.Clone());
			return operation;
		}
	}
}
