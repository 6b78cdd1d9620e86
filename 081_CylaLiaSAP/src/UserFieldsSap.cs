using System;
using NLog;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Class UserFieldsSap.
    /// Implements the <see cref="CylaLia.SAP.BaseCom.BaseCOMBridge" />
    /// Implements the <see cref="CylaLia.BaseLayer.DI.UserFields" />
    /// </summary>
    /// <seealso cref="CylaLia.SAP.BaseCom.BaseCOMBridge" />
    /// <seealso cref="CylaLia.BaseLayer.DI.UserFields" />
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserFields))]
    class UserFieldsSap : BaseCOMBridge, BaseLayer.DI.UserFields
    {
        /// <summary>
        /// The userfields
        /// </summary>

        private SAPbobsCOM.UserFields userfields;

        /// <summary>
        /// Gets the original sap object.
        /// </summary>
        /// <value>The original sap object.</value>
        public SAPbobsCOM.UserFields OriginalSapObject
        {
            get
            {
                return userfields;
            }
            private set
            {
                userfields = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFieldsSap"/> class.
        /// </summary>
        /// <param name="__userfields">The user fields.</param>
        public UserFieldsSap(SAPbobsCOM.UserFields __userfields)
        {
            userfields = __userfields;
        }

        /// <summary>
        /// The token
        /// </summary>
        private string token;

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// The fields
        /// </summary>
        private BaseLayer.DI.Fields fields;

        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public BaseLayer.DI.Fields Fields
        {
            get
            {
                if (fields == null)
                {
                    // The wrapper is created once and cached; later reads return the same instance
                    // until disposal clears the field.
                    fields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(userfields.Fields, this);
                    // Registering the wrapper here lets the base bridge release it with this
                    // object, and the getter delegate lets it re-read the current COM Fields value
                    // rather than a captured one.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = fields,
                        GetOriginSAPValueMethod = () => userfields.Fields,
                        NameProperty = "Fields"
                    });
                }
                return fields;
            }
        }

        /// <summary>
        /// Disposes the imp.
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM reference to the user fields; the Fields wrapper is tracked
            // separately through the disposables list.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference keeps later calls from reaching a released COM object.
            OriginalSapObject = null;
        }

        /// <summary>
        /// Gets the original sap object.
        /// </summary>
        /// <returns>System.Object.</returns>
        public override object GetOriginalSapObject()
        {
            return userfields;
        }

        /// <summary>
        /// Sets the original sap object.
        /// </summary>
        /// <param name="newObject">The new object.</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a
            // SAPbobsCOM.UserFields fails here rather than at compile time; the cached Fields
            // wrapper is not rebuilt.
            userfields = (dynamic)newObject;
        }
    }
}
