/*
 * Runs the first matching handler for a value: Switch wraps it, each chained Case fires only if
 * nothing has matched yet and the value is of that type, and Default runs otherwise.
 */
namespace CylaLia.ProcessForce.API.Core.Bulk {
  
  
  public static class TypeSwitch {
    
    public static On<T> Switch<T>(T value) {
      return new On<T>(value);
    }
    
    public sealed class On<T> {
      
      private readonly T _value;
      
      private bool _handled;
      
      internal On(T value) {
        _value = value;
      }
      
      public On<T> Case<TTarget>(System.Action<TTarget> action) where TTarget : T {
        // A null value never matches a type pattern, so it skips every Case and reaches Default.
        if (!_handled && _value is TTarget target) {
          action(target);
          _handled = true;
        }
        return this;
      }
      
      public void Default(System.Action<T> action) {
        if (!_handled)
        {
          action(_value);
        }
      }
    }
  }
}
