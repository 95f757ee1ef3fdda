/*
 * Status codes for event recording, logging verbosity levels, and user gender values for
 * analytics.
 */
namespace Analytics {
    public enum EventRecordStatus {
        Failed,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed
    }

    public enum LogLevel {
        None,
        CriticalOnly,
        Debug,
        All
    }

    public enum UserGender {
        None,
        Male,
        Female
    }
}
