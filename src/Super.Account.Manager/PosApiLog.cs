/*
 * Maps one row of the Pos.PosApiLog table for LINQ to SQL, holding an InvoiceID, a PosApiID, type
 * and status text, error and warning messages, input and result data, and start and finish times.
 * Every setter skips an unchanged value; otherwise it raises PropertyChanging with a shared
 * empty-name argument, writes the field, then raises PropertyChanged with the property's own name
 * as a literal. Events here are plain field-like events rather than the hand-written
 * compare-and-swap accessors used in Account.
 */
namespace Super.Account.Manager
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Runtime.CompilerServices;

    [
        Table(Name="Pos.PosApiLog")
    ]
    public class PosApiLog : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once by its initializer and passed to every PropertyChanging call; the empty name
        /// says a change is coming without naming the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Backing fields are named by the Storage setting of each Column attribute below, so LINQ
        /// to SQL fills them directly when loading rows, without running the setters or raising
        /// events.
        /// </summary>
        private long _PosApiLogID;
        private long _InvoiceID;
        private string _PosApiID;
        private string _Type;
        private string _Status;
        private string _ErrorID;
        private string _ErrorMessage;
        private string _WarningMessage;
        private string _InputData;
        private string _ResultData;
        private DateTime _StartDate;
        private DateTime _FinishDate;

        public PosApiLog(){
        }
        
        /// <summary>
        /// BigInt identity key generated by the database; AutoSync.OnInsert copies the new value
        /// back here after an insert, so it stays 0 until then unless assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PosApiLogID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long PosApiLogID
        {
            get
            {
                return this._PosApiLogID;
            }
            set
            {
                // The guard keeps repeated assignments of the same value from raising either
                // event; the same pattern repeats in every setter below.
                if ((this._PosApiLogID != value))
                {
                    this.SendPropertyChanging();
                    this._PosApiLogID = value;
                    // The name is the literal property name, so renaming the property means
                    // changing this string too.
                    this.SendPropertyChanged("PosApiLogID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", DbType="BigInt NOT NULL", CanBeNull=false)]
        public long InvoiceID
        {
            get
            {
                return this._InvoiceID;
            }
            set
            {
                if ((this._InvoiceID != value))
                {
                    this.SendPropertyChanging();
                    this._InvoiceID = value;
                    this.SendPropertyChanged("InvoiceID");
                }
            }
        }

        /// <summary>
        /// The column holds at most 50 characters; the setter does not check length, so a longer
        /// value reaches the database unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PosApiID", DbType="NVARCHAR(50) NOT NULL", CanBeNull=false)]
        public string PosApiID
        {
            get
            {
                return this._PosApiID;
            }
            set
            {
                if ((this._PosApiID != value))
                {
                    this.SendPropertyChanging();
                    this._PosApiID = value;
                    this.SendPropertyChanged("PosApiID");
                }
            }
        }

        /// <summary>
        /// Type and Status columns are limited to 15 characters and ErrorID below to 10, none of
        /// which the setters enforce.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVARCHAR(15) NOT NULL", CanBeNull=false)]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVARCHAR(15) NOT NULL", CanBeNull=false)]
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorID", DbType="NVARCHAR(10) NOT NULL", CanBeNull=false)]
        public string ErrorID
        {
            get
            {
                return this._ErrorID;
            }
            set
            {
                if ((this._ErrorID != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorID = value;
                    this.SendPropertyChanged("ErrorID");
                }
            }
        }

        /// <summary>
        /// ErrorMessage, WarningMessage, InputData and ResultData are NVARCHAR(MAX) NOT NULL, so a
        /// row without an error or warning still needs an empty string rather than null before
        /// insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorMessage", DbType="NVARCHAR(MAX) NOT NULL", CanBeNull=false)]
        public string ErrorMessage
        {
            get
            {
                return this._ErrorMessage;
            }
            set
            {
                if ((this._ErrorMessage != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorMessage = value;
                    this.SendPropertyChanged("ErrorMessage");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningMessage", DbType="NVARCHAR(MAX) NOT NULL", CanBeNull=false)]
        public string WarningMessage
        {
            get
            {
                return this._WarningMessage;
            }
            set
            {
                if ((this._WarningMessage != value))
                {
                    this.SendPropertyChanging();
                    this._WarningMessage = value;
                    this.SendPropertyChanged("WarningMessage");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InputData", DbType="NVARCHAR(MAX) NOT NULL", CanBeNull=false)]
        public string InputData
        {
            get
            {
                return this._InputData;
            }
            set
            {
                if ((this._InputData != value))
                {
                    this.SendPropertyChanging();
                    this._InputData = value;
                    this.SendPropertyChanged("InputData");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultData", DbType="NVARCHAR(MAX) NOT NULL", CanBeNull=false)]
        public string ResultData
        {
            get
            {
                return this._ResultData;
            }
            set
            {
                if ((this._ResultData != value))
                {
                    this.SendPropertyChanging();
                    this._ResultData = value;
                    this.SendPropertyChanged("ResultData");
                }
            }
        }

        /// <summary>
        /// StartDate and FinishDate are NOT NULL datetime columns; their default DateTime value,
        /// year 1, is below the SQL Server datetime minimum of 1753, so both must be assigned
        /// before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime NOT NULL", CanBeNull=false)]
        public System.DateTime StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                // DateTime inequality compares ticks only, so any difference down to one tick
                // counts as a change while a differing Kind alone does not.
                if ((this._StartDate != value))
                {
                    this.SendPropertyChanging();
                    this._StartDate = value;
                    this.SendPropertyChanged("StartDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinishDate", DbType="datetime NOT NULL", CanBeNull=false)]
        public System.DateTime FinishDate
        {
            get
            {
                return this._FinishDate;
            }
            set
            {
                if ((this._FinishDate != value))
                {
                    this.SendPropertyChanging();
                    this._FinishDate = value;
                    this.SendPropertyChanged("FinishDate");
                }
            }
        }

        /// <summary>
        /// Field-like events: the language already makes add and remove thread-safe, so no
        /// hand-written accessors are needed here.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by each setter before the field changes, so a listener can still read the old
        /// value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new event arguments on each call because, unlike the changing notification,
        /// the name differs per property.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
