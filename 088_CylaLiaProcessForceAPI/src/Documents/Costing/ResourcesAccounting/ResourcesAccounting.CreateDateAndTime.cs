/*
 * Adds three properties to the partial ResourcesAccounting class. Each setter stores a new value
 * and invokes its change delegate only when the value differs from the current one and RaiseEvents
 * is true. The three events add and remove handlers on those same delegates.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using DI=CylaLia.Core.DI;
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
  internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
  {
    #region Properties

    /// <summary>
    /// Assigning an equal value fires nothing. With no subscriber the delegate is null, so the call
    /// is skipped.
    /// </summary>
    public string Transfered { get { return _transfered; } set { if (_transfered != value) { _transfered = value; if(agcs != null && RaiseEvents) agcs(this, EventArgs.Empty); } } }

    public DateTime CreateDate { get { return _createDate; } set { if (_createDate != value) { _createDate = value; if(agct != null && RaiseEvents) agct(this, EventArgs.Empty); } } }

      [TimeType]
    public DateTime CreateTime { get { return _createTime; } set { if (_createTime != value) { _createTime = value; if(createTimeChangedHandler != null && RaiseEvents) createTimeChangedHandler(this, EventArgs.Empty); } } }


    #endregion

    #region Events
    /// <summary>
    /// Subscriptions here land on agcs, the delegate that the Transfered setter invokes.
    /// </summary>
    public event EventHandler TransferedChanged { add { agcs += value; } remove { agcs -= value; } }

    public event EventHandler CreateDateChanged { add { agct += value; } remove { agct -= value; } }

    public event EventHandler CreateTimeChanged { add { createTimeChangedHandler += value; } remove { createTimeChangedHandler -= value; } }
    #endregion

  }
}
