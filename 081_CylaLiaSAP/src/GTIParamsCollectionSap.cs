/*
 * Wraps a SAP Business One DI API GTIParamsCollection COM object behind the CylaLia
 * GTIParamsCollection interface, and forwards each call to the held COM instance. Item and Add
 * wrap the raw COM result with Wrapper.GetWrapper, passing this object as parent. They then record
 * the wrapper in the inherited disposables list, with a delegate that can fetch the raw value
 * again, and call Execute with the method name. The COM reference is set by the constructor or
 * SetOriginalSapObject and read by GetOriginalSapObject. DisposeImp releases and clears it, after
 * which the forwarding members would dereference null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using BaseLayerDI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute links this bridge class to the COM type it stands for, so wrapper lookup can
    /// match the two.
    /// </summary>
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.GTIParamsCollection))]
    class GTIParamsCollectionSap : BaseCOMBridge, GTIParamsCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// internal com object
        /// </summary>
        private global::SAPbobsCOM.GTIParamsCollection gtiparamscollection;

        /// <summary>
        /// Gets or sets SAP openning Token.
        /// </summary>
        string _Token;

        /// <summary>
        /// Gets or sets the origin SAP object.
        /// </summary>
        /// <value> A SAPbobsCOM.GTIParamsCollection.</value>
        public global::SAPbobsCOM.GTIParamsCollection OriginalSapObject { get { return gtiparamscollection; } private set { gtiparamscollection = value; } }

        /// <summary>
        /// DIAPI reference
        /// </summary>
        public GTIParamsCollectionSap (global::SAPbobsCOM.GTIParamsCollection __gtiparamscollection)
        {
            
                // There is no null check here, so a null argument fails only when a member first
                // uses the field.
                gtiparamscollection = __gtiparamscollection;
                      
        }

        /// <summary>
        /// Gets or sets SAP openning Token.
        /// </summary>
        public string Token { get { return _Token; } set { _Token = value; } }

public int Count
        {
            // The count is read from the COM object on every access and is not cached, so it
            // reflects rows added through Add.
            get => gtiparamscollection.Count;
            
        }

        public GTIParams Item(object vtIndex)
        {                                                  

            try { 
            // The result is dynamic, so the conversion to GTIParams happens at runtime on return;
            // a wrapper of another type fails there rather than at compile time.
            dynamic sapRetVal =  Wrapper.Wrapper.GetWrapper((gtiparamscollection.Item(vtIndex)),this);

                 {
                    // The index is copied into a local so the delegate re-reads the same entry
                    // whenever it is invoked later.
                    var tmp = vtIndex;
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = sapRetVal,
                        GetOriginSAPValueMethod = () => this.gtiparamscollection.Item(tmp),
                        NameMethod = "Item",
                    });
                }

                // Execute runs only after the wrapper is registered, and receives the method name
                // so the call can be identified.
                this.Execute(this.OriginalSapObject,"Item");

                return sapRetVal;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public GTIParams Add()
        {                                                  

            try { 
            dynamic sapRetVal =  Wrapper.Wrapper.GetWrapper((gtiparamscollection.Add()),this);

                 {
                    // The same registration as in Item, but the delegate captures no argument,
                    // because Add takes none.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = sapRetVal,
                        GetOriginSAPValueMethod = () => this.gtiparamscollection.Add(),
                        NameMethod = "Add",
                    });
                }

                this.Execute(this.OriginalSapObject,"Add");

                return sapRetVal;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {

            try {

                // Execute follows only a successful write; if ToXMLFile throws, the exception
                // propagates and Execute is skipped.
                this.gtiparamscollection.ToXMLFile(bstrFileName);
                Execute(this.OriginalSapObject, "ToXMLFile");

                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string ToXMLString()
        {

            try {
                 // Unlike ToXMLFile and the wrapping methods, this call is not followed by
                 // Execute.
                 var ret =  this.gtiparamscollection.ToXMLString();


                return ret;

            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns an XML schema for the collection.
        /// </summary>
        public string GetXMLSchema()
        {

            try {
                 var ret =  this.gtiparamscollection.GetXMLSchema();


                return ret;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                // The COM object is released before the field is cleared, because the release call
                // needs the reference.
                Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = default(global::SAPbobsCOM.GTIParamsCollection);
                
            }catch(Exception ex)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {

                
                var tmp = this.gtiparamscollection ;
                return tmp;
                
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

                
                // The cast throws InvalidCastException for any other type, while null passes the
                // cast and clears the reference.
                this.gtiparamscollection = (global::SAPbobsCOM.GTIParamsCollection)newObject;
                
            }catch(Exception ex)
            {
                throw;
            }
        }




        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so a foreach over this object fails; iterate by index
            // from 0 to Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
