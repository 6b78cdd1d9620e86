/*
 * Keeps an ingredient record's values: code and name strings with change notification, integer and
 * double backing fields, and handler slots for several kinds of change. A setter stores a new
 * value only when it differs from the current one. It raises its Changed event only when there is
 * at least one subscriber and RaiseEvents is on.
 */
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  internal partial class ItemIngredientData : UDOBean, IItemIngredientData

  {
    private int _docEntry;
    /// <summary>
    /// Handler slots are kept per value and per kind of change (changed, created, updated,
    /// deleted), but the setters here raise only the public Changed events.
    /// </summary>
    private System.EventHandler DocEntryChangedHandler;
    private System.EventHandler LogInstChangedHandler;
    private System.EventHandler UserSignChangedHandler;
    private int _logInst;
    private System.EventHandler DocEntryCreatedHandler;
    private int _userSign;
    private System.EventHandler LogInstCreatedHandler;
    private System.EventHandler UserSignCreatedHandler;
    private System.EventHandler DocEntryUpdatedHandler;
    private System.EventHandler LogInstUpdatedHandler;
    private System.EventHandler UserSignUpdatedHandler;
    private System.EventHandler DocEntryDeletedHandler;
    private System.EventHandler LogInstDeletedHandler;
    private System.EventHandler UserSignDeletedHandler;
    private System.EventHandler QuantityChangedHandler;
    private System.EventHandler QuantityCreatedHandler;
    private System.EventHandler QuantityUpdatedHandler;
    private double _u_Quantity;
    private System.EventHandler QuantityDeletedHandler;
    private System.EventHandler KCalChangedHandler;
    private System.EventHandler KCalCreatedHandler;
    private System.EventHandler KCalUpdatedHandler;
    private System.EventHandler KCalDeletedHandler;
    private double _u_KCal;
    private System.EventHandler IngredientsChangedHandler;
    private System.EventHandler IngredientsCreatedHandler;
    private System.EventHandler IngredientsUpdatedHandler;

    public event System.EventHandler CodeChanged;
    public string Code
    {
      get { return _code; }
      set
      {
        // String inequality compares by value, so assigning an equal string, or null over null,
        // leaves state untouched and raises nothing.
        if (_code != value)
        {
          _code = value;
          // With RaiseEvents off, the new value is still stored but no subscriber is told.
          if (this.CodeChanged != null && this.RaiseEvents)
          { this.CodeChanged(this, System.EventArgs.Empty); }
        }
      }
    }
    public event System.EventHandler NameChanged;
    public string Name
    {
      get { return _name; }
      set
      {
        if (_name != value)
        {
          _name = value;
          // Subscribers receive EventArgs.Empty, so they must read Name from the sender to learn
          // the new value.
          if (this.NameChanged != null && this.RaiseEvents)
          { this.NameChanged(this, System.EventArgs.Empty); }
        }
      }
    }
  }
}
