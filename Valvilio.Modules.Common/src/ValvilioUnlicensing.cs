/*
 * Labels shown on a module that has no license. The base label sets centered bold styling and uses
 * a trial period to decide expiry, and two variants supply their own colors, resource text and
 * period. Create always returns the trial variant.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valvilio.Modules.Common.Properties;

namespace Valvilio.Modules.Common
{
    internal abstract class UnlicensedLabel : Label
    {
        protected UnlicensedLabel()
        {
            this.Style["clear"] = "both";
            this.Style["display"] = "block";
            this.Style["text-align"] = "center";

            this.Font.Bold = true;
            this.Font.Size = FontUnit.Small;
        }

        public abstract TimeSpan TrialPeriod { get; }

        public bool IsExpired(DateTime date)
        {
            // The label is expired when more than TrialPeriod has passed since date. For example,
            // a date 16 days back exceeds 15 days. A future date gives a negative span and never
            // counts as expired.
            return (DateTime.Now - date) > this.TrialPeriod;
        }

        public static UnlicensedLabel Create(string modules)
        {
            return new TrialLabel(modules);
        }
    }

    internal sealed class TrialLabel : UnlicensedLabel
    {
        public TrialLabel(string modules)
        {
            this.ForeColor = Color.Blue;
            this.BackColor = Color.Yellow;
            // Resources.Trial is a format string whose {0} receives the module names.
            this.Text = string.Format(Resources.Trial, modules);
        }

        public override TimeSpan TrialPeriod
        {
            get
            {
                return new TimeSpan(15, 0, 0, 0);
            }
        }
    }

    internal sealed class CommunityEditionLabel : UnlicensedLabel
    {
        public CommunityEditionLabel(string modules)
        {
            this.ForeColor = Color.White;
            this.BackColor = Color.Green;
            this.Text = string.Format(Resources.Community, modules);
        }

        public override TimeSpan TrialPeriod
        {
            get
            {
                // With TimeSpan.MaxValue, IsExpired never returns true for this label.
                return TimeSpan.MaxValue;
            }
        }
    }
}
