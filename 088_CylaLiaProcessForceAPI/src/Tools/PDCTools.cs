/*
 * Helpers for ProcessForce document objects passed in as plain objects: one finds the user-defined
 * field collection for a table on a bean or its child beans, the other swaps a resource on a
 * manufacturing order's routing operation and saves the order.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public static class PDCTools
    {
        #region GetUDFs

        /// <summary>
        /// The bean's own table name is checked first; otherwise the child dictionary maps a table
        /// name to an index into Childs. Returns null when nothing matches.
        /// </summary>
        public static IUDFItems GetUDFs(Object obj, string tableName)
        {
            try
            {
                var _obj = obj as UDOBean;
                if (_obj.UdoTableName.Equals(tableName))
                    return _obj.UDFItems;

                foreach (var childPair in _obj.ChildDictionary)
                    if (childPair.Key.Equals(tableName))
                    {
                        var child = _obj.Childs[childPair.Value] as ChildBeans;
                        return child.UDFItems;
                    }

                return null;
            }
            catch (Exception) { throw; }
        }

        #endregion GetUDFs

        public static int ChangeResourceOnMOR(Object MORObject, int oldResourceLine, string newRscCode)
        {
            try
            {
                var _MORObject = MORObject as IManufacturingOrder;

                if (_MORObject != null)
                {
                    // Finds the first resource whose U_LineNum equals oldResourceLine.
                    var resource = _MORObject.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == oldResourceLine) as ManufacturingOrderRoutingOperationResources;
                    var newLine = resource.ChangeResourceFromPDC(newRscCode);
                    // The order is updated only after ChangeResourceFromPDC returns, and the line
                    // number it returned is passed back to the caller.
                    _MORObject.Update();
                    return newLine;
                }
                else
                    throw new Exception("ChangeResurceOnMOR exception: MOR is null");
            }
            catch (Exception ex)
            {
                // Every failure, including the null-order case, is rethrown with the original
                // exception kept as the inner exception.
                throw new Exception("ChangeResurceOnMOR exception: " + ex.Message, ex);
            }
        }
    }
}
