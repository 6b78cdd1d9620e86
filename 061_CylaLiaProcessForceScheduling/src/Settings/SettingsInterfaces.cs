/*
 * Declares scheduling settings. Resource settings give a resource count and type, and global
 * settings give flags for setup on rescheduling and for relation handling. Task settings hold
 * durations, quantity, cycle data, a resource count, and a rate type each for run, setup, stock
 * and queue.
 */
using System;

namespace CylaLia.ProcessForce.Scheduling.Settings
{
    internal interface IResourceBaseSettings
    {
        int NumberOfResources { get; }

        string ResourceType { get; }
    }

    public interface ISchuedulingSettings
    {
        bool AddSetupOnRescheduling { get; }

        bool TakeIntoAccountRelations { get; set; }
    }

    public interface ITaskSettings : ICloneable
    {
        Guid ID { get; set; }

        string ResourceCode { get; set; }

        Guid MachineID { get; set; }

        bool HasCycles { get; set; }

        double CycleCapacity { get; set; }

        double RunTime { get; set; }

        double SetupTime { get; set; }

        double StockTime { get; set; }

        double QueueTime { get; set; }

        double Quantity { get; set; }

        RateType RunRate { get; set; }

        RateType StockRate { get; set; }

        RateType QueueRate { get; set; }

        RateType SetupRate { get; set; }

        int NrOfResources { get; set; }
    }

    /// <summary>
    /// Members are numbered from 1, so zero is not a member and a default RateType value matches no
    /// named rate.
    /// </summary>
    public enum RateType : int
    {
        FixedSeconds = 1,
        FixedMinutes = 2,
        FixedHours = 3,
        SecondsPerPiece = 4,
        MinutesPerPiece = 5,
        HoursPerPiece = 6,
        PiecesPerSecond = 7,
        PiecesPerMinute = 8,
        PiecesPerHour = 9,
    }
}
