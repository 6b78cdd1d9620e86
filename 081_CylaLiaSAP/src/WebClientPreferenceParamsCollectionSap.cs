/*
 * Wraps an SAP Business One COM collection of web client preference parameters behind the
 * project's own collection interface, forwarding each call to the held COM object. The COM
 * reference lives in one field, which the constructor sets, the base-class hooks read or replace,
 * and DisposeImp releases and clears. Item and Add wrap each returned COM element through the
 * shared wrapper factory with this collection as parent. They then record it in the inherited
 * disposables list before calling Execute with the method name. ToXMLFile also calls Execute,
 * while the XML string and schema methods forward directly without it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    using SAP = SAPbobsCOM;

    /// <summary>
    /// Defines the <see cref="WebClientPreferenceParamsCollectionSap" />
    /// </summary>

    [Wrapper.Wraps(WrapperType = typeof(SAP.WebClientPreferenceParamsCollection))]
    class WebClientPreferenceParamsCollectionSap : BaseCOMBridge, WebClientPreferenceParamsCollection
    {
        #region Private Fields

        /// <summary>
        /// Defines the webclientpreferenceparamscollection
        /// </summary>
        SAP.WebClientPreferenceParamsCollection webclientpreferenceparamscollection;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets the OriginalSapObject
        /// </summary>
        public  SAP.WebClientPreferenceParamsCollection OriginalSapObject { get { return webclientpreferenceparamscollection; } private set { webclientpreferenceparamscollection = value; } }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebClientPreferenceParamsCollectionSap"/> class.
        /// </summary>
        /// <param name="__webclientpreferenceparamscollection">The __webclientpreferenceparamscollection<see cref="SAP.WebClientPreferenceParamsCollection"/></param>
        public WebClientPreferenceParamsCollectionSap(SAP.WebClientPreferenceParamsCollection __webclientpreferenceparamscollection)
        {
            // The argument is not checked, so a null collection only fails when a member first
            // dereferences the field.
            webclientpreferenceparamscollection = __webclientpreferenceparamscollection;
        }

        #endregion Constructors

        #region Implemented Interfaces

        #region WebClientPreferenceParamsCollection

        /// <summary>
        /// Gets or sets the Token
        /// </summary>
        private string token;
        /// <summary>
        /// Token is kept only in this wrapper; no shown code passes it to the SAP object or reads
        /// it back.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }

        /// <summary>
        /// Gets the Count
        /// </summary>
        public int Count => webclientpreferenceparamscollection.Count;

        /// <summary>
        /// The Item
        /// </summary>
        /// <param name="vtIndex">The vtIndex<see cref="object"/></param>
        /// <returns>The <see cref="WebClientPreferenceParams"/></returns>
        public WebClientPreferenceParams Item(object vtIndex)
        {
            // The index is passed to the COM collection unchanged, so whether it is read as a
            // position or a key is up to the SAP object.
            dynamic returnValue = Wrapper.Wrapper.GetWrapper<SAP.WebClientPreferenceParams>(webclientpreferenceparamscollection.Item(vtIndex) ,this);
            {
                // The lambda captures this instance, not the current field value, so when invoked
                // it calls Item(vtIndex) on whichever COM collection the field holds at that time,
                // including one set later by SetOriginalSapObject.
                disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return webclientpreferenceparamscollection.Item(vtIndex); }, NameMethod = "Item" });
                // Execute runs only after the wrapper is registered, so it is skipped if the COM
                // call or wrapping above throws.
                Execute(OriginalSapObject, "Item");
                return returnValue;
            }
        }

        /// <summary>
        /// The Add
        /// </summary>
        /// <returns>The <see cref="WebClientPreferenceParams"/></returns>
        public WebClientPreferenceParams Add()
        { dynamic returnValue = Wrapper.Wrapper.GetWrapper<SAP.WebClientPreferenceParams>(webclientpreferenceparamscollection.Add(), this);
            {
                // The recorded lambda calls Add on the COM collection again when invoked rather
                // than returning the element created here, so each invocation asks SAP for another
                // new entry.
                disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return webclientpreferenceparamscollection.Add(); }, NameMethod = "Add" });
                Execute(OriginalSapObject, "Add");
                return returnValue;
            }
        }

        /// <summary>
        /// The ToXMLFile
        /// </summary>
        /// <param name="bstrFileName">The bstrFileName<see cref="string"/></param>
        public void ToXMLFile(string bstrFileName)
        {
            // The file is written before Execute runs; if the COM call throws, Execute is not
            // reached.
            webclientpreferenceparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The ToXMLString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string ToXMLString()
        {
            string returnValue = null;
            try
            {
                // Unlike ToXMLFile, this path makes no Execute call; any COM exception is rethrown
                // unchanged.
                returnValue = webclientpreferenceparamscollection.ToXMLString();
            }
            catch (Exception Ex)
            { throw; }
            finally
            {
            }
            return returnValue;
        }

        /// <summary>
        /// The GetXMLSchema
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetXMLSchema()
        {
            string returnValue = null;
            try
            {
                // The schema string comes straight from the COM object, with no Execute call and
                // no caching.
                returnValue = webclientpreferenceparamscollection.GetXMLSchema();
            }
            catch (Exception Ex)
            { throw; }
            finally
            {
            }
            return returnValue;
        }

        #endregion WebClientPreferenceParamsCollection

        #region BaseCOMBridge

        /// <summary>
        /// The DisposeImp
        /// </summary>
        public override void DisposeImp()
        {
            // Goes through the property, whose private setter writes the same field, so after
            // disposal Count, Item and the XML methods would hit a null reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
        }

        /// <summary>
        /// The GetOriginalSapObject
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        public override object GetOriginalSapObject()
        {
            object returnValue = null;
            try
            {
                // Returns the raw COM reference, or null once DisposeImp has run.
                returnValue = webclientpreferenceparamscollection;
            }
            catch (Exception Ex)
            { throw; }
            finally
            {
            }
            return returnValue;
        }

        /// <summary>
        /// The SetOriginalSapObject
        /// </summary>
        /// <param name="newObject">The newObject<see cref="object"/></param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the conversion at run time, not compile time, and a null
            // argument is accepted. The previous COM object is replaced here without being
            // released.
            webclientpreferenceparamscollection = (dynamic)newObject;
        }

        #endregion BaseCOMBridge

        #endregion Implemented Interfaces

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
      }
    }
