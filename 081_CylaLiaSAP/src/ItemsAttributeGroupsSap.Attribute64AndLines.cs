/*
 * Wraps a line-based item attribute groups object. Attribute64 and Count pass straight through to
 * the wrapped itemsattributegroups field, while each line operation calls that field first and
 * then hands OriginalSapObject and the operation's name to Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups

    {
        public double Attribute64
        {
            get
            {
                return itemsattributegroups.Attribute64;
            }
            set
            {

                itemsattributegroups.Attribute64 = value;

            }
        }
        public int Count
        {
            get
            {
                return itemsattributegroups.Count;
            }
        }

        public void SetCurrentLine(int LineNum)
        {

            // SetCurrentLine, Add and Delete share this order: the wrapped call runs first, then
            // Execute receives the method name as a string.
            itemsattributegroups.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {


            itemsattributegroups.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {

            itemsattributegroups.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {

            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release means this wrapper no longer holds the released
            // object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return itemsattributegroups;
        }
    }
}
