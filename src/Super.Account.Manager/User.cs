/*
 * Maps user account rows to objects for LINQ to SQL and reports each change to a mapped property
 * through two events. Mapped setters compare first and, only on a real change, raise
 * PropertyChanging, assign, then raise PropertyChanged. Status and NewPassword are plain in-memory
 * values that are never read from or written to the table.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
    /// <summary>
    /// Each instance stands for one row of the Users table in the System schema.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="System.Users")]
    public class User : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared by every PropertyChanging call; its empty name tells handlers only that some
        /// mapped value is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _UserID;

        private string _LoginName;

        private string _Password;

        private string _Name;

        private string _Type;

        private string _Status;

        private string _NewPassword;
        

        public User()
        {
        }

        /// <summary>
        /// The database assigns this identity on insert, and LINQ to SQL copies it back into
        /// _UserID without passing through the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string held in a
                // different instance raises no events.
                if ((_UserID != value))
                {
                    this.SendPropertyChanging();
                    this._UserID = value;
                    this.SendPropertyChanged("UserID");
                }
            }
        }
        
        /// <summary>
        /// Limited to 20 characters and NOT NULL in the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginName", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
        public string LoginName
        {
            get
            {
                return this._LoginName;
            }
            set
            {
                if ((_LoginName != value))
                {
                    this.SendPropertyChanging();
                    this._LoginName = value;
                    this.SendPropertyChanged("LoginName");
                }
            }
        }
        
        /// <summary>
        /// Stored exactly as assigned, up to 300 characters; this class applies no transformation
        /// to the value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                if ((_Password != value))
                {
                    this.SendPropertyChanging();
                    this._Password = value;
                    this.SendPropertyChanged("Password");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((_Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// NOT NULL and up to 30 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVARCHAR(30) NOT NULL", CanBeNull=false)]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((_Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Unmapped and assigned without raising events.
        /// </summary>
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        /// <summary>
        /// Unmapped, so a value set here is never saved unless other code copies it into Password.
        /// </summary>
        public string NewPassword
        {
            get
            {
                return this._NewPassword;
            }
            set
            {
                this._NewPassword = value;
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // With no handler attached, the call does nothing.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Builds fresh arguments on each call so that each event names the property that
            // changed.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
