// Stand-in for DotNetNuke (DotNetNuke.Services.Scheduling): the base of the modules' scheduler tasks and the record of one run.
using System;
using System.Text;

namespace DotNetNuke.Services.Scheduling
{
    /// <summary>One run of a scheduled task: whether it succeeded and the notes it wrote.</summary>
    public class ScheduleHistoryItem
    {
        private readonly StringBuilder logNotes = new StringBuilder();

        public int ScheduleID { get; set; }

        public bool Succeeded { get; set; }

        public string LogNotes => logNotes.ToString();

        public void AddLogNote(string notes)
        {
            logNotes.Append(notes).Append(Environment.NewLine);
        }

        /// <summary>The task's settings (name, value) kept for its schedule (the host's ScheduleItemSettings table).</summary>
        public System.Collections.Hashtable GetSettings()
        {
            return new System.Collections.Hashtable(Data.HostData.Settings("ScheduleItemSettings", "ScheduleID", ScheduleID));
        }
    }

    /// <summary>A scheduled task: the host makes it with its ScheduleHistoryItem and calls DoWork on the task's interval.</summary>
    public abstract class SchedulerClient
    {
        public ScheduleHistoryItem ScheduleHistoryItem { get; set; }

        public abstract void DoWork();

        /// <summary>Raised when the task reports that it is under way.</summary>
        public event Action<SchedulerClient> ProcessProgressing;

        /// <summary>Reports that the run is under way.</summary>
        public void Progressing()
        {
            ProcessProgressing?.Invoke(this);
        }

        /// <summary>Records that the run failed with that error.</summary>
        public void Errored(ref Exception objException)
        {
            ScheduleHistoryItem.Succeeded = false;
            Exceptions.Exceptions.LogException(objException);
        }
    }
}
