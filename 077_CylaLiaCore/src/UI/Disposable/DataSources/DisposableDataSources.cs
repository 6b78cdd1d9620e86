/*
 * Wraps a form's data source COM object. On construction it also wraps the object's three
 * collections (database data sources, data tables and user data sources), with this object as the
 * parent of each. Each of the three wrappers is registered as a child object and also exposed
 * through a property, so callers reach the collections through these wrappers rather than the raw
 * COM objects.
 */
using SAPbouiCOM;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Form;

namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableDataSources : DisposableBase
    {
        private DisposableDbDataSources _dbDataSources = null;
        /// <summary>
        /// The setter replaces only the field, as do the other two setters. The wrapper registered
        /// as a child in the constructor stays registered.
        /// </summary>
        public DisposableDbDataSources DBDataSources
        {
            get
            {
                return this._dbDataSources;
            }
            set
            {
                this._dbDataSources = value;
            }
        }
        private DisposableDataTables _dataTables = null;
        public DisposableDataTables DataTables
        {
            get
            {
                return this._dataTables;
            }
            set
            {
                this._dataTables = value;
            }
        }
        private DisposableUserDataSources _userDataSources = null;
        public DisposableUserDataSources UserDataSources
        {
            get
            {
                return this._userDataSources;
            }
            set
            {
                this._userDataSources = value;
            }
        }

        public DisposableDataSources(DataSource originalComObject, DisposableForm parentForm)
            : base(originalComObject, parentForm)
        {
            // The base constructor has already run at this point. OriginalComObject is read back
            // as a DataSource to fetch each raw collection.
            DBDataSources DBDataSources = (this.OriginalComObject as DataSource).DBDataSources;
            DataTables DataTables = (this.OriginalComObject as DataSource).DataTables;
            UserDataSources UserDataSources = (this.OriginalComObject as DataSource).UserDataSources;

            // Each wrapper gets this object as its parent, which matches the parent type its
            // constructor requires.
            this._dbDataSources = new DisposableDbDataSources(DBDataSources,this);
            this._dataTables = new DisposableDataTables(DataTables, this);
            this._userDataSources = new DisposableUserDataSources(UserDataSources, this);

            // Each child goes under its own fixed key string, so the three never collide among
            // this object's children.
            this.AddChildObject("3FFE4080-DFB0-4E7C-A082-0FB577C06432",this._dbDataSources);
            this.AddChildObject("3C91B88C-B3A5-4E27-B178-C4221F31FD16" ,this._dataTables);
            this.AddChildObject("A96F1E06-F843-4B49-BFF7-5A95536B9539", this._userDataSources);
        }

    }
}
