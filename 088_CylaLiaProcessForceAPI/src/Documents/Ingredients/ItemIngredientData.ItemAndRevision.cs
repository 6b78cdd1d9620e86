/*
 * Holds the item code, revision and PFDBVersion strings of an ingredient record and notifies
 * subscribers when any of them changes. Each setter stores a new value only if it differs from the
 * current one, then invokes its paired handler delegate when one is attached and RaiseEvents is
 * true. Each public event forwards add and remove to one of those handler delegates rather than
 * keeping its own list.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
   
    internal partial class ItemIngredientData : CylaLia.ProcessForce.API.Core.UDOBean, IItemIngredientData
    {
        #region Events
       /// <summary>
       /// Subscribers are added to QuantityChangedHandler, so they run whenever U_PFDBVersion's
       /// setter invokes that delegate.
       /// </summary>
       public event System.EventHandler U_PFDBVersionChanged
       {
        add { QuantityChangedHandler += value; }
        remove { QuantityChangedHandler -= value; }
       }
       public string U_PFDBVersion
       {
        set { 
                    // String != compares by value, so assigning an equal string again neither
                    // stores nor raises anything.
                    if(_u_PFDBVersion != value)
                    {
                       _u_PFDBVersion = value; 
                       // With RaiseEvents false the value still changes but no handler runs.
                       if(QuantityChangedHandler != null && this.RaiseEvents)
                           QuantityChangedHandler(this, System.EventArgs.Empty);
                                    
                    }
                }
        get{ 
                  return _u_PFDBVersion;
            }
        }
       public event System.EventHandler U_ItemCodeChanged
       {
        add { QuantityCreatedHandler += value; }
        remove { QuantityCreatedHandler -= value; }
       }
       public string U_ItemCode
       {
        set { 
                    if(_u_ItemCode != value)
                    {
                       _u_ItemCode = value; 
                       if(QuantityCreatedHandler != null && this.RaiseEvents)
                           QuantityCreatedHandler(this, System.EventArgs.Empty);
                                    
                    }
                }
        get{ 
                  return _u_ItemCode;
            }
        }
       public event System.EventHandler U_RevisionChanged
       {
        add { QuantityUpdatedHandler += value; }
        remove { QuantityUpdatedHandler -= value; }
       }
       public string U_Revision
       {
        set { 
                    if(_u_Revision != value)
                    {
                       _u_Revision = value; 
                       if(QuantityUpdatedHandler != null && this.RaiseEvents)
                           QuantityUpdatedHandler(this, System.EventArgs.Empty);
                                    
                    }
                }
        get{ 
                  return _u_Revision;
            }
        }
        #endregion

    }
}
