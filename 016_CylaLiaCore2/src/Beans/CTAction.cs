/*
 * Abstract base for actions: subclasses implement DoAction, returning success and passing a result
 * out through documentNumer.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Structures;
using NLog;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core2.Beans
{
   [Log]
   public abstract class CTAction:ICTAction
    {
      protected CTAction(){
        
      }
      public abstract bool DoAction(out object documentNumer);
    }
}
