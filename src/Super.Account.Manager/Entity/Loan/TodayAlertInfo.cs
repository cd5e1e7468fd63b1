/*
 * Holds per-date counts for an alert view. It carries no mapping attributes, so it is not bound to
 * a table the way MailInfo is and must be filled by code that sets each property.
 */
namespace Super.Account.Manager.Entity.Loan
{
    public class TodayAlertInfo
    {
        /// <summary>
        /// Kept as a string, not a DateTime, so no format or validity is enforced here and sorting
        /// compares text; for example, "10/1" sorts before "9/1".
        /// </summary>
        private string _date;
        /// <summary>
        /// Every count is an int that starts at 0, so a count that is never assigned reads as zero
        /// and cannot be told apart from a real zero.
        /// </summary>
        private int _endCount;
        private int _waitdayEndCount;
        private int _lossCount;
        private int _end30Count;
        private int _end60Count;
        public string Date
        {
            get
            {
                return this._date;
            }
            set
            {
                this._date = value;
            }
        }
        
        public int EndCount
        {
            get
            {
                return this._endCount;
            }
            set
            {
                this._endCount = value;
            }
        }
        
        public int WaitdayEndCount
        {
            get
            {
                return this._waitdayEndCount;
            }
            set
            {
                this._waitdayEndCount = value;
            }
        }
        
        public int LossCount
        {
            get
            {
                return this._lossCount;
            }
            set
            {
                this._lossCount = value;
            }
        }
        
        public int End30Count
        {
            get
            {
                return this._end30Count;
            }
            set
            {
                this._end30Count = value;
            }
        }
        
        public int End60Count
        {
            get
            {
                return this._end60Count;
            }
            set
            {
                this._end60Count = value;
            }
        }
    }
}
