/*
 * Wraps one SAP Business One DI API GLAccountAdvancedRuleParams COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. The business properties read and write straight
 * through to the held COM object, while Token lives only on the wrapper. The XML methods forward
 * to the COM object, and the three void ones then pass the object and their own name to the base
 * bridge's Execute. The held object can be swapped through SetOriginalSapObject and is released by
 * DisposeImp, after which the forwarding members need a new object before use. Every try block
 * catches and rethrows with a bare throw, so callers see the original exception and stack trace.
 */
using System;
using CylaLia.BaseLayer;
using SAPbobsCOM;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute links this class to the DI type named in its WrapperType argument, which is
    /// the same type held in the field below.
    /// </summary>
    [Wraps(WrapperType = typeof(GLAccountAdvancedRuleParams))]
    class GLAccountAdvancedRuleParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRuleParams
    {
        #region Fields

        /// <summary>
        /// The wrapped COM object; every forwarding member dereferences it, so it must be non-null
        /// between construction and DisposeImp.
        /// </summary>
        private GLAccountAdvancedRuleParams glaccountadvancedruleparams;
        /// <summary>
        /// Kept only by this wrapper and never passed to the COM object, so the XML methods neither
        /// write nor reload it.
        /// </summary>
        private string token;

        /// <summary>
        /// Exposes the same field as GetOriginalSapObject, but typed; only this class can replace
        /// it, and DisposeImp does so by setting it to null.
        /// </summary>
        public GLAccountAdvancedRuleParams OriginalSapObject
        {
            get { return glaccountadvancedruleparams; }
            private set { glaccountadvancedruleparams = value; }
        }

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Stores the object as given with no null check; a null argument surfaces later as a
        /// NullReferenceException on the first forwarding member.
        /// </summary>
        public GLAccountAdvancedRuleParamsSap(GLAccountAdvancedRuleParams __glaccountadvancedruleparams)
        {
            try
            {
                glaccountadvancedruleparams = __glaccountadvancedruleparams;
            }
            catch (Exception exception)
            {

                //Exception is rethrowing.
                throw;
            }
        }

        #endregion Constructors

        #region Properties

        public string Token
        {
            get { return token; }
            set
            {
                try
                {
                    token = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public int AbsoluteEntry
        {
            // Getters sit outside any try block, so COM errors from a read propagate directly;
            // since the setter's catch only rethrows, reads and writes report errors the same way.
            get { return glaccountadvancedruleparams.AbsoluteEntry; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.AbsoluteEntry = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string Period
        {
            get { return glaccountadvancedruleparams.Period; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.Period = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string Code
        {
            get { return glaccountadvancedruleparams.Code; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.Code = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string ItemCode
        {
            get { return glaccountadvancedruleparams.ItemCode; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.ItemCode = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public int ItemGroup
        {
            get { return glaccountadvancedruleparams.ItemGroup; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.ItemGroup = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string Warehouse
        {
            get { return glaccountadvancedruleparams.Warehouse; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.Warehouse = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public int BPGroup
        {
            get { return glaccountadvancedruleparams.BPGroup; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.BPGroup = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string FederalTaxID
        {
            get { return glaccountadvancedruleparams.FederalTaxID; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.FederalTaxID = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string ShipToCountry
        {
            get { return glaccountadvancedruleparams.ShipToCountry; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.ShipToCountry = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        public string ShipToState
        {
            get { return glaccountadvancedruleparams.ShipToState; }
            set
            {
                try
                {
                    glaccountadvancedruleparams.ShipToState = value;
                }
                catch (Exception exception)
                {

                    //Exception is rethrowing.
                    throw;
                }
            }
        }

        #endregion Properties

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                // The COM call runs first; Execute is reached only if it returns without throwing,
                // and receives the wrapped object plus the method name as a string.
                glaccountadvancedruleparams.ToXMLFile(bstrFileName);
                Execute(OriginalSapObject, nameof(ToXMLFile));
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        /// <summary>
        /// Unlike the void XML methods, this and GetXMLSchema return the COM result directly and
        /// never call Execute.
        /// </summary>
        public string ToXMLString()
        {
            try
            {
                return glaccountadvancedruleparams.ToXMLString();
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        public string GetXMLSchema()
        {
            try
            {
                return glaccountadvancedruleparams.GetXMLSchema();
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                glaccountadvancedruleparams.FromXMLFile(bstrFileName);
                // Same order as ToXMLFile: Execute follows only a load that completed without an
                // exception.
                Execute(OriginalSapObject, nameof(FromXMLFile));
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                glaccountadvancedruleparams.FromXMLString(bstrXML);
                // Here too Execute runs after the COM object has taken the XML, so it sees the
                // object in its loaded state.
                Execute(OriginalSapObject, nameof(FromXMLString));
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        #endregion Methods

        #region Destructors

        public override void DisposeImp()
        {
            try
            {
                // Release comes before clearing the reference because clearing first would hand
                // null to the release helper; afterwards the forwarding members throw
                // NullReferenceException until SetOriginalSapObject supplies a new object.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception exception)
            {

                //Exception is rethrowing.
                throw;
            }
        }

        #endregion Destructors

        #region OriginalFieldAccess

        public override object GetOriginalSapObject()
        {
            try
            {
                // Returns the same reference as OriginalSapObject, typed as object to match the
                // override; it is null after DisposeImp.
                return glaccountadvancedruleparams;
            }
            catch (Exception exception)
            {
                //Exception is rethrowing.
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast defers the type check to run time, so an object that is not a
                // GLAccountAdvancedRuleParams throws on assignment instead of failing to compile;
                // null is accepted, and the previous reference is overwritten without being
                // released.
                glaccountadvancedruleparams = (dynamic)newObject;
            }
            catch (Exception exception)
            {

                //Exception is rethrowing.
                throw;
            }
        }

        #endregion OriginalFieldAccess
    }
}
