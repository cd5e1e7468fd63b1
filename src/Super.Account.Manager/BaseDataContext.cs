/*
 * LINQ to SQL context that reaches the Persons table through GetTable, mapping entities from their
 * attributes.
 */
#pragma warning disable 1591

namespace Super.Account.Manager
{
	using System.Data.Linq;

	public class BaseDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// One attribute-based mapping source shared by all contexts built with the parameterless
		/// constructor.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();

		/// <summary>
		/// Opens its connection through AxiomDataContext.CreateConnection using the
		/// CONNECTION_URL_BASE setting.
		/// </summary>
		public BaseDataContext() :
				base(AxiomDataContext.CreateConnection(Super.Account.Manager.Common.Configuration.CONNECTION_URL_BASE), mappingSource)
		{
		}

		public BaseDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public BaseDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<global::Super.Account.Manager.Entity.Loan.Person> Persons
		{
			get
			{
				return this.GetTable<global::Super.Account.Manager.Entity.Loan.Person>();
			}
		}
	}

}
#pragma warning restore 1591
