/*
 * Prepares a bean for saving and builds its field schema. Init gets the representation from the
 * provider chosen by Token. It builds the header FieldDictionary and one dictionary per child
 * collection, and it wires the relation and child-row handlers. The before-add and before-update
 * paths then read that FieldDictionary and Childs. They stamp the version fields, ask the bean's
 * and each child row's overridable hooks whether to go on, and report the pending change to
 * CoreManager.
 */
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.InternalShema;
using CylaLia.Core2.Beans.Structures;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {

        /// <summary>
        /// Fills U_CTDBVersion and U_CTVersion from the solution info for this bean's assembly. A
        /// field is written only when the schema defines it.
        /// </summary>
        internal void SetDbVer()
        {
            // The info is looked up once and cached. If no info is found, nothing is stamped.
            if (_info == null)
                _info = CoreManager.GetCoreinfoByAssembly(this.GetType().Assembly);
            if (_info == null)
                return;

            if (FieldDictionary.ContainsKey("U_CTDBVersion"))
            {
                double dbver = _info.SolutionDBVersion;
                U_CTDBVersion = dbver.ToString();
            }
            if (FieldDictionary.ContainsKey("U_CTVersion"))
                U_CTVersion = _info.SolutionVersion;
        }

        #region "CRUD OPERATIONS"

        /// <summary>
        /// Runs the child rows' BeforeAdd first. The first child that returns false stops the add
        /// before the bean's own hook runs and before any event is raised.
        /// </summary>
        private bool BeforeAddInternal()
        {
            try
            {
                this.SetDbVer();

                foreach (KeyValuePair<string, ChildBeans> kvp in Childs)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if ((kvp.Value.Childs[i] as ChildBeans).BeforeAdd() == false)
                            return false;
                }
                bool result = this.BeforeAdd();
                // The Adding event is raised once the children pass, even when the bean's own
                // BeforeAdd returned false.
                CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(this.UDOCode, ActionType.Adding));
                return result;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Unlike the add path, the bean's own BeforeUpdate runs before the children. Its result is
        /// held back until every child row has passed.
        /// </summary>
        private bool BeforeUpdateInternal()
        {
            try
            {
                this.SetDbVer();
                bool result = this.BeforeUpdate();
                foreach (KeyValuePair<string, ChildBeans> kvp in Childs)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if ((kvp.Value.Childs[i] as ChildBeans).BeforeUpdate() == false)
                            return false;
                }
                // Raised only if no child vetoed. A false result from the bean's own hook does not
                // stop it.
                CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(this.UDOCode, ActionType.Updating));
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// BeforeAdd() is being invoked in internal logic if it returns true then saving object  else no.
        /// </summary>
        /// <returns></returns>
        protected virtual bool BeforeAdd()
        {
            return true;
        }
        /// <summary>
        /// BeforeUpdate() is being invoked in internal logic if it returns true then updatting object etc. else no.
        /// </summary>
        /// <returns></returns>
        protected virtual bool BeforeUpdate()
        {
            return true;
        }
        #endregion

        public virtual void Init()
        {
            #region "Static Definition"

            // Rebuilds the whole schema, so calling Init again replaces the dictionaries and the
            // UDF items.
            udoinformation = UDORepresentation
                    .GetRepresentationProvider(this.Token)
                    .GetRepresentation(this.Token, this.UDOCode, this);
            this.Xdeclaration = new XDocument();

            // Events stay off while the fields are being filled and are turned back on at the end
            // of Init.
            this.RaiseEvents = false;
            this.HasRelation = udoinformation.RelationInformations.Count > 0;
            FieldDictionary = new FieldDictionary(this.DocumentType, true);
            FieldDictionary.TableName = this.TableName;
            FieldDictionary.InitFields(udoinformation.FieldInformations);
            FieldDictionary.InitUdsFields(this.UDSDeclaration);
            FieldDictionary.DataManager.NewRow = true;

            if (HasRelation)
            {
                // Header field changes go through RelationHandling only when the representation
                // declares relations.
                FieldDictionary.ValueChanged += new PropertyChangedEventHandler(RelationHandling);
                List<string> ls = new List<string>();
                foreach (Dictionary<string, string> d in udoinformation.RelationInformations.Values)
                {
                    ls.AddRange(d.Values);
                }
                // Collects every value from every relation map. Duplicates are removed, so a
                // property named by two relations appears once.
                RelationHeaderPrpertyList = ls.Distinct().ToArray<string>();
            }
            #region "UDF Definition"
            _IUDFItems = new CylaLia.Core2.Beans.InternalSchema.UDFItems2(this.FieldDictionary);
            #endregion
            // Each ChildDictionary key names both the child schema in the representation and the
            // child table. The value selects the ChildBeans entry.
            foreach (KeyValuePair<string, string> kpv in ChildDictionary)
            {
                UDOChildInfo cv = udoinformation.Childs[kpv.Key];
                ChildBeans bean = Childs[kpv.Value];
                bean.RowAdded += new ChildBeans.RowAddedDelegate(child_RowAdded);
                bean.RowDeletd += new ChildBeans.RowDeleted(child_RowDeletd);
                bean.BeforeDeleteRow += new ChildBeans.BeforeRowDeleted(child_BeforeDeleteRow);
                bean.FieldDictionary = new FieldDictionary(this.DocumentType, false);
                bean.FieldDictionary.InitFields(cv.FieldInformations);
                bean.FieldDictionary.TableName = kpv.Key;
                bean.FieldDictionary.InitUdsFields(bean.UDSDeclaration);
                bean.FieldDictionary.DataManager.NewRow = true;
                bean._UDFItems = new CylaLia.Core2.Beans.InternalSchema.UDFItems2(bean.FieldDictionary);
            }
            this.RaiseEvents = true;
            #endregion
        }
    }
}
