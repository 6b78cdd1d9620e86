/*
 * Declares the delegate signatures for the bean's per-field and per-row callbacks, plus an enum of
 * method kinds, within the partial class.
 */
using System;
using System.Data;
using CylaLia.Core.UI.Disposable.Controls;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.DI;
using CylaLia.Core.UI.Disposable.DataSources;
using NLog;
using CylaLia.Core.DI.Database;
using SAPbouiCOM;
using SAPbobsCOM;
using DataTable = System.Data.DataTable;
using Form = SAPbouiCOM.Form;
using CylaLia.Core;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Disposable;
using CylaLia.ProcessForce.API.UI;

namespace CylaLia.ProcessForce.API.Core
{
	internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
	{
		#region Custom Field Event Handling

		#region Event Types

		/// <summary>
		/// Receives the proposed value; a handler must assign the out flag before returning, as C#
		/// requires of out parameters.
		/// </summary>
		public delegate void BeforeFieldChangedDelegate(object newValue, out bool cancel);

		/// <summary>
		/// Takes the row's event arguments, and its out flag must also be assigned by every
		/// handler.
		/// </summary>
		public delegate void BeforeRowDeleted_del(UdoEventArguments e, out bool canel);

		public delegate void RowAddedDelegate(UdoEventArguments e);

		public delegate void RowDeleted_del(UdoEventArguments e);

		#endregion


        #endregion

		/// <summary>
		/// Members take implicit values from zero, so Add is 0 and ReadOnly is 3.
		/// </summary>
		internal enum SupporteMethod
		{
			Add,
			Update,
			History,
			ReadOnly
		}
	}
}
