/*
 * Maps one row of the Loan.MailInfo table for LINQ to SQL, using attributes on each property to
 * bind it to a named column with its SQL type and nullability. Each property just reads or writes
 * its backing field, with no checks or change notification. A DataContext fills these objects on
 * query and reads them back on insert or update.
 */
namespace Super.Account.Manager.Entity.Loan
{
    [global::System.Data.Linq.Mapping.Table(Name="Loan.MailInfo")]
    public class MailInfo
    {
        private global::System.DateTime _dailyInfoID;
        private string _backupFilePath;
        private int _createdBy;
        private global::System.DateTime _createdDate;
        private int _isSent;
        private int _sentDurationSeconds;
        private string _fileSize;
        private string _downloadLink;
        private global::System.Nullable<global::System.DateTime> _sentDate;
        private string _errorText;
        /// <summary>
        /// Primary key stored as SQL Date, so any time of day is dropped on save; two values on the
        /// same calendar day, such as 08:00 and 17:30, map to the same key, which allows one row
        /// per day.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="DailyInfoID",DbType="Date NOT NULL",IsPrimaryKey=true,CanBeNull=false)]
        public global::System.DateTime DailyInfoID
        {
            get
            {
                return this._dailyInfoID;
            }
            set
            {
                this._dailyInfoID = value;
            }
        }
        
        /// <summary>
        /// Declared NOT NULL, so an entity saved with a null path is rejected by the database on
        /// insert or update, not by this setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="BackupFilePath",DbType="NVarChar(1024) NOT NULL",CanBeNull=false)]
        public string BackupFilePath
        {
            get
            {
                return this._backupFilePath;
            }
            set
            {
                this._backupFilePath = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="CreatedBy",DbType="Int NOT NULL",CanBeNull=false)]
        public int CreatedBy
        {
            get
            {
                return this._createdBy;
            }
            set
            {
                this._createdBy = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="CreatedDate",DbType="DateTime NOT NULL",CanBeNull=false)]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._createdDate;
            }
            set
            {
                this._createdDate = value;
            }
        }
        
        /// <summary>
        /// Held as an int rather than a bool, so the column is not limited to 0 and 1 and readers
        /// must not assume only two values.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="IsSent",DbType="Int NOT NULL",CanBeNull=false)]
        public int IsSent
        {
            get
            {
                return this._isSent;
            }
            set
            {
                this._isSent = value;
            }
        }
        
        /// <summary>
        /// NOT NULL with an int default of 0, so an unset duration is saved as 0 seconds rather
        /// than left empty.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="SentDurationSeconds",DbType="Int NOT NULL",CanBeNull=false)]
        public int SentDurationSeconds
        {
            get
            {
                return this._sentDurationSeconds;
            }
            set
            {
                this._sentDurationSeconds = value;
            }
        }
        
        /// <summary>
        /// Size is kept as text of up to 64 characters, so it carries no unit or numeric type and
        /// cannot be summed or compared as a number without parsing.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="FileSize",DbType="NVarChar(64) NULL",CanBeNull=true)]
        public string FileSize
        {
            get
            {
                return this._fileSize;
            }
            set
            {
                this._fileSize = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="DownloadLink",DbType="NVarChar(1024) NULL",CanBeNull=true)]
        public string DownloadLink
        {
            get
            {
                return this._downloadLink;
            }
            set
            {
                this._downloadLink = value;
            }
        }
        
        /// <summary>
        /// Nullable both in C# and in the column, so null can stand for a row with no send date
        /// yet, unlike CreatedDate, which always holds a value.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="SentDate",DbType="DateTime NULL",CanBeNull=true)]
        public global::System.Nullable<global::System.DateTime> SentDate
        {
            get
            {
                return this._sentDate;
            }
            set
            {
                this._sentDate = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="ErrorText",DbType="NVarChar(1024) NULL",CanBeNull=true)]
        public string ErrorText
        {
            get
            {
                return this._errorText;
            }
            set
            {
                this._errorText = value;
            }
        }
    }
}
