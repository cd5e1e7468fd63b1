/*
 * LINQ to SQL mapping for rows of the Loan.AutoMark table, keyed by a text Id and carrying a
 * manufacturer id, a name, default Control, Fuel and Hrop values, an AutoType number and a
 * ViewOrder number.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan;

[Table(Name = "Loan.AutoMark")]
public class AutoMark
{
	/// <summary>
	/// The key is a caller-supplied string of up to 50 characters, not a database-generated value.
	/// </summary>
	[Column(Name = "Id", DbType = "NVarchar(50)", IsPrimaryKey = true)]
	public string Id { get; set; }

	[Column(Name = "ManufacturerId", DbType = "NVarchar(50)")]
	public string ManufacturerId { get; set; }

	[Column(Name = "Name", DbType = "NVarchar(50)")]
	public string Name { get; set; }

	[Column(Name = "DefaultControl", DbType = "NVarchar(50)")]
	public string DefaultControl { get; set; }

	[Column(Name = "DefaultFuel", DbType = "NVarchar(50)")]
	public string DefaultFuel { get; set; }

	[Column(Name = "DefaultHrop", DbType = "NVarchar(50)")]
	public string DefaultHrop { get; set; }

	/// <summary>
	/// Plain int, so a row with a NULL here cannot be read into this property.
	/// </summary>
	[Column(Name = "AutoType", DbType = "Int")]
	public int AutoType { get; set; }

	[Column(Name = "ViewOrder", DbType = "Int")]
	public int ViewOrder { get; set; }
}
