/*
 * Helpers that move data between SAP Business One UI forms and UDO beans, map UDO object codes to
 * object types, and check for a user object. LoadFromTo gets a bean from the factory, reads the
 * form into it, runs an optional callback on it, then writes it back through the method chosen by
 * BoLoadToMode. The two Choose From List handlers follow the same path: read the form, apply the
 * selected rows, switch an OK-mode form to update mode, and write the bean back. The code-to-type
 * map is built once by reflection and cached in a static field. SapDataTableBox hands a DataTable
 * to callbacks and releases it on Dispose.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using System.Reflection;

namespace CylaLia.ProcessForce.API.Tools
{
    public static class UdoTools
    {
        /// <summary>
        /// Chooses which bean method writes back to the form; the two Before modes are predicates,
        /// and a false result is raised as an error.
        /// </summary>
        public enum BoLoadToMode
        {
            LoadToForm,
            LoadToFormAfterLoad,
            LoadToFormBeforeAdd,
            LoadToFormBeforeUpdate,
            LoadToFormWithDuplicate
        }
        /// <summary>
        /// Returns the captured error text, or null when loading succeeds; with throwException set,
        /// the exception propagates instead.
        /// </summary>
        internal static string LoadFromTo<T, IT>(SAPbouiCOM.Form form, BoLoadToMode mode = BoLoadToMode.LoadToForm, bool throwException = false, bool forceGettingAllFields = false, Action<T> action = null) where T : UDOBean, UIUDOBean, IUDOBean, IT, new() where IT : class
        {
            String message;
            LoadFromTo<T, IT>(form, mode, out message, throwException, forceGettingAllFields, action);
            return message;
        }
        internal static void LoadFromTo<T, IT>(SAPbouiCOM.Form form, BoLoadToMode mode, out string message, bool throwException = false, bool forceGettingAllFields = false, Action<T> action = null) where T : UDOBean, UIUDOBean, IUDOBean, IT, new() where IT : class
        {
            message = null;
            try
            {
                // The form stays frozen while it is read and rewritten; the finally block
                // unfreezes it even after a failure.
                form.Freeze(true);
                IT udo = (IT)(object)Core.Factory.UdoFactoryClass.GetUDO<T>();
                UIUDOBean childUDO = udo as UIUDOBean;
                IUDOBean udobean = udo as IUDOBean;
                Action<SAPbouiCOM.Form> loadMode = null;
                Predicate<SAPbouiCOM.Form> loadModeBefore = null;
                switch (mode)
                {
                    case BoLoadToMode.LoadToForm:
                        loadMode = childUDO.LoadToForm;
                        break;
                    case BoLoadToMode.LoadToFormAfterLoad:
                        loadMode = childUDO.LoadToFormAfterLoad;
                        break;
                    case BoLoadToMode.LoadToFormBeforeAdd:
                        loadModeBefore = childUDO.LoadToFormBeforeAdd;
                        // Before add or update, every field is read whatever the caller passed.
                        forceGettingAllFields = true;
                        break;
                    case BoLoadToMode.LoadToFormBeforeUpdate:
                        loadModeBefore = childUDO.LoadToFormBeforeUpdate;
                        forceGettingAllFields = true;
                        break;
                    case BoLoadToMode.LoadToFormWithDuplicate:
                        loadMode = childUDO.LoadToFormWithDuplicate;
                        break;
                    default:
                        // Only reached by a value cast to BoLoadToMode that has no named member.
                        throw new Exception("Not implemented!");
                }

                // The one-argument overload is used unless all fields are forced, so its own
                // default applies in that case.
                if (forceGettingAllFields)
                    childUDO.LoadFromForm(form, forceGettingAllFields);
                else
                    childUDO.LoadFromForm(form);

                // The callback runs after the form is read and before the write-back, so any
                // change it makes to the bean reaches the form.
                if (action != null)
                    action(udo as T);

                if (loadMode != null)
                    loadMode(form);
                else if (loadModeBefore != null && !loadModeBefore(form))
                    throw new Exception(udobean.ErrorDescription);
            }
            catch (Exception exc)
            {
                // The bare throw keeps the original stack trace.
                message = exc.Message;
                if (throwException)
                    throw;
            }
            finally
            {
                form.Freeze(false);
            }
        }

        /// <summary>
        /// Fills matrix lines from a Choose From List selection. The event row is 1-based, so the
        /// child collection is positioned at row - 1. The first selected row goes into that line,
        /// and each further row goes into a new line appended at the end. Example: three rows
        /// picked on row 2 fill line index 1, then two new lines at the end of the collection.
        /// </summary>
        internal static void HandleOnCFLAfterMatrix<DocT, ChildT>(SAPbouiCOM.Form form, SAPbouiCOM.ChooseFromListEvent cflEvent, string ChildPropName, Action<ChildT, SapDataTableBox, int> action) where DocT : UDOBean, new() where ChildT : ChildBeans, IUDOChildBean
        {
            int row = cflEvent.Row;
            SAPbouiCOM.DataTable dt = cflEvent.SelectedObjects;
            SAPbouiCOM.DataRows rows = null;
            var dtbox = new SapDataTableBox(dt);
            try
            {
                if (dt != null)
                {
                    rows = dt.Rows;

                    int count = rows.Count;
                    DocT udo = Core.Factory.UdoFactoryClass.GetUDO<DocT>();
                    udo.LoadFromForm(form, true);
                    // ChildPropName must name a public property of DocT whose value implements
                    // IUDOChildBean; otherwise child is null and the next line throws.
                    IUDOChildBean child = typeof(DocT).GetProperty(ChildPropName).GetValue(udo, null) as IUDOChildBean;
                    child.SetCurrentLine(row - 1);
                    ChildT currentChild = child.CurrentChild as ChildT;
                    for (int i = 0; i < count; i++)
                    {
                        if (action != null)
                            action(currentChild, dtbox, i);
                        // No line is added after the last selection, so count selections fill
                        // exactly count lines.
                        if (i != count - 1)
                        {
                            child.Add();
                            child.SetCurrentLine(child.Count - 1);
                            currentChild = child.CurrentChild as ChildT;
                        }
                    }
                    // The form moves from OK to update mode so the written values count as an
                    // edit.
                    if (form.Mode == SAPbouiCOM.BoFormMode.fm_OK_MODE)
                        form.Mode = SAPbouiCOM.BoFormMode.fm_UPDATE_MODE;
                    udo.LoadToForm(form);
                }
            }
            finally
            {
                dtbox.Dispose();
                Memory.ReleaseComObject(rows, dt);
            }

        }

        /// <summary>
        /// Maps object code to object-type name. It is built on first access and reused afterwards.
        /// </summary>
        public static Dictionary<string, string> ObjectTypesDic
        {
            get
            {
                if (_ObjectTypesDic == null)
                {
                    _ObjectTypesDic = GetAllObjectTypes();
                }
                return _ObjectTypesDic;
            }
        }
        private static Dictionary<string, string> _ObjectTypesDic;

        private static Dictionary<string, string> GetAllObjectTypes()
        {
            Dictionary<string, string> oRetVal = new Dictionary<string, string>();
           // Scans the assembly that holds IBillOfMaterial for every type assignable to IUDOBean,
           // interfaces included.
           var assemblyTypes = System.Reflection.Assembly.GetAssembly(typeof(IBillOfMaterial)).GetTypes()
                     .Where(i => typeof(Core.IUDOBean).IsAssignableFrom(i))
                     .ToList();

            foreach (Type t in assemblyTypes)
            {
                var AppEngineUDOBeanAttribute = (AppEngineUDOBeanAttribute)t.GetCustomAttribute(typeof(AppEngineUDOBeanAttribute), false);
                if (AppEngineUDOBeanAttribute != null)
                {
                    // Entries with a null code or type are skipped. For a duplicate code the first
                    // type found wins.
                    if ((AppEngineUDOBeanAttribute.ObjectCode != null) && (AppEngineUDOBeanAttribute.ObjectType != null) && (!oRetVal.ContainsKey(AppEngineUDOBeanAttribute.ObjectCode)))
                        oRetVal.Add(AppEngineUDOBeanAttribute.ObjectCode, AppEngineUDOBeanAttribute.ObjectType);

                }

            }


            return oRetVal;
        }

        private static string GetObjectTypeStringByObjectCode(string objectCode)
        {
            // On a miss, TryGetValue overwrites oRetVal with null, so unknown codes return null
            // rather than an empty string.
            string oRetVal = string.Empty;
            ObjectTypesDic.TryGetValue(objectCode, out oRetVal);
            return oRetVal;

        }
        internal static ObjectTypes GetObjectTypeByObjectCode(string objectCode)
        {
            string type = GetObjectTypeStringByObjectCode(objectCode);
            // Throws ArgumentNullException for an unknown code and ArgumentException when the name
            // is not an ObjectTypes member.
            var objectType = (ObjectTypes)Enum.Parse(typeof(ObjectTypes), type);
            return objectType;
        }




        /// <summary>
        /// Single-object form of the matrix handler: it reads the form, lets the callback apply the
        /// selection, and writes the bean back.
        /// </summary>
        internal static void HandleOnCFLAfter<DocT>(SAPbouiCOM.Form form, SAPbouiCOM.ChooseFromListEvent cflEvent, Action<DocT, SapDataTableBox> action) where DocT : UDOBean, new()
        {
            SAPbouiCOM.DataTable dt = cflEvent.SelectedObjects;
            var dtbox = new SapDataTableBox(dt);
            try
            {
                if (dt != null)
                {
                    DocT udo = Core.Factory.UdoFactoryClass.GetUDO<DocT>();
                    udo.LoadFromForm(form);
                    if (action != null)
                        action(udo, dtbox);
                    if (form.Mode == SAPbouiCOM.BoFormMode.fm_OK_MODE)
                        form.Mode = SAPbouiCOM.BoFormMode.fm_UPDATE_MODE;
                    udo.LoadToForm(form);
                }
            }
            finally
            {
                dtbox.Dispose();
                Memory.ReleaseComObject(dt);
            }
        }

        /// <summary>
        /// Looks up the CT_PF_ItemRevisions user object in the company identified by token. Any
        /// exception counts as not found, and the metadata object is released in every case.
        /// </summary>
        internal static bool ItemRevisionsObjectExists(string token)
        {
            var userObject = CylaLia.Core.Connection.ConnectionHolder.GetCompany(token).GetBusinessObject(BoObjectTypes.oUserObjectsMD) as UserObjectsMD;
            try
            {
                return userObject != null && userObject.GetByKey("CT_PF_ItemRevisions");
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                Memory.ReleaseComObject(userObject);
            }
        }

      #region DisposableDS
      /// <summary>
      /// Lets a callback read the DataTable while the caller controls its release. Dispose clears
      /// the field, so a second call passes null to ReleaseComObject.
      /// </summary>
      public class SapDataTableBox : IDisposable
        {
            public SAPbouiCOM.DataTable DataTable;

            public SapDataTableBox(SAPbouiCOM.DataTable dt)
            {
                this.DataTable = dt;
            }

            public void Dispose()
            {
                Memory.ReleaseComObject(DataTable);
                DataTable = null;
            }
        }
        #endregion

    }

}
