/*
 * Wraps a SAP Business One UI ValidValues collection and hands out DisposableValidValue wrappers
 * for its entries, keeping one wrapper per key in the inherited ChildObjects cache. Item and Add
 * register each new wrapper through AddChildObject with this collection as its parent, and a
 * repeat lookup by the same key returns the cached instance. Remove(string) deletes the COM entry
 * before it evicts the cache entry, so a failing COM call leaves the cache unchanged.
 */
using System;
using SAPbouiCOM.Framework;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableValidValues : DisposableBase
    {
        #region Properties
        public int Count
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ValidValues).Count;
            }
        }
        #endregion

        #region Constructors

        public DisposableValidValues(SAPbouiCOM.ValidValues validValues, IDisposableBase parentControl) : base(validValues, parentControl)
        {
        }

        #endregion

        #region Methods
        public DisposableValidValue Item(int index)
        {
            // Integer positions are cached under the entry value, the same key used by Item(string),
            // Add and Remove(string).
            SAPbouiCOM.ValidValue v = (OriginalComObject as SAPbouiCOM.ValidValues).Item(index);

            // For example, if position 0 holds value "A" and Item("A") ran earlier, Item(0)
            // returns that same wrapper, although the COM lookup still runs on every call.
            string Child_Key = v.Value;

            if (ChildObjects.ContainsKey(Child_Key))
                return (ChildObjects[Child_Key] as DisposableValidValue);

            DisposableValidValue ret = new DisposableValidValue(v, this);
            AddChildObject(Child_Key, ret);
            return ret;
        }
        public DisposableValidValue Item(string index)
        {
            // The cache key is the string exactly as passed, so the COM lookup happens only on the
            // first request for that key.
            if (ChildObjects.ContainsKey(index))
                return (ChildObjects[index] as DisposableValidValue);

            SAPbouiCOM.ValidValue v = (OriginalComObject as SAPbouiCOM.ValidValues).Item(index);

            DisposableValidValue ret = new DisposableValidValue(v, this);
            AddChildObject(index, ret);
            return ret;
        }
        public DisposableValidValue Add(string Value, string Description)
        {
            // Duplicates are checked against the cache only, so this catches values already added
            // or fetched through this wrapper.
            if (ChildObjects.ContainsKey(Value))
                throw new ValidValueAlreadyExistsException();

            SAPbouiCOM.ValidValue v = (OriginalComObject as SAPbouiCOM.ValidValues).Add(Value, Description);

            DisposableValidValue ret = new DisposableValidValue(v, this);

            AddChildObject(Value, ret);

            return ret;
        }
        public void LoadSeries(string ObjectType, SAPbouiCOM.BoSeriesMode Mode)
        {
            (OriginalComObject as SAPbouiCOM.ValidValues).LoadSeries(ObjectType, Mode);
        }
        /// <summary>
        /// The key must already be cached through Item or Add; otherwise
        /// ValidValueDoesNotExistException is thrown before the COM collection is touched.
        /// </summary>
        public void Remove(string Index, SAPbouiCOM.BoSearchKey SearchKey = SAPbouiCOM.BoSearchKey.psk_ByValue)
        {
            // The cached wrapper is dropped from the cache after the entry is removed.
            if (!ChildObjects.ContainsKey(Index))
                throw new ValidValueDoesNotExistException();

            (OriginalComObject as SAPbouiCOM.ValidValues).Remove(Index, SearchKey);
            ChildObjects.Remove(Index);
        }

        public void Remove(int Index, SAPbouiCOM.BoSearchKey SearchKey = SAPbouiCOM.BoSearchKey.psk_ByValue)
        {
            (OriginalComObject as SAPbouiCOM.ValidValues).Remove(Index, SearchKey);
        }

        #endregion
    }
}
