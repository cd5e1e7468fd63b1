/*
 * LINQ to SQL mapping for the Loan.AutoType table, storing an id, a name, a view order and
 * created/modified user and date through private backing fields. It declares
 * INotifyPropertyChanging and INotifyPropertyChanged events, with protected helpers that raise
 * them for subclasses or callers.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan;

[Table(Name = "Loan.AutoType")]
public class AutoType : INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// One shared instance with an empty property name, reused for every changing notification so
	/// none allocates new event args; an empty name signals no specific property.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

	private int _ID;

	private string _NAME;

	private int _VIEW_ORDER;

	private int _CREATED_BY;

	private DateTime _CREATED_DATE;

	private int _MODIFIED_BY;

	private DateTime _MODIFIED_DATE;

	/// <summary>
	/// No Storage is named, so LINQ to SQL reads and writes this column through the property
	/// accessors.
	/// </summary>
	[Column(Name = "ID")]
	public int Id
	{
		get
		{
			return _ID;
		}
		set
		{
			_ID = value;
		}
	}

	[Column(Name = "Name", CanBeNull = true)]
	public string Name
	{
		get
		{
			return _NAME;
		}
		set
		{
			_NAME = value;
		}
	}

	[Column(Name = "ViewOrder", CanBeNull = true)]
	public int ViewOrder
	{
		get
		{
			return _VIEW_ORDER;
		}
		set
		{
			_VIEW_ORDER = value;
		}
	}

	[Column(Name = "CreatedBy", CanBeNull = true)]
	public int CreatedBy
	{
		get
		{
			return _CREATED_BY;
		}
		set
		{
			_CREATED_BY = value;
		}
	}

	[Column(Name = "CreatedDate", CanBeNull = true)]
	public DateTime CreatedDate
	{
		get
		{
			return _CREATED_DATE;
		}
		set
		{
			_CREATED_DATE = value;
		}
	}

	[Column(Name = "ModifiedBy", CanBeNull = true)]
	public int ModifiedBy
	{
		get
		{
			return _MODIFIED_BY;
		}
		set
		{
			_MODIFIED_BY = value;
		}
	}

	[Column(Name = "ModifiedDate", CanBeNull = true)]
	public DateTime ModifiedDate
	{
		get
		{
			return _MODIFIED_DATE;
		}
		set
		{
			_MODIFIED_DATE = value;
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Raises PropertyChanging only when at least one handler is attached, passing the shared
	/// empty-name args.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if (this.PropertyChanging != null)
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}

	/// <summary>
	/// Unlike the changing event, this builds new args on each call so the changed property's name
	/// reaches handlers.
	/// </summary>
	protected virtual void SendPropertyChanged(string propertyName)
	{
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
