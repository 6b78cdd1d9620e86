/*
 * Wraps the SAP DI API collection of opening-balance serial numbers behind the library's own
 * interface, passing Count, Item, Add and the XML calls to the held COM object. Item and Add each
 * wrap the row they return through the shared wrapper factory, with this bridge as parent. They
 * then record a dispose descriptor for that row and report the call through Execute. The COM
 * reference is set by the constructor, can be replaced through SetOriginalSapObject and is
 * released by DisposeImp, after which the forwarding members fail.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceSerialNumbers))]
    #region Documentation
    /// <summary>
    ///Gets the list of serials released for the Opening Balance document.
    ///<para>Examples: oInventoryOpeningBalanceSerials</para>
    /// </summary>
    /// <remarks>Available for objects:
    ///Opening Balance
    ///</remarks>
    #endregion
    internal class InventoryOpeningBalanceSerialNumbersSap : BaseCOMBridge, InventoryOpeningBalanceSerialNumbers
    {
        /// <summary>
        /// This is the only reference to the COM collection, and every forwarding member reads it
        /// directly, so it must be non-null until DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.InventoryOpeningBalanceSerialNumbers inventoryopeningbalanceserialnumbers;
        #region --Constructor-Desctructor--
        public SAPbobsCOM.InventoryOpeningBalanceSerialNumbers OriginalSapObject
        {
            get
            {
                return inventoryopeningbalanceserialnumbers;
            }
            private set
            {
                inventoryopeningbalanceserialnumbers = value;
            }
        }

        /// <summary>
        /// The COM collection is stored as given, with no null check, so a null argument only shows
        /// up as a NullReferenceException on first use.
        /// </summary>
        public InventoryOpeningBalanceSerialNumbersSap(SAPbobsCOM.InventoryOpeningBalanceSerialNumbers __inventoryopeningbalanceserialnumbers)
        {
            inventoryopeningbalanceserialnumbers = __inventoryopeningbalanceserialnumbers;
        }
        #endregion

        #region --Properties--
        #region Token
        /// <summary>
        /// The linking token for the document row associated with this row item. See Remarks.
        ///<para>Examples: oInventoryOpeningBalanceSerials</para>
        /// </summary>
        /// <remarks>Available for objects:
        ///Opening Balance
        ///</remarks>
        #endregion
        public 
 string
 Token
        {
            get
            {
                return  token;
            }
            set {
                 token = value;

            }
        }
        /// <summary>
        /// Token lives only in this wrapper: setting it never reaches the COM collection, and it
        /// reads null until first set.
        /// </summary>
        private string token;

        #region Count
        /// <summary>
        /// Gets rows total count
        /// <para>Examples: oInventoryOpeningBalanceSerials</para>
        /// </summary>
        #endregion
	public int Count{
            get{ 
// Read from the COM collection on every access rather than cached.
return inventoryopeningbalanceserialnumbers.Count;
}

}
        #endregion

        #region --Metods-- 
        public InventoryOpeningBalanceSerialNumber Item(object vtIndex) 
        {
            #region NullCheck
            #endregion
            try
            {
        // The COM item is fetched once and wrapped with this bridge as parent. The descriptor's
        // delegate captures vtIndex and fetches the item again by that same index each time it is
        // called.
        var wrappedObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(inventoryopeningbalanceserialnumbers.Item(vtIndex), this);
        this.disposables.Add(new DisposeDecriptor()
        {
            BaseObject = wrappedObject,
            GetOriginSAPValueMethod = delegate { return this.inventoryopeningbalanceserialnumbers.Item(vtIndex); },
            NameMethod = "Item"
        });

                    // Execute runs after the descriptor is added, so the row is already in
                    // disposables if Execute throws.
                    Execute(OriginalSapObject, "Item");
        return wrappedObject;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }

    }

        /// <summary>
        /// Adds a new empty reference to an InventoryOpeningBalanceSerialNumber object to the InventoryOpeningBalanceSerialNumbers
        /// collection.
        ///<para>Examples: oInventoryOpeningBalanceSerials</para>
        /// </summary>
        public InventoryOpeningBalanceSerialNumber Add()
        {
            #region NullCheck
            #endregion
            try
            {
        // Creates the row in the COM collection and wraps it. The registered delegate calls Add on
        // the collection each time it is invoked.
        var wrappedObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(inventoryopeningbalanceserialnumbers.Add(), this);
        this.disposables.Add(new DisposeDecriptor()
        {
            BaseObject = wrappedObject,
            GetOriginSAPValueMethod = () => inventoryopeningbalanceserialnumbers.Add(),
            NameMethod = "Add"
        });

                    Execute(OriginalSapObject, "Add");
        return wrappedObject;
            }
            catch (Exception ex)
            {
                throw;
            }

    }

        public void ToXMLFile(string bstrFileName)
        {
            #region NullCheck
            #endregion
            try
            {
        inventoryopeningbalanceserialnumbers.ToXMLFile( bstrFileName);
                Execute(OriginalSapObject, "ToXMLFile");
  }
            catch (Exception ex)
            {
                throw;
            }

        }

        public string ToXMLString()
        {
            #region NullCheck
            #endregion
            try
            {
        // Unlike ToXMLFile, this call and GetXMLSchema return straight from COM without calling
        // Execute.
        return inventoryopeningbalanceserialnumbers.ToXMLString();
  }
            catch (Exception ex)
            {
                throw;
            }

        }

        public string GetXMLSchema()
        {
            #region NullCheck
            #endregion
            try
            {
        return inventoryopeningbalanceserialnumbers.GetXMLSchema();
  }
            catch (Exception ex)
            {
                throw;
            }

        }
    #endregion
     public override void DisposeImp()
     {
         try
         {
             // The COM reference is released first, then the field is cleared through the private
             // setter. Later calls such as Count or Item then throw NullReferenceException.
             Common.Memory.ReleaseCOMObject(OriginalSapObject);
             OriginalSapObject = null;
         }
         catch (Exception ex)
         {
             throw;
         }
     }
     public override object GetOriginalSapObject()
     {
                    try
                    {
                        return inventoryopeningbalanceserialnumbers;
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
     }
     public override void SetOriginalSapObject(object newObject)
     {
                    try
                    {
                        // The dynamic conversion is checked at run time: an object that is not the
                        // SAP collection type throws a RuntimeBinderException, and null clears the
                        // field.
                        inventoryopeningbalanceserialnumbers = (dynamic)newObject;
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
     }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so rows are reached by index through Count and Item.
            throw new System.NotSupportedException();
        }
}
}
