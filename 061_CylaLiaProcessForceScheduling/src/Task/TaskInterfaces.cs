/*
 * Declares the task model in two layers. The public data tasks are IBaseTask and its
 * manufacturing-order, operation and resource forms. The internal entities add change
 * notification, a container link, a visited flag and start and end times, and reach their data
 * task through BaseData. A manufacturing-order entity holds operations, children and relations to
 * other orders. An operation entity holds its data, its predecessor and successor relations and
 * its task entities. A task entity joins resource-task data and times with a resource and its
 * owning operation.
 */
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Resources;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.Scheduling.Task
{
    internal interface IBaseEntity : Notifier.INotifier, INotifyPropertyChanged, INotifyPropertyChanging
    {
        ISchedulingContainer Container { get; set; }

        IBaseTask BaseData { get; }

        bool IsLoaded { get; }

        bool Visited { get; set; }

        DateTime Start { get; set; }

        DateTime End { get; set; }

        TimeSpan AbsoluteTime { get; }

        void CopyToData();

        void CopyFromData();
    }

    public interface IBaseTask
    {
        TaskState TaskState { get; set; }

        /// <summary>
        /// Relation.Add uses DocEntry to skip an operation that is already listed, so adding the
        /// same operation twice keeps a single entry.
        /// </summary>
        int DocEntry { get; }

        int DocNumber { get; }

        DateTime Start { get; set; }

        DateTime Finish { get; set; }

        IBaseTask Parent { get; set; }

        bool Clean(bool recurrentlyAll = false);
    }

    internal interface IManufacturingEntity : IBaseEntity
    {
        List<IBaseEntity> Childs { get; set; }

        List<IOperationEntity> Operations { get; set; }

        void ClearVisited();

        Relation Predacessors { get; set; }

        Relation Successors { get; set; }
    }

    public interface IManufacturingOrderTask : IBaseTask
    {
        int Priority { get; set; }

        int Level { get; set; }

        List<IManufacturingOrderTask> Predacessor { get; set; }

        List<IManufacturingOrderTask> Sucessors { get; set; }

        List<IOperationTask> Operations { get; set; }
    }

    internal interface IOperationEntity : IBaseEntity
    {
        IManufacturingEntity Parent { get; set; }

        IOperationTask Data { get; }

        IRelation Sucessors { get; }

        IRelation Predacessors { get; }

        List<ITaskEntity> Tasks { get; set; }

        /// <summary>
        /// Relation.Add, Remove and Clear call RefreshPredacessors and then
        /// RefreshPredacessorsFromOtherMors on the owner after each change to the list, so both run
        /// on every relation change.
        /// </summary>
        void RefreshPredacessors();

        void RefreshPredacessorsFromOtherMors();

        void RefreshSucessors();

        void RefreshSucessorsFromOtherMors();

        void RegisterTask(ITaskEntity task);
    }

    public interface IOperationTask : IBaseTask
    {
        string TextInfo { get; }

        RelationType RelationType { get; }

        List<IOperationTask> Predacessors { get; set; }

        List<IResourceTask> Childs { get; set; }

        IManufacturingOrderTask ManufacturingOrder { get; }

        bool CanMove();
    }

    /// <summary>
    /// Joins the data of a resource task with its settings, cloning and both time contracts;
    /// StandardResourceTask.AssignValues fills the ITaskSettings part.
    /// </summary>
    public interface IResourceTask : IBaseTask, ITaskSettings, ICloneable, ITimes, ITimesBase
    {
        ITaskInformations Information { get; set; }

        TaskStatus Status { get; set; }

        double AlreadyWorkedQuantity { get; set; }

        int BaseResourceLine { get; set; }
    }

    internal interface ITaskEntity : ITimes, ITimesBase, IBaseEntity
    {
        IOperationEntity Operation { get; }

        IResourceBase Resource { get; set; }

        IMultiResourceManger MultiResourceManager { get; set; }

        IResourceTask Data { get; }

        void RegisterInOperation(IOperationEntity parentOperation);
    }
}
