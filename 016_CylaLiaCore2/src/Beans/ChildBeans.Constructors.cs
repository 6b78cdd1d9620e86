/*
 * Links a bean either as a master, which keeps its own base UDO and lists itself first in Childs,
 * or to a master it defers to. The field collection is chosen by whether a base UDO resolves, so
 * the link must come first.
 */
namespace CylaLia.Core2.Beans
{
    using System.Collections.Generic;
    using CylaLia.Core2.Beans.Structures;
    using CylaLia.Core2.Beans.InternalSchema;

    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public ChildBeans(ChildBeans master)
        {
            masterBean = master;
            this._UDFItems = new UDFItems();
            InitChild();
        }

        public virtual void InitChild()
        {
            // With no resolvable base UDO, plain UDFItems is used; otherwise UDFItems2 is built
            // over FieldDictionary.
            if (BaseUdo == null)
                this._UDFItems = new UDFItems();
            else
                this._UDFItems = new CylaLia.Core2.Beans.InternalSchema.UDFItems2(this.FieldDictionary);
        }

        public IUDOBean BaseUdo
        {
            get
            {
                if (MasterChild)
                    return _baseUdo;
                else
                {
                    // Non-master beans walk up the master chain; an unlinked one yields null.
                    if (masterBean == null)
                        return null;
                    else
                        return masterBean.BaseUdo;
                }
            }
            set
            {
                if (MasterChild)
                    _baseUdo = value;
                else
                    masterBean.BaseUdo = value;
            }
        }

        public void setMasterBean(ChildBeans master)
        {
            // Set before InitChild so the field collection sees the new master's base UDO.
            masterBean = master;
            this.InitChild();
        }

        public ChildBeans() : base() { }

        public ChildBeans(bool master, IUDOBean BaseUdo)
        {
            MasterChild = master;
            this._UDFItems = new UDFItems();
            Childs = new List<IUDOChildBean>();
            Childs.Add(this);
            // Set before InitChild so a non-null base UDO gives UDFItems2.
            this._baseUdo = BaseUdo;
            this.CurrentPos = 0;
            this.InitChild();
        }
    }
}
