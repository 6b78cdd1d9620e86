/*
 * Holds the description, unit-of-measure and group-code fields of an item property. Each setter
 * stores a new value and, when RaiseEvents is set, raises its change event.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
	partial class ItemProperty : UDOBean, IItemProperty
	{
		#region Events
		/// <summary>
		/// Each event forwards subscriptions to the handler field that its matching setter below
		/// invokes; for example, U_PrpDescChanged subscribers run when U_PrpDesc changes.
		/// </summary>
		public event EventHandler U_PrpDescChanged { add { GrpCodeChangedHandler += value; } remove { GrpCodeChangedHandler -= value; } }
		public event EventHandler U_UoMChanged { add { IsQcTestingChangedHandler += value; } remove { IsQcTestingChangedHandler -= value; } }
		public event EventHandler U_GrpCodeChanged { add { ProdOrdersChangedHandler += value; } remove { ProdOrdersChangedHandler -= value; } }
		#endregion
		#region Properties
          /// <summary>
          /// String comparison is by value, so assigning an equal string, or null over null, fires
          /// nothing; with RaiseEvents false the value still changes but no one is notified.
          /// </summary>
          public string U_PrpDesc { get { return _u_PrpDesc; } set { if (_u_PrpDesc != value) { _u_PrpDesc = value; if (GrpCodeChangedHandler != null && this.RaiseEvents) GrpCodeChangedHandler(this, EventArgs.Empty); } } }
          public string U_UoM { get { return _u_UoM; } set { if (_u_UoM != value) { _u_UoM = value; if (IsQcTestingChangedHandler != null && this.RaiseEvents) IsQcTestingChangedHandler(this, EventArgs.Empty); } } }
          public string U_GrpCode { get { return _u_GrpCode; } set { if (_u_GrpCode != value) { _u_GrpCode = value; if (ProdOrdersChangedHandler != null && this.RaiseEvents) ProdOrdersChangedHandler(this, EventArgs.Empty); } } }
		#endregion
	}
}
