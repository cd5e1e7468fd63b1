/*
 * Holds the begin and end dates of a licence period.
 */
using System;

namespace Super.Base.Util
{
    public class ToolsLicenseInfo
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
