/*
 * Holds one license record (key id, host name, key text, creation date and portal) through plain
 * get/set properties, plus a computed Modules string. Modules has no backing field: each read
 * builds a PrilaRen from the current Hostname and LicenseKey and returns its ToString(), so
 * editing either property changes the next Modules value.
 */
#region Usings

using System;

using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Localization;
using Valvilio.Modules.Common;

#endregion

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class LicenseInfo
    {
        #region "Private Members"

        private int _LicenseKeyID;
        private string _HostName;
        private string _LicenseKey;
        private DateTime _CreateDate;
        private int _PortalID;

        #endregion

        #region "Public Properties"

        public int LicenseKeyID
        {
            get { return _LicenseKeyID; }
            set { _LicenseKeyID = value; }
        }


        public string Hostname
        {
            get { return _HostName; }
            set { _HostName = value; }
        }


        public string LicenseKey
        {
            get { return _LicenseKey; }
            set { _LicenseKey = value; }
        }


        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }


        public int PortalID
        {
            get { return _PortalID; }
            set { _PortalID = value; }
        }


        /// <summary>
        /// A new PrilaRen is built from the host name and key on every read, so its result
        /// always reflects the current Hostname and LicenseKey.
        /// </summary>
        public string Modules
        {
            // LicenseKey is wrapped in a one-element array, so a null key arrives as an array
            // holding null, not as a null array.
            get { return new Valvilio.Modules.Common.PrilaRen(Hostname, new[] { LicenseKey }).ToString(); }
        }

        #endregion
    }
}
