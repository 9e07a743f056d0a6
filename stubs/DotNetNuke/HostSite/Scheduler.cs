// Stand-in for DotNetNuke: the scheduler of the host. It runs the tasks of the Schedule table (SchedulerClient
// subclasses, made with their ScheduleHistoryItem) when they are due, on their interval, and keeps each run in
// ScheduleHistory. RunSchedule.ashx?id=N lets an administrator run one now.
using System;
using System.Threading;
using System.Web;
using System.Web.Compilation;
using DotNetNuke.Data;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Scheduling;

namespace DotNetNuke.HostSite
{
    public static class Scheduler
    {
        private static readonly object RunLock = new object();
        private static Timer timer;

        public static void Start()
        {
            timer = new Timer(_ => RunDue(), null, TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(1));
        }

        private static void RunDue()
        {
            try
            {
                foreach (var schedule in HostData.Query<ScheduleInfo>("SELECT * FROM Schedule WHERE Enabled = 1 AND (NextStart IS NULL OR NextStart <= NOW())"))
                {
                    Run(schedule);
                }
            }
            catch (Exception ex)
            {
                Services.Exceptions.Exceptions.LogException(ex);
            }
        }

        /// <summary>Runs one task now and records the run; gives the run's history item.</summary>
        public static ScheduleHistoryItem Run(ScheduleInfo schedule)
        {
            // The lock lets only one task run at a time, whether the run comes from the timer or
            // from RunSchedule.ashx, whereas DNN's scheduler can run several tasks at once on its
            // worker threads.
            lock (RunLock)
            {
                var item = new ScheduleHistoryItem { ScheduleID = schedule.ScheduleID };
                var start = DateTime.Now;
                try
                {
                    var type = Type.GetType(schedule.TypeFullName, false, true) ?? BuildManager.GetType(schedule.TypeFullName, true, true);
                    var client = (SchedulerClient)Activator.CreateInstance(type, item);
                    client.DoWork();
                }
                catch (Exception ex)
                {
                    item.Succeeded = false;
                    item.AddLogNote((ex.InnerException ?? ex).Message);
                    Services.Exceptions.Exceptions.LogException(ex);
                }
                HostData.Execute(
                    "INSERT INTO ScheduleHistory (ScheduleID, StartDate, EndDate, Succeeded, LogNotes) VALUES (@0, @1, @2, @3, @4)",
                    schedule.ScheduleID, start, DateTime.Now, item.Succeeded, item.LogNotes);
                HostData.Execute("UPDATE Schedule SET NextStart = @0 WHERE ScheduleID = @1", Next(schedule, start), schedule.ScheduleID);
                return item;
            }
        }

        private static DateTime Next(ScheduleInfo schedule, DateTime from)
        {
            switch (schedule.TimeLapseMeasurement)
            {
                case "s": return from.AddSeconds(schedule.TimeLapse);
                case "m": return from.AddMinutes(schedule.TimeLapse);
                case "h": return from.AddHours(schedule.TimeLapse);
                // Any measurement other than s, m or h counts as days here, so DNN's w, mo and y
                // intervals are taken as days in this stub, unlike DNN, which steps them by weeks,
                // months and years.
                default: return from.AddDays(schedule.TimeLapse);
            }
        }
    }

    public class ScheduleInfo
    {
        public int ScheduleID { get; set; }

        public string TypeFullName { get; set; }

        public string FriendlyName { get; set; }

        public int TimeLapse { get; set; }

        public string TimeLapseMeasurement { get; set; }
    }

    /// <summary>RunSchedule.ashx?id=N: runs that task now, for an administrator; answers with its outcome and notes.</summary>
    public class RunScheduleHandler : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            var user = UserController.Instance.GetCurrentUserInfo();
            if (!(user.IsSuperUser || user.IsInRole(PortalSettings.Current.AdministratorRoleName)))
            {
                context.Response.StatusCode = 403;
                return;
            }
            int.TryParse(context.Request.QueryString["id"], out var id);
            var schedule = HostData.Single<ScheduleInfo>("SELECT * FROM Schedule WHERE ScheduleID = @0", id);
            if (schedule == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            var item = Scheduler.Run(schedule);
            context.Response.ContentType = "text/plain";
            context.Response.Write((item.Succeeded ? "Succeeded" : "Failed") + Environment.NewLine + item.LogNotes);
        }
    }
}
