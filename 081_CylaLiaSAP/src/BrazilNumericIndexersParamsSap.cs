/*
 * Wraps an SAPbobsCOM BrazilNumericIndexersParams collection behind the CylaLia
 * BrazilNumericIndexersParams interface and forwards Count, Item, Add and the XML calls to the
 * held COM object. Item and Add wrap each child they return through Wrapper.GetWrapper with this
 * object as parent. They also record a DisposeDecriptor in the inherited disposables list, so the
 * base class can track that child and re-obtain its SAP value. Item, Add and ToXMLFile then pass
 * the COM object and the method name to the inherited Execute.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilNumericIndexersParams))]
    internal class BrazilNumericIndexersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilNumericIndexersParams
    {
        SAPbobsCOM.BrazilNumericIndexersParams brazilnumericindexersparams;

        public SAPbobsCOM.BrazilNumericIndexersParams OriginalSapObject
        {
            get
            {
                return this.brazilnumericindexersparams;
            }
            private set
            {
                this.brazilnumericindexersparams = value;
            }
        }

        public BrazilNumericIndexersParamsSap(SAPbobsCOM.BrazilNumericIndexersParams __brazilnumericindexersparams)
        {
            this.brazilnumericindexersparams = __brazilnumericindexersparams;
        }

        /// <summary>
        /// Stored and returned as given; nothing shown here reads it.
        /// </summary>
        private string token;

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


        public int Count
        {
            get { return this.brazilnumericindexersparams.Count; }
        }


        public CylaLia.BaseLayer.DI.BrazilNumericIndexerParams Item(object vtIndex)
        {
            // vtIndex goes unchanged to the COM Item call, and the lambda below captures the same
            // vtIndex, so re-fetching targets the same position or key.
            dynamic brazilNumericIndexerParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilNumericIndexerParams>(this.brazilnumericindexersparams.Item(vtIndex), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = brazilNumericIndexerParams,
                GetOriginSAPValueMethod = () => this.brazilnumericindexersparams.Item(vtIndex),
                NameMethod = "Item"
            });

            // Runs only after the child is wrapped and recorded, so a failing Item call throws
            // before anything is added to disposables.
            Execute(this.OriginalSapObject, "Item");
            return brazilNumericIndexerParams;
        }

        public CylaLia.BaseLayer.DI.BrazilNumericIndexerParams Add()
        {
            dynamic brazilNumericIndexerParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilNumericIndexerParams>(this.brazilnumericindexersparams.Add(), this);

            // The recorded lambda calls the collection's Add again when invoked; it does not look
            // up the row returned here.
            disposables.Add(new DisposeDecriptor()
                                {
                                    BaseObject = brazilNumericIndexerParams,
                                    GetOriginSAPValueMethod = () => this.brazilnumericindexersparams.Add(),
                                    NameMethod = "Add"
                                });

            Execute(this.OriginalSapObject, "Add");
            return brazilNumericIndexerParams;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.brazilnumericindexersparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema return the SAP result directly without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            string xmLstring = null;
            xmLstring = this.brazilnumericindexersparams.ToXMLString();
            return xmLstring;
        }

        public string GetXMLSchema()
        {
            string xmlschema = null;
            xmlschema = this.brazilnumericindexersparams.GetXMLSchema();

            return xmlschema;
        }

        public override void DisposeImp()
        {
            // The COM reference is released first and then cleared, so any member used after
            // disposal meets a null field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);

            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.brazilnumericindexersparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object of the wrong type
            // fails only when it is assigned here.
            this.brazilnumericindexersparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; callers must iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
