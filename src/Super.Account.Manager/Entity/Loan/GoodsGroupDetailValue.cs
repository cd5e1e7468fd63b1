/*
 * Maps rows of the Loan.GoodsGroupDetailValue table for LINQ to SQL, each holding a name and an
 * integer order.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan
{
	[Table(Name="Loan.GoodsGroupDetailValue")]
	public class GoodsGroupDetailValue
	{
		/// <summary>
		/// DetailInfoID, DetailID and ParentDetailID together form a composite primary key, so LINQ
		/// to SQL identifies a row only by all three values.
		/// </summary>
		[Column(Name="DetailInfoID", DbType="NVarChar(150) NOT NULL ", IsPrimaryKey=true)]
		public string DetailInfoID { get; set; }

		[Column(Name="DetailID", DbType="NVarChar(150) NOT NULL ", IsPrimaryKey=true)]
		public string DetailID { get; set; }

		[Column(Name="ParentDetailID", DbType="NVarChar(150) NOT NULL ", IsPrimaryKey=true)]
		public string ParentDetailID { get; set; }

		[Column(Name="Name", DbType="NVarChar(75) NOT NULL", CanBeNull=false)]
		public string Name { get; set; }

		[Column(Name="Order", DbType="Int NOT NULL", CanBeNull=false)]
		public int Order { get; set; }
	}
}
