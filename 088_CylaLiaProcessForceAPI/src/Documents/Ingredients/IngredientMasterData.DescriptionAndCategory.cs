/*
 * Holds three string properties, each paired with a change event whose subscribers live in a
 * reservedEventHandler delegate field. A setter stores the value and then invokes that delegate.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  internal partial class IngredientMasterData : UDOBean, IIngredientMasterData
  {
    /// <summary>
    /// The event fires only when the new value differs by string equality and RaiseEvents is true.
    /// Assigning the same value, including null over null, neither stores nor notifies.
    /// </summary>
    public string U_Desc { get => _u_Desc; set { if (_u_Desc != value) { _u_Desc = value; if (reservedEventHandler16 != null && RaiseEvents) reservedEventHandler16.Invoke(this, EventArgs.Empty); } } }

    /// <summary>
    /// Add and remove go straight to reservedEventHandler16, so subscribers are exactly the
    /// delegates the U_Desc setter invokes.
    /// </summary>
    public event EventHandler U_DescChanged { add { reservedEventHandler16 += value; } remove { reservedEventHandler16 -= value; } }

    public string U_Category { get => _u_Category; set { if (_u_Category != value) { _u_Category = value; if (reservedEventHandler17 != null && RaiseEvents) reservedEventHandler17.Invoke(this, EventArgs.Empty); } } }

    public event EventHandler U_CategoryChanged { add { reservedEventHandler17 += value; } remove { reservedEventHandler17 -= value; } }

    /// <summary>
    /// U_UoM follows the same pattern, using reservedEventHandler18.
    /// </summary>
    public string U_UoM { get => _u_UoM; set { if (_u_UoM != value) { _u_UoM = value; if (reservedEventHandler18 != null && RaiseEvents) reservedEventHandler18.Invoke(this, EventArgs.Empty); } } }
    public event EventHandler U_UoMChanged { add { reservedEventHandler18 += value; } remove { reservedEventHandler18 -= value; } }
  }
}
