/*
 * Provides the logic shared by serializers that map ProcessForce UDO beans to AppEngine models and
 * back. UDFsToModel and UDFsToUdo copy user-defined fields between a bean's UDFItems and the
 * model's UDFs dictionary, and accept either a top-level or a child bean. UpdateRow and FillRow
 * first locate or add a row in the master bean's Childs, then hand that row to the row's own
 * serializer.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers
{
    public abstract class ProcessForceUdoSerializerBase<TM, TUDOBean> : EntitySerializer<TM, TUDOBean> where TM : AppEngineUdo
    {

        /// <summary>
        /// Reads every UDF name the bean reports and stores name to value in a new dictionary,
        /// replacing any UDFs the model already held.
        /// </summary>
        public void UDFsToModel(Object udo, AppEngineUdo model)
        {
            IUDFItems udfItems = null;

            if (udo is IUDOBean)
            {
                udfItems = (udo as IUDOBean).UDFItems;
            }
            else if (udo is IUDOChildBean)
            {
                udfItems = ((IUDOChildBean)(udo)).UDFItems;
            }
            else
            {
               throw new InvalidCastException();
            }

            var udfNames = udfItems.getUDFNames();

            // ToDictionary throws if getUDFNames reports the same name twice.
            model.UDFs = udfNames.ToDictionary(udfName => udfName, udfName => (object)udfItems.Item(udfName).Value);

        }

        /// <summary>
        /// Walks the bean's UDFs, not the model's, so a model entry whose name the bean lacks is
        /// ignored.
        /// </summary>
        public void UDFsToUdo(Object udo, AppEngineUdo model, bool patch = true)
        {
            IUDFItems udfItems = null;

            if (udo is IUDOBean)
            {
                udfItems = (udo as IUDOBean).UDFItems;
            }
            else if (udo is IUDOChildBean)
            {
                udfItems = ((IUDOChildBean)(udo)).UDFItems;
            }
            else
            {
                throw new InvalidCastException();
            }

            udfItems.getUDFNames().ToList().ForEach(udfName =>
            {
                var udfItem = udfItems.Item(udfName);
                if (model.UDFs != null && model.UDFs.ContainsKey(udfName))
                {
                    udfItem.Value = model.UDFs[udfName];
                    return;
                }
                // With patch true, UDFs the model omits keep their current value. With patch
                // false, they are reset to a new instance of their current value's type, so an int
                // UDF becomes 0.
                if (!patch)
                {
                    udfItem.Value = Activator.CreateInstance(udfItem.Value.GetType());
                }
            });

        }

        /// <summary>
        /// Writes one model row of a child collection through its own serializer: the row
        /// with the model's U_LineNum is updated, a model row that matches none is added.
        /// </summary>
        protected static void UpdateRow<TM, TU>(TU rows, int lineNum, TM model, ProcessForceUdoChildBeanSerializer<TM, TU> serializer)
            where TM : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo where TU : CylaLia.ProcessForce.API.Core.IUDOChildBean
        {
            // Searches the master bean's full child list for the first row whose U_LineNum equals
            // lineNum.
            var row = (rows as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(i => i.U_LineNum == lineNum);
            if (row == null)
            {
                FillRow(rows, model, serializer);
                return;
            }
            // Moves the collection's current line to the found row before the serializer writes to
            // it.
            rows.SetCurrentLine((row as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition);
            serializer.Update((TU)row, model);
        }

        /// <summary>
        /// Adds a row to a child collection (Add makes it the current row) and fills it
        /// from the model row through its own serializer.
        /// </summary>
        protected static void FillRow<TM, TU>(TU rows, TM model, ProcessForceUdoChildBeanSerializer<TM, TU> serializer)
            where TM : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo where TU : CylaLia.ProcessForce.API.Core.IUDOChildBean
        {
            rows.Add();
            // Takes Last() as the row just added.
            serializer.FillNew((TU)(rows as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.Last(), model);
        }
    }
}
