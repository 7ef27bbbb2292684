/*
 * Immutable event data for CheckCompleted. Success false carries the failure in Error, and a
 * successful check with no Windows entry has a null AppCast.
 */
using System;

namespace ToothDesigner.Updater
{
    internal class UpdateResult : EventArgs
    {
        public UpdateResult(bool success, Exception error, bool newVersionFound, AppCastItem appCast)
        {
            Success = success;
            Error = error;
            NewVersionFound = newVersionFound;
            AppCast = appCast;
        }

        public AppCastItem AppCast { get; }

        public Exception Error { get; }

        public bool NewVersionFound { get; }

        public bool Success { get; }
    }
}
