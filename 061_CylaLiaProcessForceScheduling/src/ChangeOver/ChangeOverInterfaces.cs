/*
 * Declares the change-over model. A rule matches a task's information and yields a result string.
 * A state gathers rules and computes a state result for one task, and a matrix turns a from-state
 * and to-state pair of results into a change-over time. A manager holds all states, rules and
 * matrices, and an assignment pairs one matrix with one state. A resolver is initialized with a
 * resource code, gives the change-over time between a previous and a current task, and is then
 * destroyed; the standard resolver adds its manager and assignments.
 */
using CylaLia.ProcessForce.Scheduling.Informations;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.ChangeOver
{
    internal interface IChangeOverAssignment
    {
        IChangeOverMatrix Matrix { get; }

        IChangeOverState State { get; }
    }

    internal interface IChangeOverManager
    {
        IList<IChangeOverState> ChangeoverStates { get; }

        IList<IChangeOverRule> ChangeOverRules { get; }

        IList<IChangeOverMatrix> ChangeOverMatrixes { get; }
    }

    internal interface IChangeOverMatrix
    {
        string Code { get; }

        TimeSpan GetChangeOverTime(IChangeOverStateResult statefrom, IChangeOverStateResult stateTo);
    }

    internal interface IChangeOverResult
    {
        List<IChangeOverStateResult> Results { get; }

        void Clear();
    }

    public interface IChangeOverRule
    {
        string Result { get; }

        bool Match(ITaskInformations task);
    }

    internal interface IChangeOverState
    {
        string Code { get; }

        IList<IChangeOverRule> Rules { get; }

        IChangeOverStateResult CalculateState(ITaskInformations taskInfo);
    }

    internal interface IChangeOverStateResult
    {
        string StateCode { get; set; }

        string Result { get; set; }
    }

    public interface IChangeoverResolver
    {
        string Code { get; }

        void InitializeRezolver(string ReourceCode);

        TimeSpan GetChangeOverTime(ITaskInformations previousetask, ITaskInformations currentTask);

        void DestroyResolver();
    }

    internal interface IStandardChangeOverResolver : IChangeoverResolver
    {
        IChangeOverManager Manager { get; }

        List<IChangeOverAssignment> Assignents { get; }
    }
}
