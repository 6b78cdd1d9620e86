/*
 * Wraps the SAP Business One UI choose-from-list collection of a form, handing out each list as a
 * DisposableChooseFromList registered as a child of this wrapper. Item and Add both record their
 * wrappers in the child registry inherited from DisposableBase, so later lookups return the same
 * wrapper.
 */
using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Disposable.Form
{
    public class DisposableChooseFromLists : DisposableBase
    {
        public DisposableChooseFromLists(ChooseFromListCollection originalComObject, DisposableForm parentForm) : base(originalComObject, parentForm)
        {
        }

        public int Count
        {
            get
            {
                // Read from the COM collection rather than ChildObjects, so lists not yet wrapped
                // are counted too.
                return (OriginalComObject as ChooseFromListCollection).Count;
            }
        }

        public DisposableChooseFromList Item(string index)
        {
            try
            {
                // A cached wrapper is reused; only a miss reaches the COM collection and creates a
                // new wrapper.
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableChooseFromList;
                }
                else
                {
                    var chooseFromList = (OriginalComObject as ChooseFromListCollection).Item(index);
                    var chooseFromLst = new DisposableChooseFromList(chooseFromList, this);
                    // Stored under the caller's key, so a repeated Item call with the same string
                    // hits the cache.
                    AddChildObject(index, chooseFromLst);
                    return chooseFromLst;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public DisposableChooseFromList Add(ChooseFromListCreationParams creationPack)
        {
            try
            {
                var chooseFromList = (OriginalComObject as ChooseFromListCollection).Add(creationPack);
                var chooseFromLst = new DisposableChooseFromList(chooseFromList, this);
                // Keyed by the new list's UniqueID, so a later Item call with that ID returns this
                // wrapper.
                AddChildObject(chooseFromList.UniqueID, chooseFromLst);
                return chooseFromLst;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
