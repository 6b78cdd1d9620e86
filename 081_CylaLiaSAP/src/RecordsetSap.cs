using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Recordset))]
    class RecordsetSap : BaseCOMBridge, Recordset
    {
        private SAPbobsCOM.Recordset recordset;
        private string ptj;
        private Fields fields;
        private Command command;
        public SAPbobsCOM.Recordset OriginalSapObject { get => this.recordset; private set => recordset = (SAPbobsCOM.Recordset)value; }

        public RecordsetSap(SAPbobsCOM.Recordset __recordset)
        {
            this.recordset = __recordset;
        }

        public string Token { get => this.ptj; set => this.ptj = value; }

        /// <summary>
        /// Fields of the current row
        /// </summary>
        public Fields Fields
        {
            get
            {
                // The wrapper is created once and cached; later calls return the same instance
                // even after cursor moves, so it must track the current row through the underlying
                // COM Fields.
                if (fields == null)
                {
                    this.fields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(this.recordset.Fields, this);
                    // The descriptor keeps a way to re-read Fields from whichever recordset is
                    // current, so the cached wrapper can be refreshed after SetOriginalSapObject
                    // swaps the COM object.
                    var disposeDescriptor = new DisposeDecriptor() { BaseObject = fields, GetOriginSAPValueMethod = () => this.recordset.Fields, NameProperty = "Fields" };
                    this.disposables.Add(disposeDescriptor);
                }
                return fields;
            }
        }

        public bool BoF { get { return ((SAPbobsCOM.Recordset)this.recordset).BoF; } }
        public bool EoF { get { return ((SAPbobsCOM.Recordset)this.recordset).EoF; } }
        public int RecordCount { get { return ((SAPbobsCOM.Recordset)this.recordset).RecordCount; } }
        public Command Command
        {
            get
            {
                // Cached like Fields: one wrapper per recordset, registered for disposal only on
                // first access.
                if (command == null)
                {
                    this.command = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Command>(this.recordset.Command, this);
                    // Registered so the base class can release or rebind this wrapper together
                    // with the recordset.
                    var disposeDescriptor = new DisposeDecriptor() { BaseObject = command, GetOriginSAPValueMethod = () => this.recordset.Command, NameProperty = "Command" };
                    this.disposables.Add(disposeDescriptor);

                }
                return command;
            }
        }

        /// <summary>
        /// Moves the cursor to the next row
        /// </summary>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public void MoveNext()
        {
            this.recordset.MoveNext();
            // Execute runs after the COM call, so a COMException from MoveNext skips it; on an
            // empty set, check EoF before reading Fields.
            this.Execute(OriginalSapObject, nameof(MoveNext));
        }


        /// <summary>
        /// Moves the cursor to the previous row
        /// </summary>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        public void MovePrevious()
        {
            this.recordset.MovePrevious();
            this.Execute(OriginalSapObject, nameof(MovePrevious));
        }

        /// <summary>
        /// Executes the query 
        /// </summary>
        /// <param name="QueryStr"></param>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public void DoQuery(string QueryStr)
        {
            this.recordset.DoQuery(QueryStr);
            // The query runs first; Execute is only reached when DoQuery succeeds.
            this.Execute(OriginalSapObject, nameof(DoQuery));
        }

        /// <summary>
        /// Saves the recordset data to an XML file.
        /// </summary>
        /// <param name="FileName"></param>
        public void SaveXML(ref string FileName)
        {
            // FileName is passed by ref, so the caller's variable may hold a different value after
            // the call.
            this.recordset.SaveXML(ref FileName);
            this.Execute(OriginalSapObject, nameof(SaveXML));
        }

        /// <summary>
        /// Moves the cursor to the first row
        /// </summary>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public void MoveFirst()
        {
            this.recordset.MoveFirst();
            this.Execute(OriginalSapObject, nameof(MoveFirst));
        }

        /// <summary>
        /// Moves the cursor to the last row
        /// </summary>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public void MoveLast()
        {
            this.recordset.MoveLast();
            this.Execute(OriginalSapObject, nameof(MoveLast));
        }

        /// <summary>
        /// Gets dataset xml and returns it as a string
        /// </summary>
        /// <returns>dataset in xml format</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public string GetAsXML()
        {
            // Unlike the navigation methods, the XML getters call no Execute after the COM call.
            var retVal = this.recordset.GetAsXML();
            return retVal;
        }

        /// <summary>
        /// Save the recordset to a file
        /// </summary>
        /// <param name="FileName">The file name</param>
        public void SaveToFile(string FileName)
        {
            this.recordset.SaveToFile(FileName);
            this.Execute(OriginalSapObject, nameof(SaveToFile));
        }

        /// <summary>
        /// Saves an AddOn recordset or a database table in an XML format.
        /// </summary>
        /// <param name="xmlMode">RecordsetXMLModeEnum</param>
        /// <returns>Recordset in XML format</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public string GetFixedXML(RecordsetXMLModeEnum xmlMode)
        {
            // The add-on enum is mapped to the SAPbobsCOM enum before the COM call, which accepts
            // only the latter.
            var param = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecordsetXMLModeEnum>(xmlMode);
            var retVal = recordset.GetFixedXML(param);
            return retVal;
        }

        /// <summary>
        /// Saves a table's column definitions in an XML format
        /// </summary>
        /// <returns>Recordset xml schema</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException"></exception>
        /// <exception cref="DisposedObjectException"></exception>
        public string GetFixedSchema()
        {
            var retVal = recordset.GetFixedSchema();
            return retVal;
        }

        public override void DisposeImp()
        {
            // Releases the COM recordset; after this the cached Fields and Command wrappers point
            // at a released object.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Cleared so a later call fails on null instead of reaching the released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.recordset;
        }

        /// <summary>
        /// Replaces the wrapped recordset without releasing the old one; the caller owns that
        /// object's release.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.recordset = (SAPbobsCOM.Recordset)newObject;
        }
    }
}
