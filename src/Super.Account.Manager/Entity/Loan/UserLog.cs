/*
 * Maps one row of the System.UserLog table for LINQ to SQL. A row records a user ID, the day and
 * full time of an event, a server time string and a log type. The table lives in the System schema
 * although the class sits in the Loan namespace. Values move only through the Column attributes.
 */
namespace Super.Account.Manager.Entity.Loan
{
    [global::System.Data.Linq.Mapping.Table(Name="System.UserLog")]
    public class UserLog
    {
        private long _userLogId;
        private int _userId;
        private global::System.DateTime _logDate;
        private global::System.DateTime _logDateTime;
        private string _timeServer;
        private string _logType;
        /// <summary>
        /// A BigInt identity assigned by the server. AutoSync.OnInsert copies it back into this
        /// property once SubmitChanges has inserted the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="UserLogId",AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert,DbType="BigInt NOT NULL IDENTITY",IsPrimaryKey=true,IsDbGenerated=true)]
        public long UserLogId
        {
            get
            {
                return this._userLogId;
            }
            set
            {
                this._userLogId = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="UserId",DbType="Int NOT NULL ",CanBeNull=false)]
        public int UserId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }
        
        /// <summary>
        /// A Date column keeps only the day. A value with a 14:30 time part therefore reads back as
        /// midnight of the same day, while LogDateTime keeps the time.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="LogDate",DbType="Date NOT NULL ",CanBeNull=false)]
        public global::System.DateTime LogDate
        {
            get
            {
                return this._logDate;
            }
            set
            {
                this._logDate = value;
            }
        }
        
        /// <summary>
        /// A DateTime column cannot hold years before 1753. Leaving this property at
        /// default(DateTime), which is year 1, makes the insert fail, so it must be set before
        /// submitting.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="LogDateTime",DbType="DateTime NOT NULL ",CanBeNull=false)]
        public global::System.DateTime LogDateTime
        {
            get
            {
                return this._logDateTime;
            }
            set
            {
                this._logDateTime = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="TimeServer",DbType="NVarChar(50)  NOT NULL",CanBeNull=false)]
        public string TimeServer
        {
            get
            {
                return this._timeServer;
            }
            set
            {
                this._timeServer = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="LogType",DbType="NVarChar(50)  NOT NULL",CanBeNull=false)]
        public string LogType
        {
            get
            {
                return this._logType;
            }
            set
            {
                this._logType = value;
            }
        }
    }
}
