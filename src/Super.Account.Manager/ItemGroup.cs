/*
 * Maps one row of the Info.ItemGroup table to a LINQ to SQL entity. The row holds a code, a name,
 * an optional parent id, a text sort key and audit fields, and the class adds a Status value kept
 * only in memory. Each mapped property follows one pattern: its setter compares the new value with
 * the stored field, and only on a difference raises PropertyChanging, stores the value, then
 * raises PropertyChanged with its own name. Rows loaded from the database fill the private fields
 * through the Storage mapping, so loading raises no events. Status has no column mapping and
 * raises no events, so it is never loaded or saved, and change tracking does not see it.
 */
namespace Super.Account.Manager
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    /// <summary>
    /// The name carries a schema prefix, so queries and updates go to the ItemGroup table in the
    /// Info schema.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Info.ItemGroup")]
    public class ItemGroup : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared and reused for every PropertyChanging call. Its empty property name tells
        /// listeners only that something on this entity is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        private int _ItemGroupID;
        private string _Code;
        private string _Name;
        
        /// <summary>
        /// Nullable because the ParentID column allows NULL. A null here is written as NULL.
        /// </summary>
        private System.Nullable<int> _ParentID;
        private string _SortedOrder;
        
        private int _CreatedBy;
        private System.DateTime _CreatedDate;
        private int _ModifiedBy;
        private System.DateTime _ModifiedDate;
        
        /// <summary>
        /// Backs Status, which no column maps. Whatever it holds is lost when the entity is loaded
        /// again, and it is never sent to the database.
        /// </summary>
        private string _Status;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public ItemGroup()
        {
        }

        /// <summary>
        /// The database assigns this identity key on insert. AutoSync.OnInsert copies it back into
        /// _ItemGroupID after the row is submitted, so a new group reads 0 until then unless code
        /// sets it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemGroupID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ItemGroupID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._ItemGroupID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                // Equal values return early, so re-assigning the current key raises no events.
                if ((this._ItemGroupID != value))
                {
                    this.SendPropertyChanging();
                    this._ItemGroupID = value;
                    this.SendPropertyChanged("ItemGroupID");
                }
            }
        }
        
        /// <summary>
        /// Limited to 30 characters and not nullable. A new group needs Code set before it is
        /// submitted, and a 31-character code is rejected by the database when the row is saved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
        public string Code
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._Code;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                // String != compares text, not references, and is case-sensitive. Changing "ab" to
                // "AB" raises both events, while assigning an equal copy of the same text raises
                // none.
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }
        
        /// <summary>
        /// Up to 75 characters and not nullable, with the same rules as Code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(75) NOT NULL", CanBeNull=false)]
        public string Name
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._Name;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Lifted comparison on Nullable&lt;int&gt;. Null against null raises nothing, while null
        /// against 7, or 7 against null, counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="Int")]
        public System.Nullable<int> ParentID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._ParentID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._ParentID != value))
                {
                    this.SendPropertyChanging();
                    this._ParentID = value;
                    this.SendPropertyChanged("ParentID");
                }
            }
        }

        /// <summary>
        /// Text, not a number, and required. Any ordering on this column compares characters, so
        /// "10" comes before "9".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortedOrder", DbType="NVarChar(75) NOT NULL", CanBeNull=false)]
        public string SortedOrder
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._SortedOrder;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._SortedOrder != value))
                {
                    this.SendPropertyChanging();
                    this._SortedOrder = value;
                    this.SendPropertyChanged("SortedOrder");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="Int NOT NULL")]
        public int CreatedBy
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._CreatedBy;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._CreatedBy != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedBy = value;
                    this.SendPropertyChanged("CreatedBy");
                }
            }
        }
        
        /// <summary>
        /// DateTime inequality ignores Kind, so a value that differs only between local and UTC is
        /// not stored. An unset DateTime.MinValue falls before the 1753 start of the SQL datetime
        /// range and fails on insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
        public System.DateTime CreatedDate
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._CreatedDate;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._CreatedDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedDate = value;
                    this.SendPropertyChanged("CreatedDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="Int NOT NULL")]
        public int ModifiedBy
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._ModifiedBy;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._ModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedBy = value;
                    this.SendPropertyChanged("ModifiedBy");
                }
            }
        }
        
        /// <summary>
        /// Same rules as CreatedDate. It must be set to a date in the datetime range before the row
        /// is saved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedDate", DbType="DateTime NOT NULL")]
        public System.DateTime ModifiedDate
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._ModifiedDate;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._ModifiedDate != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedDate = value;
                    this.SendPropertyChanged("ModifiedDate");
                }
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual so a derived type can change how notices go out. It is called by every mapped
        /// setter before the field is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected virtual void SendPropertyChanging()
        {
            // Skips the call when there are no subscribers, since invoking a null delegate would
            // throw.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Called after each mapped field changes, passing the property name that bindings match
        /// on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A fresh argument object per call, because each call carries a different property
                // name.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Plain property with no equality check and no events. Assigning it never reaches
        /// PropertyChanging or PropertyChanged listeners, so bound views and the change tracker do
        /// not learn of it.
        /// </summary>
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                // Stores the value as given, including null, with no notification.
                this._Status = value;
            }
        }
    }
}
