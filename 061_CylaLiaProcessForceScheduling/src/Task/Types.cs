/*
 * A task's record state and its workflow status. TaskStatus starts at 1, so its default value 0
 * matches no member.
 */
namespace CylaLia.ProcessForce.Scheduling.Task {
    public enum TaskState {
        Original = 0,
        Updated = 1,
        New = 2
    }

    public enum TaskStatus {        
        Opened = 1,
        Freezed = 2,
        Assigned = 3,
        Working = 4,
        PartialyBooked = 5,
        Closed = 6,
        Historical = 7,
    }
}
