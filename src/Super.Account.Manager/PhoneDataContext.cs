/*
 * LINQ to SQL context for the phone entities: it exposes ten tables, from Brands to Suppliers,
 * each through GetTable, and maps them by their attributes. The parameterless constructor builds
 * its own connection, while the other two take a connection string or an open IDbConnection
 * together with a mapping source supplied by the caller.
 */
#pragma warning disable 1591

namespace Super.Account.Manager
{
	using System.Data.Linq;

	public class PhoneDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Shared by every instance made with the parameterless constructor; the other constructors
		/// use the mapping source they are given instead.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();

		/// <summary>
		/// Calls AxiomDataContext.CreateConnection with no argument, unlike BaseDataContext, which
		/// passes CONNECTION_URL_BASE.
		/// </summary>
		public PhoneDataContext() :
				base(AxiomDataContext.CreateConnection(), mappingSource)
		{
		}

		public PhoneDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public PhoneDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.Brand> Brands
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.Brand>();
			}
		}

		/// <summary>
		/// Cargo.Status is not filled when rows come through this table, because it has no mapped
		/// column.
		/// </summary>
		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.Cargo> Cargos
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.Cargo>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.Currency> Currencies
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.Currency>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.Mark> Marks
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.Mark>();
			}
		}

		/// <summary>
		/// Each table property calls GetTable on every access, so queries built from it run against
		/// this context's connection and change tracking.
		/// </summary>
		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.PhoneOrder> PhoneOrders
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.PhoneOrder>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.PhoneOrderCostInfo> PhoneOrderCostInfos
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.PhoneOrderCostInfo>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.PhoneOrderFile> PhoneOrderFiles
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.PhoneOrderFile>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.PhoneOrderItem> PhoneOrderItems
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.PhoneOrderItem>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.PhoneOrderList> PhoneOrderLists
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.PhoneOrderList>();
			}
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Phone.Supplier> Suppliers
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Phone.Supplier>();
			}
		}
	}

}
#pragma warning restore 1591
