/*
 * Wraps an SAP DI API CommandParam COM object behind the BaseLayer CommandParam interface. Name,
 * Value, Type and Direction read from or write to the wrapped object on each call, with Type and
 * Direction mapped to BaseLayer enums through Wrapper.ConvertEnum. DisposeImp releases the COM
 * object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CommandParam))]
    internal class CommandParamSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CommandParam
    {
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string _token;
        private SAPbobsCOM.CommandParam commandparam;

        public SAPbobsCOM.CommandParam OriginalSapObject
        {
            get => this.commandparam;
            private set => this.commandparam = value;
        }

        public CommandParamSap(SAPbobsCOM.CommandParam __commandparam)
        {
            this.commandparam = __commandparam;
        }

        public string Token
        {
            get { return this._token; }
            set { this._token = value; }
        }

        public string Name
        {
            get { return this.commandparam.Name; }
        }

        public object Value
        {
            get { return this.commandparam.Value; }
            set { this.commandparam.Value = value; }
        }

        public CylaLia.BaseLayer.DI.BoFieldTypes Type
        {
            // Read-only: the SAP enum is converted on each read.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoFieldTypes>(this.commandparam.Type); }
        }

        public CylaLia.BaseLayer.DI.BoRecCommParamTypes Direction
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRecCommParamTypes>(this.commandparam.Direction);
            }
        }

        public override void DisposeImp()
        {
            // Release runs before the reference is cleared, since the release call needs the
            // object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return commandparam;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so a mismatched object fails
            // here.
            commandparam = (dynamic)newObject;
        }
    }
}
