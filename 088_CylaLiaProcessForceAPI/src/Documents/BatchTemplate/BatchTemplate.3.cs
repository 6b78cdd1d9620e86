using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Recordset;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Items;
using CylaLia.ProcessForce.API.Documents.Batch;
using CylaLia.ProcessForce.API.Items.BOM;
using CylaLia.ProcessForce.API.Items.BoundItems;
using CylaLia.ProcessForce.API.Items.Attributes;
using CylaLia.ProcessForce.API.BatchSeries;
using CylaLia.Core.Logging;
using CylaLia.Core.DI.Database.Queries;
using CylaLia.Core.DI.Database.SystemObject;
using CylaLia.Core.Common;
using CylaLia.ProcessForce.API.Stock;
using CylaLia.ProcessForce.API.Constants;
using CylaLia.Core.Locking;
using CylaLia.ProcessForce.API.General;
using CylaLia.Core.DI.Attributes;
using PostSharp;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    partial class BatchTemplate : UDOBean, IBatchTemplate
    {
        /// <summary>
        /// Raises LogInstChanged only when the value actually differs, so assigning the same number
        /// twice notifies nobody; with RaiseEvents false the field still changes silently.
        /// </summary>
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (generateChangedHandlers != null && RaiseEvents) generateChangedHandlers(this, EventArgs.Empty); } } }

        public int UserSign { get { return _userSign; } set { if (_userSign != value) { _userSign = value; if (counterChangedHandlers != null && RaiseEvents) counterChangedHandlers(this, EventArgs.Empty); } } }

        /// <summary>
        /// String comparison here is by value, so setting an equal string raises nothing; changing
        /// between null and any text does raise.
        /// </summary>
        public string Transfered { get { return _transfered; } set { if (_transfered != value) { _transfered = value; if (suppCounterChangedHandlers != null && RaiseEvents) suppCounterChangedHandlers(this, EventArgs.Empty); } } }

        /// <summary>
        /// The three events are stored in delegate fields with unrelated names; keep each
        /// add/remove paired with the same field its setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged { add { generateChangedHandlers += value; } remove { generateChangedHandlers -= value; } }

        public event EventHandler UserSignChanged { add { counterChangedHandlers += value; } remove { counterChangedHandlers -= value; } }

        public event EventHandler TransferedChanged { add { suppCounterChangedHandlers += value; } remove { suppCounterChangedHandlers -= value; } }
        
    }
}
