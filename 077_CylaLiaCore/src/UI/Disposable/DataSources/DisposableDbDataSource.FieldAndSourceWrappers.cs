/*
 * Wraps SAP Business One UI API data-source COM objects (DB data sources, their fields, and user
 * data sources) in DisposableBase subclasses whose properties read straight from the underlying
 * COM object. Collection wrappers hand out child wrappers through Item and Add, keyed by the
 * string name or UID the caller supplies. A child is created once per key, stored through
 * AddChildObject in the inherited ChildObjects map, and returned from that map on later calls, so
 * repeated lookups of one key yield the same wrapper instance. Each wrapper is constructed with
 * the collection wrapper that created it as its parent.
 */
using CylaLia.Core.UI.Disposable.Base;
using System;

namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableDbDataSourceFields : DisposableBase
    {
        public int Count
        {
            get
            {
                // Read live from COM on every access, so it also counts fields never wrapped
                // through Item.
                return (OriginalComObject as SAPbouiCOM.Fields).Count;
            }
        }

        public DisposableDbDataSourceFields(SAPbouiCOM.Fields originalComObject, DisposableDbDataSource parentDbDataSource)
            : base(originalComObject, parentDbDataSource)
        {
        }

        /// <summary>
        /// Returns the cached wrapper for index if there is one; otherwise fetches the field from
        /// the COM Fields collection, wraps it and caches it under the same key. If the COM Item
        /// call throws, nothing is cached and the exception propagates.
        /// </summary>
        public DisposableDbDataSourceField Item(string index)
        {
            try
            {
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableDbDataSourceField;
                }
                else
                {
                    var originalObject = (OriginalComObject as SAPbouiCOM.Fields).Item(index);
                    // Passing this as parent links the field wrapper to this collection wrapper.
                    var newObject = new DisposableDbDataSourceField(originalObject, this);
                    AddChildObject(index, newObject);
                    return newObject;
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; no cleanup or translation happens here.
                throw;
            }
        }
    }

    /// <summary>
    /// Read-only view of one field; Name, Size and Type are fetched from the COM Field on each
    /// access rather than stored.
    /// </summary>
    public class DisposableDbDataSourceField : DisposableBase
    {
        public string Name
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.Field).Name;
            }
        }

        public int Size
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.Field).Size;
            }
        }

        public SAPbouiCOM.BoFieldsType Type
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.Field).Type;
            }
        }

        public DisposableDbDataSourceField(SAPbouiCOM.Field originalComObject, DisposableDbDataSourceFields parentDbDataSourceFields)
            : base(originalComObject, parentDbDataSourceFields)
        {
        }
    }

    public class DisposableDbDataSources : DisposableBase
    {
        public int Count
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.DBDataSources).Count;
            }
        }

        public DisposableDbDataSources(SAPbouiCOM.DBDataSources originalComObject, DisposableDataSources parentDataSources)
            : base(originalComObject, parentDataSources)
        {
        }

        /// <summary>
        /// Same lookup-then-wrap pattern as the fields collection, keyed by table name; a failed
        /// COM call leaves the cache unchanged.
        /// </summary>
        public DisposableDbDataSource Item(string index)
        {
            try
            {
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableDbDataSource;
                }
                else
                {
                    var originalObject = (OriginalComObject as SAPbouiCOM.DBDataSources).Item(index);
                    var newObject = new DisposableDbDataSource(originalObject, this);
                    AddChildObject(index, newObject);
                    return newObject;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rejects a table name already cached here before touching COM. The check only sees
        /// wrappers made through this instance, so after Item("TBL") a later Add("TBL") throws
        /// DbDataSourceAlreadyExistsException, while Add for a table never fetched through this
        /// wrapper goes on to the COM Add.
        /// </summary>
        public DisposableDbDataSource Add(string TableName)
        {
            try
            {
                if (ChildObjects.ContainsKey(TableName))
                {
                    throw new Exceptions.DbDataSourceAlreadyExistsException();
                }
                else
                {
                    var newObject = (OriginalComObject as SAPbouiCOM.DBDataSources).Add(TableName);
                    var returnObject = new DisposableDbDataSource(newObject, this);
                    // Caching happens only after the COM Add returns, so a failed Add does not
                    // block a retry with the same name.
                    AddChildObject(TableName, returnObject);
                    return returnObject;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    public class DisposableUserDataSource : DisposableBase
    {
        public SAPbouiCOM.BoDataType DataType
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.UserDataSource).DataType;
            }
        }

        public int Length
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.UserDataSource).Length;
            }
        }

        public string UID
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.UserDataSource).UID;
            }
        }

        /// <summary>
        /// The only writable member in this file; both get and set go directly to the COM object's
        /// ValueEx.
        /// </summary>
        public string ValueEx
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.UserDataSource).ValueEx;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.UserDataSource).ValueEx = value;
            }
        }

        public DisposableUserDataSource(SAPbouiCOM.UserDataSource originalComObject, DisposableUserDataSources parentUserDataSources)
            : base(originalComObject, parentUserDataSources)
        {
        }
    }

    public class DisposableUserDataSources : DisposableBase
    {
        public int Count
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.UserDataSources).Count;
            }
        }

        public DisposableUserDataSources(SAPbouiCOM.UserDataSources originalComObject, DisposableDataSources parentDataSources)
            : base(originalComObject, parentDataSources)
        {
        }

        /// <summary>
        /// Same cache-or-wrap lookup as the other Item methods, keyed by UID.
        /// </summary>
        public DisposableUserDataSource Item(string index)
        {
            try
            {
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableUserDataSource;
                }
                else
                {
                    var originalObject = (OriginalComObject as SAPbouiCOM.UserDataSources).Item(index);
                    var newObject = new DisposableUserDataSource(originalObject, this);
                    AddChildObject(index, newObject);
                    return newObject;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same duplicate guard as the DB Add, keyed by UID and throwing
        /// UserDataSourceAlreadyExistsException. When Length is omitted, 254 is forwarded to the
        /// COM Add; the wrapper is cached only after that call succeeds.
        /// </summary>
        public DisposableUserDataSource Add(string UID, SAPbouiCOM.BoDataType DataType, int Length = 254)
        {
            try
            {
                if (ChildObjects.ContainsKey(UID))
                {
                    throw new Exceptions.UserDataSourceAlreadyExistsException();
                }
                else
                {
                    var newObject = (OriginalComObject as SAPbouiCOM.UserDataSources).Add(UID, DataType, Length);
                    var returnObject = new DisposableUserDataSource(newObject, this);
                    AddChildObject(UID, returnObject);
                    return returnObject;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
