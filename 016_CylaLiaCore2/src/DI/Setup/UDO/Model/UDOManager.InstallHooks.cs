/*
 * Decides whether this manager's UDO table needs installing or updating by passing it to
 * dbManager, builds child table definitions by reflection from the class names in
 * ChildTablesClasses, and offers virtual hooks around install and table update that subclasses can
 * override. Child managers are created only to read their tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.BaseLayer.Connection;
using CylaLia.Core2.Connection;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public abstract partial class UDOManager
    {
        public List<UpdateType> CheckUpdateNeed(ref StringBuilder logMessage)
        {
            List<UpdateType> updateRequired = dbManager.CheckInstallationNeed(this.GetUDOTable(), ref logMessage);
            return updateRequired;
        }

        /// <summary>
        /// Same as CheckUpdateNeed but calls dbManager's CheckInstallationNeedNew check; both may
        /// append to logMessage.
        /// </summary>
        public List<UpdateType> CheckUpdateNeedNew(ref StringBuilder logMessage)
        {
            List<UpdateType> updateRequired = dbManager.CheckInstallationNeedNew(this.GetUDOTable(), ref logMessage);
            return updateRequired;
        }

        private void SetChildTablesFromClassNames()
        {
            Type udoClassType = this.GetType();
            string nameSpace = udoClassType.Namespace;
            List<IUDOTable> childTables = new List<IUDOTable>();
            foreach (string childClassName in ChildTablesClasses)
            {
                string classFullName;
                // A name that contains the namespace anywhere is taken as already qualified;
                // otherwise it is prefixed, e.g. "Lines" in namespace A.B becomes "A.B.Lines".
                if (childClassName.Contains(nameSpace))
                {
                    classFullName = childClassName;
                }
                else
                {
                    classFullName = nameSpace + "." + childClassName;
                }

                // Lookup is limited to this manager's own assembly; names that do not resolve are
                // skipped without error.
                Type childType = udoClassType.Assembly.GetType(classFullName);
                if (childType != null)
                {
                    // A parameterless constructor is preferred; otherwise the constructor taking
                    // an IDIConnection gets the connection for this manager's Token.
                    var childTypeConstructorInfo = childType.GetConstructor(new Type[] { });
                    object childOnject = null;
                    if (childTypeConstructorInfo == null)
                    {
                        childTypeConstructorInfo =
                            childType.GetConstructor(new Type[] {typeof(IDIConnection)});
                        childOnject = childTypeConstructorInfo.Invoke(new object[] {ConnectionManager.GetConnection(Token)}); 
                    }
                    else
                    {
                        childOnject = childTypeConstructorInfo.Invoke(new object[] { });
                    }
                    // The cast requires every resolved child class to derive from UDOManager.
                    UDOManager child= (UDOManager) childOnject;

                    childTables.Add(child.GetUDOTable());
                }
            }

            // The tables are handed over in one call after all names are processed.
            SetChildTables(childTables);
        }

        /// <summary>
        /// The default hook does nothing and returns null, as does BeforeUpdateTable.
        /// </summary>
        public virtual object BeforeInstall(double current_version, double Final_Version)
        {
            return null;
        }

        public virtual void AfterInstall(double current_version, double Final_Version, object Obj)
        {
        }

        public virtual object BeforeUpdateTable(double current_version, double Final_Version)
        {
            return null;
        }
    }
}
