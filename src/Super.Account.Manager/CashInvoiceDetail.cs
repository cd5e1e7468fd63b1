/*
 * Maps one row of the Cash.CashInvoiceDetail table to a LINQ to SQL entity and reports each field
 * change to listeners such as a DataContext change tracker or a data binding. Every mapped
 * property names a private field in its Storage setting, so when rows are loaded from the database
 * LINQ to SQL writes those fields directly and no events are raised. When code sets a property to
 * a different value, the setter raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name. Setting a value equal to the stored one does nothing.
 * The two Send methods are the only places that raise the events.
 */
namespace Super.Account.Manager
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    /// <summary>
    /// The name carries a schema prefix, so queries and updates go to the CashInvoiceDetail table
    /// in the Cash schema.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Cash.CashInvoiceDetail")]
    public class CashInvoiceDetail : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is passed to every PropertyChanging
        /// call, so nothing is allocated per change. Listeners therefore cannot tell from it which
        /// property is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Backing fields for the mapped columns. LINQ to SQL reads and writes them through the
        /// Storage mapping, bypassing the setters and their events.
        /// </summary>
        private int _InvoiceDetailID;
        /// <summary>
        /// The only nullable field of this entity, matching the one column here that allows NULL. A
        /// null value is written as a database NULL.
        /// </summary>
        private System.Nullable<int> _InvoiceMapID;
        private int _InvoiceID;
        private int _DebitAccountID;
        private int _CurrencyID;
        private decimal _CurrencyRate;
        private decimal _Amount;
        private decimal _AmountNonVat;
        private int _CreatedBy;
        private System.DateTime _CreatedDate;
        private int _ModifiedBy;
        private System.DateTime _ModifiedDate;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public CashInvoiceDetail()
        {
        }
        
        /// <summary>
        /// The database assigns this identity key on insert. AutoSync.OnInsert makes LINQ to SQL
        /// read the new value back into _InvoiceDetailID after the row is submitted, so a new
        /// entity reads 0 until then unless code sets it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceDetailID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int InvoiceDetailID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._InvoiceDetailID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                // Comparing first means that assigning the value a property already holds raises
                // no events, so listeners and the change tracker record nothing for it.
                if ((this._InvoiceDetailID != value))
                {
                    // Raised before the field changes, so a listener can still read the old value
                    // at this point, for example to keep the original for a later update.
                    this.SendPropertyChanging();
                    this._InvoiceDetailID = value;
                    // Raised only after the assignment, so handlers read the new value. The string
                    // must match the property name exactly for bindings to pick up the change.
                    this.SendPropertyChanged("InvoiceDetailID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceMapID", DbType="Int")]
        public System.Nullable<int> InvoiceMapID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._InvoiceMapID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                // Comparison on Nullable<int> is lifted. Null against null counts as equal and
                // raises nothing. Null against 5, or 5 against null, counts as a change and raises
                // both events.
                if ((this._InvoiceMapID != value))
                {
                    this.SendPropertyChanging();
                    this._InvoiceMapID = value;
                    this.SendPropertyChanged("InvoiceMapID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", DbType="Int NOT NULL")]
        public int InvoiceID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._InvoiceID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitAccountID", DbType="Int NOT NULL")]
        public int DebitAccountID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._DebitAccountID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._DebitAccountID != value))
                {
                    this.SendPropertyChanging();
                    this._DebitAccountID = value;
                    this.SendPropertyChanged("DebitAccountID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int NOT NULL")]
        public int CurrencyID
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._CurrencyID;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._CurrencyID != value))
                {
                    this.SendPropertyChanging();
                    this._CurrencyID = value;
                    this.SendPropertyChanged("CurrencyID");
                }
            }
        }
        
        /// <summary>
        /// The column keeps two decimal places. A rate such as 1.2345 set here is saved as 1.23 and
        /// reads back that way after a reload, while this object still holds 1.2345 until then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyRate", DbType="Decimal(18,2) NOT NULL")]
        public decimal CurrencyRate
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._CurrencyRate;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._CurrencyRate != value))
                {
                    this.SendPropertyChanging();
                    this._CurrencyRate = value;
                    this.SendPropertyChanged("CurrencyRate");
                }
            }
        }
        
        /// <summary>
        /// Like CurrencyRate, stored with two decimal places. Decimal(18,2) allows 18 digits in
        /// total, which leaves at most 16 digits before the decimal point.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Decimal(18,2) NOT NULL")]
        public decimal Amount
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._Amount;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._Amount != value))
                {
                    this.SendPropertyChanging();
                    this._Amount = value;
                    this.SendPropertyChanged("Amount");
                }
            }
        }
        
        /// <summary>
        /// Nothing in this class ties AmountNonVat to Amount or to CurrencyRate. Any relation
        /// between them has to be kept by the code that sets these properties.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AmountNonVat", DbType="Decimal(18,2) NOT NULL")]
        public decimal AmountNonVat
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return this._AmountNonVat;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            set
            {
                if ((this._AmountNonVat != value))
                {
                    this.SendPropertyChanging();
                    this._AmountNonVat = value;
                    this.SendPropertyChanged("AmountNonVat");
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
        /// DateTime inequality compares ticks only. A value that differs from the stored one only
        /// in Kind (local versus UTC) counts as equal, so it is neither stored nor announced. The
        /// SQL datetime type starts in the year 1753, so an unset value (DateTime.MinValue) fails
        /// on insert. Set this before submitting.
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
        /// Same rules as CreatedDate: equality is by ticks only, and a default DateTime cannot be
        /// stored in the NOT NULL datetime column.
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
        
        /// <summary>
        /// Raised before each real change, always with the shared empty-name arguments.
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after each real change, carrying the changed property's name.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual so a derived entity can intercept or extend change notices. It is called by
        /// every mapped setter before the field is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected virtual void SendPropertyChanging()
        {
            // The null test skips the call when nobody has subscribed, since invoking a null
            // delegate would throw NullReferenceException.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Virtual like SendPropertyChanging. Every mapped setter calls it after the new value is
        /// stored, passing its own property name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new argument object is built on each call because it carries the property
                // name, unlike the shared arguments used for PropertyChanging.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
