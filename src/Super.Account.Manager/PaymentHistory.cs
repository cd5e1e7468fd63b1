/*
 * Maps loan payment history rows to objects for LINQ to SQL and reports each change to a mapped
 * property through two events. A DataContext reads rows into instances through the Column storage
 * fields and writes them back on submit. Every mapped setter follows the same order: compare,
 * raise PropertyChanging, assign, then raise PropertyChanged with the property name. That order
 * lets a listener act before the old value is lost. Status and TotalAmount carry no Column
 * attribute, so they are never loaded or saved and raise no events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
/// <summary>
/// Each instance stands for one row of the PaymentHistory table in the Loan schema; only the
/// properties marked with Column take part in reads and writes.
/// </summary>
[Table(Name="Loan.PaymentHistory")]
public class PaymentHistory : INotifyPropertyChanging, INotifyPropertyChanged
{
    
    /// <summary>
    /// One shared, read-only-in-practice argument object is reused for every PropertyChanging call,
    /// so a change allocates nothing; its name is empty, so handlers learn only that some mapped
    /// value of this object is about to change.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    
    /// <summary>
    /// Set by the database on insert, so it stays 0 on a new object until SubmitChanges has run.
    /// </summary>
    private int _PaymentHistoryID;

    private int _BillHdrID;

    private System.DateTime _HistoryDate;

    private string _HistoryType;

    private decimal _PaymentAmount;

    private decimal _PaymentInterestAmount;

    private decimal _PaymentLossAmount;

    private decimal _BillMoney;

    private decimal _BillMoneyLoss;

    private System.DateTime _BeginDate;

    private System.DateTime _EndDate;

    private decimal _MustInterestAmount;

    private decimal _RePaymentAmount;

    private int _TranID;

    private int _CreatedBy;

    private System.DateTime _CreatedDate;

    /// <summary>
    /// Backing field for Status, which has no column mapping and lives only in memory.
    /// </summary>
    private string _Status;

    private decimal _TotalAmount;
    

    /// <summary>
    /// Leaves every field at its default, so amounts are 0 and dates are DateTime.MinValue; SQL
    /// Server's DateTime type starts at 1753, so each DateTime column needs a real value before the
    /// row can be inserted.
    /// </summary>
    public PaymentHistory()
    {
    }
    
    /// <summary>
    /// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the new identity back after
    /// insert and write it straight into _PaymentHistoryID through Storage, which bypasses this
    /// setter and its events.
    /// </summary>
    [Column(Storage="_PaymentHistoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
    public int PaymentHistoryID
    {
        get
        {
            return this._PaymentHistoryID;
        }
        set
        {
            // Assigning the value already held does nothing, so no event fires and a change
            // tracker sees no edit.
            if ((this._PaymentHistoryID != value))
            {
                // Raised before the field changes, so a listener can still read the old value.
                this.SendPropertyChanging();
                this._PaymentHistoryID = value;
                this.SendPropertyChanged("PaymentHistoryID");
            }
        }
    }
    
    /// <summary>
    /// A plain integer column, and nothing in this class checks that the number matches an existing
    /// bill header row.
    /// </summary>
    [Column(Storage="_BillHdrID", DbType="Int NOT NULL")]
    public int BillHdrID
    {
        get
        {
            return this._BillHdrID;
        }
        set
        {
            if ((this._BillHdrID != value))
            {
                this.SendPropertyChanging();
                this._BillHdrID = value;
                this.SendPropertyChanged("BillHdrID");
            }
        }
    }
    
    [Column(Storage="_HistoryDate", DbType="DateTime NOT NULL")]
    public System.DateTime HistoryDate
    {
        get
        {
            return this._HistoryDate;
        }
        set
        {
            if ((this._HistoryDate != value))
            {
                this.SendPropertyChanging();
                this._HistoryDate = value;
                this.SendPropertyChanged("HistoryDate");
            }
        }
    }
    
    /// <summary>
    /// The column is NOT NULL and holds at most 10 characters, so null or a longer string can't be
    /// stored in it.
    /// </summary>
    [Column(Storage="_HistoryType", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
    public string HistoryType
    {
        get
        {
            return this._HistoryType;
        }
        set
        {
            if ((this._HistoryType != value))
            {
                this.SendPropertyChanging();
                this._HistoryType = value;
                this.SendPropertyChanged("HistoryType");
            }
        }
    }
    
    /// <summary>
    /// Decimal(24,2) allows up to 22 digits before the decimal point and 2 after it; the same
    /// limits apply to every money column below.
    /// </summary>
    [Column(Storage="_PaymentAmount", DbType="Decimal(24,2) NOT NULL")]
    public decimal PaymentAmount
    {
        get
        {
            return this._PaymentAmount;
        }
        set
        {
            // Decimal comparison ignores trailing zeros: with 5.0m stored, assigning 5.00m
            // compares equal and raises no events.
            if ((this._PaymentAmount != value))
            {
                this.SendPropertyChanging();
                this._PaymentAmount = value;
                this.SendPropertyChanged("PaymentAmount");
            }
        }
    }
    
    [Column(Storage="_PaymentInterestAmount", DbType="Decimal(24,2) NOT NULL")]
    public decimal PaymentInterestAmount
    {
        get
        {
            return this._PaymentInterestAmount;
        }
        set
        {
            if ((this._PaymentInterestAmount != value))
            {
                this.SendPropertyChanging();
                this._PaymentInterestAmount = value;
                this.SendPropertyChanged("PaymentInterestAmount");
            }
        }
    }
    
    [Column(Storage="_PaymentLossAmount", DbType="Decimal(24,2) NOT NULL")]
    public decimal PaymentLossAmount
    {
        get
        {
            return this._PaymentLossAmount;
        }
        set
        {
            if ((this._PaymentLossAmount != value))
            {
                this.SendPropertyChanging();
                this._PaymentLossAmount = value;
                this.SendPropertyChanged("PaymentLossAmount");
            }
        }
    }
    
    [Column(Storage="_BillMoney", DbType="Decimal(24,2) NOT NULL")]
    public decimal BillMoney
    {
        get
        {
            return this._BillMoney;
        }
        set
        {
            if ((this._BillMoney != value))
            {
                this.SendPropertyChanging();
                this._BillMoney = value;
                this.SendPropertyChanged("BillMoney");
            }
        }
    }
    
    [Column(Storage="_BillMoneyLoss", DbType="Decimal(24,2) NOT NULL")]
    public decimal BillMoneyLoss
    {
        get
        {
            return this._BillMoneyLoss;
        }
        set
        {
            if ((this._BillMoneyLoss != value))
            {
                this.SendPropertyChanging();
                this._BillMoneyLoss = value;
                this.SendPropertyChanged("BillMoneyLoss");
            }
        }
    }
    
    [Column(Storage="_BeginDate", DbType="DateTime NOT NULL")]
    public System.DateTime BeginDate
    {
        get
        {
            return this._BeginDate;
        }
        set
        {
            if ((this._BeginDate != value))
            {
                this.SendPropertyChanging();
                this._BeginDate = value;
                this.SendPropertyChanged("BeginDate");
            }
        }
    }
    
    [Column(Storage="_EndDate", DbType="DateTime NOT NULL")]
    public System.DateTime EndDate
    {
        get
        {
            return this._EndDate;
        }
        set
        {
            if ((this._EndDate != value))
            {
                this.SendPropertyChanging();
                this._EndDate = value;
                this.SendPropertyChanged("EndDate");
            }
        }
    }
    
    [Column(Storage="_MustInterestAmount", DbType="Decimal(24,2) NOT NULL")]
    public decimal MustInterestAmount
    {
        get
        {
            return this._MustInterestAmount;
        }
        set
        {
            if ((this._MustInterestAmount != value))
            {
                this.SendPropertyChanging();
                this._MustInterestAmount = value;
                this.SendPropertyChanged("MustInterestAmount");
            }
        }
    }
    
    [Column(Storage="_RePaymentAmount", DbType="Decimal(24,2) NOT NULL")]
    public decimal RePaymentAmount
    {
        get
        {
            return this._RePaymentAmount;
        }
        set
        {
            if ((this._RePaymentAmount != value))
            {
                this.SendPropertyChanging();
                this._RePaymentAmount = value;
                this.SendPropertyChanged("RePaymentAmount");
            }
        }
    }
    
    [Column(Storage="_TranID", DbType="Int NOT NULL")]
    public int TranID
    {
        get
        {
            return this._TranID;
        }
        set
        {
            if ((this._TranID != value))
            {
                this.SendPropertyChanging();
                this._TranID = value;
                this.SendPropertyChanged("TranID");
            }
        }
    }
    
    [Column(Storage="_CreatedBy", DbType="Int NOT NULL")]
    public int CreatedBy
    {
        get
        {
            return this._CreatedBy;
        }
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
    
    [Column(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
    public System.DateTime CreatedDate
    {
        get
        {
            return this._CreatedDate;
        }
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

    /// <summary>
    /// Not mapped to a column, and its setter assigns directly without raising PropertyChanging or
    /// PropertyChanged, so bound listeners aren't told of changes.
    /// </summary>
    public string Status
    {
        get
        {
            return this._Status;
        }
        set
        {
            _Status = value;
        }
    }

    /// <summary>
    /// Also unmapped and silent on change; no code here computes it from the other amounts, so it
    /// holds whatever a caller assigns.
    /// </summary>
    public decimal TotalAmount
    {
        get
        {
            return this._TotalAmount;
        }
        set
        {
            _TotalAmount = value;
        }
    }
    
    /// <summary>
    /// Raised through SendPropertyChanging before each mapped value changes.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    /// Raised through SendPropertyChanged after each mapped value changes, carrying that property's
    /// name.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanging()
    {
        // With no handler attached, as for an object built outside a DataContext, the call does
        // nothing.
        if ((this.PropertyChanging != null))
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }
    
    /// <summary>
    /// Unlike the changing event, this builds new arguments on each call, because every call names
    /// a different property.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
}
