/*
 * Holds the DocEntry, Canceled and Object properties, each stored in its own field with a matching
 * change event that fires only when a different value is assigned and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
   internal partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
       /// <summary>
       /// Subscribers are added directly to the handler field that the DocEntry setter invokes.
       /// </summary>
       public event EventHandler DocEntryChanged { add { docEntryChangedHandler += value; } remove { docEntryChangedHandler -= value; } }

/// <summary>
/// Assigning an equal value, such as 5 over 5, changes nothing and raises nothing.
/// </summary>
public int DocEntry { get { return _docEntry;} set { if( _docEntry != value ) { _docEntry = value ;  if(docEntryChangedHandler != null && RaiseEvents) { docEntryChangedHandler(this, EventArgs.Empty);}} } }
       public event EventHandler CanceledChanged { add { canceledChangedHandler += value; } remove { canceledChangedHandler -= value; } }

/// <summary>
/// String != compares contents, so assigning an equal string raises no event.
/// </summary>
public string Canceled { get { return _canceled;} set { if( _canceled != value ) { _canceled = value ;  if(canceledChangedHandler != null && RaiseEvents) { canceledChangedHandler(this, EventArgs.Empty);}} } }
       public event EventHandler ObjectChanged { add { objectChangedHandler += value; } remove { objectChangedHandler -= value; } }

/// <summary>
/// With RaiseEvents false, the value still changes but no handler runs.
/// </summary>
public string Object { get { return _object;} set { if( _object != value ) { _object = value ;  if(objectChangedHandler != null && RaiseEvents) { objectChangedHandler(this, EventArgs.Empty);}} } }

    }
}
