/*
 * Holds a license's state (licensed flag, type, validity dates, warning text) and derives two
 * display strings from it. StatusDay counts the days left until EndDate, and StatusInfo combines
 * the licensed flag with the validity range. Both are recomputed on every read, so StatusDay
 * changes as the current date moves.
 */
using System;
using Super.Base.Util;

namespace Super.Account.Manager.Common
{
    public class LicenseInfo
    {
        private bool m_IsLicensed = false;
        public bool IsLicensed
        {
            get { return m_IsLicensed; }
            set { m_IsLicensed = value; }
        }

        private string m_LicenseType;
        public string LicenseType
        {
            get { return m_LicenseType; }
            set { m_LicenseType = value; }
        }

        private DateTime m_BeginDate;
        public DateTime BeginDate
        {
            get { return m_BeginDate; }
            set { m_BeginDate = value; }
        }

        private DateTime m_EndDate;
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        public string StatusDay
        {
            get
            {
                // Counts days from today to EndDate with the shared helper; a negative result is
                // shown as 0.
                int days = Super.Base.Util.Tools.DateDiffDay(DateTime.Today, this.EndDate);
                return "有效期剩餘 " + (days >= 0 ? days.ToString() : "0");
            }
        }

        public string StatusInfo
        {
            get
            {
                string info = this.IsLicensed ? "系统已授权, " : "系统未授权, ";
                // An unassigned DateTime has year 1, so a BeginDate that was never set falls into
                // this failure text; EndDate is not checked.
                if (BeginDate.Year < 1900)
                {
                    info += "获取有效期失败";
                }
                else
                {
                    info += string.Format("有效期 {0} 至 {1}", this.BeginDate.ToString("yyyyMMdd"), this.EndDate.ToString("yyyyMMdd"));
                }
                return info;
            }
        }
        private string m_WarningMsg;
        public string WarningMsg
        {
            get { return m_WarningMsg; }
            set { m_WarningMsg = value; }
        }
    }
}
