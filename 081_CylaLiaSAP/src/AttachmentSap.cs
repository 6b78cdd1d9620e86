/*
 * Wraps an SAPbobsCOM.Attachment COM object behind the BaseLayer DI Attachment interface. FileName
 * reads and writes straight through to the wrapped object, while Token is held only in this
 * wrapper. DisposeImp releases the COM object and nulls the reference, so FileName throws after
 * disposal.
 */
namespace CylaLia.SAP
{
    #region Usings
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    #endregion

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Attachment))]
    internal class AttachmentSap : BaseCOMBridge, BaseLayer.DI.Attachment
    {
        private SAPbobsCOM.Attachment attachment;
        private string     token;

        /// <summary>
        /// Hides the base member with the typed COM object; the private setter leaves replacement
        /// to the constructor and SetOriginalSapObject.
        /// </summary>
        public new SAPbobsCOM.Attachment OriginalSapObject
        {
            get
            {
                return this.attachment;
            }

            private set
            {
                this.attachment = value;
            }
        }

        public AttachmentSap(SAPbobsCOM.Attachment __attachment)
        {
            this.OriginalSapObject = __attachment;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes through
            // and leaves FileName unusable.
            this.OriginalSapObject = (SAPbobsCOM.Attachment)newObject;
        }

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public string FileName
        {
            get
            {
                return attachment.FileName;
            }

            set
            {
                attachment.FileName = value;
            }
        }
    }
}
