/*
 * Wraps a COM collection of message data columns behind the library's MessageDataColumns
 * interface, passing count, lookup, add and XML export through to the held COM object. Item and
 * Add wrap each COM column they get back via GetWrapper, with this bridge as parent. They record
 * that wrapper in the inherited disposables list, then call Execute with the method name.
 * DisposeImp releases the COM object and nulls the field, so no member should be called after it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessageDataColumns))]
    internal class MessageDataColumnsSap : BaseCOMBridge, MessageDataColumns
    {
        /// <summary>
        /// Every member reads this field. SetOriginalSapObject replaces it and DisposeImp sets it
        /// to null.
        /// </summary>
        private SAPbobsCOM.MessageDataColumns messagedatacolumns;
        private string token;

        public SAPbobsCOM.MessageDataColumns OriginalSapObject
        {
            get => messagedatacolumns;
            private set => messagedatacolumns = value;
        }

        public MessageDataColumnsSap(SAPbobsCOM.MessageDataColumns __messagedatacolumns)
        {
            messagedatacolumns = __messagedatacolumns;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count => messagedatacolumns.Count;

        public MessageDataColumn Item(object vtIndex)
        {
            // vtIndex goes to the COM Item call unchanged, so whatever index form that call
            // accepts applies here.
            var localmessagedatacolumns = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageDataColumn>(messagedatacolumns.Item(vtIndex), this);
            // The descriptor holds the wrapper, a delegate that repeats the same COM Item call,
            // and the name "Item".
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = localmessagedatacolumns,
                GetOriginSAPValueMethod = () => messagedatacolumns.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(this.OriginalSapObject, "Item");
            // Going through dynamic means the conversion to MessageDataColumn is resolved at run
            // time, not compile time.
            dynamic result = localmessagedatacolumns;
            return result;
        }

        public MessageDataColumn Add()
        {
            var messagedatacolumn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageDataColumn>(messagedatacolumns.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = messagedatacolumn,
                GetOriginSAPValueMethod = () => messagedatacolumns.Add(),
                NameMethod = "Add"
            });

            Execute(this.OriginalSapObject, "Add");
            dynamic result =  messagedatacolumn;
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            messagedatacolumns.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, the string and schema exports return directly without calling
            // Execute.
            var result = messagedatacolumns.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = messagedatacolumns.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            dynamic result=messagedatacolumns;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment checks the type only at run time, so an object of the wrong
            // type fails here.
            messagedatacolumns = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered, so callers use Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
