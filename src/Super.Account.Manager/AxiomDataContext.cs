/*
 * Gives the rest of the program access to the Axiom database through LINQ to SQL. Each property
 * returns a queryable, change-tracked Table<T> for one mapped entity class, and three methods run
 * dashboard and report stored procedures. The parameterless constructor builds a SQL Server
 * connection from the configured connection string, while the other two take a connection or
 * connection string from the caller. All three constructors share one static attribute-based
 * mapping source and end by calling the OnCreated hook. Callers query or change entities through
 * the table properties, then save every pending change at once through SubmitChanges or
 * SafeSubmitChanges, which turns a failure into an OperationResult.
 */
namespace Super.Account.Manager
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;
	using Super.Account.Manager.Entity.Loan.Auto;
	using Super.Account.Manager.Data.Loan.Auto.Dashboard;
	using Super.Account.Manager.Entity.Loan;
	using Super.Account.Manager;
	using Super.Account.Manager.Data.Loan.Auto.Report;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Axiom")]
	public partial class AxiomDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static so every context instance shares one AttributeMappingSource. It reads the Table,
		/// Column and Function attributes on the entity classes and on this class, and caches the
		/// resulting model, so the mapping is built once per process rather than once per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hook that runs at the end of every constructor. Under C# partial-method rules,
		/// if no other part of this partial class implements it, these calls do nothing.
		/// Per-instance setup placed in an implementation here is picked up by all three
		/// constructors.
		/// </summary>
		partial void OnCreated();
		#endregion

		/// <summary>
		/// Default constructor used when no connection is supplied. CreateConnection builds a
		/// closed SQL Server connection from the configured connection string, and the DataContext
		/// opens and closes it around each query or submit.
		/// </summary>
		public AxiomDataContext() : 
				base(CreateConnection(), mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Builds a provider-neutral connection but does not open it. For example,
		/// CreateConnection() uses Configuration.CONNECTION_URL and CreateConnection(s) uses s.
		/// Only a null argument falls back to the configured value, so a string passed in is always
		/// kept as given.
		/// </summary>
		internal static System.Data.IDbConnection CreateConnection(string connectionString = null)
		{
			// The factory is looked up by the SqlClient invariant name, so the object returned is
			// a SqlConnection typed as DbConnection. GetFactory throws if that provider is not
			// registered for the application.
			var connection = System.Data.Common.DbProviderFactories.GetFactory("System.Data.SqlClient").CreateConnection();
			connection.ConnectionString = connectionString ?? Super.Account.Manager.Common.Configuration.CONNECTION_URL;
			return connection;
		}

		/// <summary>
		/// Passes the string straight to DataContext, which accepts a connection string, a server
		/// name or a database file path. The caller also chooses the mapping source, so a different
		/// MappingSource can replace the shared attribute one.
		/// </summary>
		public AxiomDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}


		/// <summary>
		/// Takes a connection object that is already built, such as one from CreateConnection with
		/// a different connection string, together with a caller-chosen mapping source.
		/// </summary>
		public AxiomDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public void UpdateBillGoodsInfo(Super.Account.Manager.Entity.Loan.BillGoods billGoods)
		{
        }

		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.GoodsGroupDetailValue> GoodsGroupDetailValues
		{
			get
			{
				// GetTable returns this context's Table<T> for the mapped entity. Queries on it
				// are deferred until enumerated. Entities it returns are tracked by this context,
				// so edits, InsertOnSubmit and DeleteOnSubmit take effect only at SubmitChanges.
				// Every table property in this class follows the same pattern.
				return this.GetTable<Super.Account.Manager.Entity.Loan.GoodsGroupDetailValue>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.GoodsGroupDetailInfo> GoodsGroupDetailInfos
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.GoodsGroupDetailInfo>();
			}
		}
		
		public System.Data.Linq.Table<Customer> Customers
		{
			get
			{
				return this.GetTable<Customer>();
			}
		}
		
		public System.Data.Linq.Table<SmsMessage> SmsMessages
		{
			get
			{
				return this.GetTable<SmsMessage>();
			}
		}
		
		public System.Data.Linq.Table<CustomerGroup> CustomerGroups
		{
			get
			{
				return this.GetTable<CustomerGroup>();
			}
		}
		
		public System.Data.Linq.Table<InvoiceNumber> InvoiceNumbers
		{
			get
			{
				return this.GetTable<InvoiceNumber>();
			}
		}
		
		public System.Data.Linq.Table<AccountGroup> AccountGroups
		{
			get
			{
				return this.GetTable<AccountGroup>();
			}
		}
		
		public System.Data.Linq.Table<Currency> Currencies
		{
			get
			{
				return this.GetTable<Currency>();
			}
		}
		
		public System.Data.Linq.Table<CurrencyRate> CurrencyRates
		{
			get
			{
				return this.GetTable<CurrencyRate>();
			}
		}
		
		public System.Data.Linq.Table<NoatIndicator> NoatIndicators
		{
			get
			{
				return this.GetTable<NoatIndicator>();
			}
		}
		
		public System.Data.Linq.Table<Account> Accounts
		{
			get
			{
				return this.GetTable<Account>();
			}
		}
		
		public System.Data.Linq.Table<Item> Items
		{
			get
			{
				return this.GetTable<Item>();
			}
		}
		
		public System.Data.Linq.Table<Keeper> Keepers
		{
			get
			{
				return this.GetTable<Keeper>();
			}
		}
		
		public System.Data.Linq.Table<Measure> Measures
		{
			get
			{
				return this.GetTable<Measure>();
			}
		}
		
		public System.Data.Linq.Table<InventoryDtl> InventoryDtls
		{
			get
			{
				return this.GetTable<InventoryDtl>();
			}
		}
		
		public System.Data.Linq.Table<InvoiceMap> InvoiceMaps
		{
			get
			{
				return this.GetTable<InvoiceMap>();
			}
		}
		
		public System.Data.Linq.Table<ItemGroup> ItemGroups
		{
			get
			{
				return this.GetTable<ItemGroup>();
			}
		}
		
		public System.Data.Linq.Table<CashInvoiceDetail> CashInvoiceDetails
		{
			get
			{
				return this.GetTable<CashInvoiceDetail>();
			}
		}
		
		public System.Data.Linq.Table<CashInvoiceHeader> CashInvoiceHeaders
		{
			get
			{
				return this.GetTable<CashInvoiceHeader>();
			}
		}
		
		public System.Data.Linq.Table<InventoryHdr> InventoryHdrs
		{
			get
			{
				return this.GetTable<InventoryHdr>();
			}
		}
		
		public System.Data.Linq.Table<InventoryBalance> InventoryBalances
		{
			get
			{
				return this.GetTable<InventoryBalance>();
			}
		}
		
		public System.Data.Linq.Table<Menu> Menus
		{
			get
			{
				return this.GetTable<Menu>();
			}
		}
		
		public System.Data.Linq.Table<Borrower> Borrowers
		{
			get
			{
				return this.GetTable<Borrower>();
			}
		}
		
		public System.Data.Linq.Table<GoodsGroup> GoodsGroups
		{
			get
			{
				return this.GetTable<GoodsGroup>();
			}
		}
		
		public System.Data.Linq.Table<InterestConfig> InterestConfigs
		{
			get
			{
				return this.GetTable<InterestConfig>();
			}
		}
		
		public System.Data.Linq.Table<InterestConfigHistory> InterestConfigHistories
		{
			get
			{
				return this.GetTable<InterestConfigHistory>();
			}
		}
		
		public System.Data.Linq.Table<LoanConfiguration> LoanConfigurations
		{
			get
			{
				return this.GetTable<LoanConfiguration>();
			}
		}
		
		public System.Data.Linq.Table<BillHdr> BillHdrs
		{
			get
			{
				return this.GetTable<BillHdr>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.BillGoods> BillGoods
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.BillGoods>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.BillGoodsDetailValue> BillGoodsDetailValues
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.BillGoodsDetailValue>();
			}
		}
		
		public System.Data.Linq.Table<BillHdrHistories> BillHdrHistories
		{
			get
			{
				return this.GetTable<BillHdrHistories>();
			}
		}
		
		public System.Data.Linq.Table<DailyInfo> DailyInfos
		{
			get
			{
				return this.GetTable<DailyInfo>();
			}
		}
		
		public System.Data.Linq.Table<DailyInfoCoin> DailyInfoCoins
		{
			get
			{
				return this.GetTable<DailyInfoCoin>();
			}
		}
		
		public System.Data.Linq.Table<LoanTime> LoanTimes
		{
			get
			{
				return this.GetTable<LoanTime>();
			}
		}
		
		public System.Data.Linq.Table<OtherTransaction> OtherTransactions
		{
			get
			{
				return this.GetTable<OtherTransaction>();
			}
		}
		
		public System.Data.Linq.Table<OtherTransactionHistory> OtherTransactionHistories
		{
			get
			{
				return this.GetTable<OtherTransactionHistory>();
			}
		}
		
		public System.Data.Linq.Table<BillDtl> BillDtls
		{
			get
			{
				return this.GetTable<BillDtl>();
			}
		}
		
		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public System.Data.Linq.Table<PaymentHistory> PaymentHistories
		{
			get
			{
				return this.GetTable<PaymentHistory>();
			}
		}
		
		public System.Data.Linq.Table<PaymentSchedule> PaymentSchedules
		{
			get
			{
				return this.GetTable<PaymentSchedule>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BillContract> BillContracts
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BillContract>();
			}
		}
		
		public System.Data.Linq.Table<GraphicPayment> GraphicPayments
		{
			get
			{
				return this.GetTable<GraphicPayment>();
			}
		}
		
		public System.Data.Linq.Table<Template> Templates
		{
			get
			{
				return this.GetTable<Template>();
			}
		}
		
		public System.Data.Linq.Table<BillPicture> BillPictures
		{
			get
			{
				return this.GetTable<BillPicture>();
			}
		}
		
		public System.Data.Linq.Table<BillContactHistory> BillContactHistorys
		{
			get
			{
				return this.GetTable<BillContactHistory>();
			}
		}
		
		public System.Data.Linq.Table<Invoice> Invoices
		{
			get
			{
				return this.GetTable<Invoice>();
			}
		}
		
		public System.Data.Linq.Table<InvoiceDtl> InvoiceDtls
		{
			get
			{
				return this.GetTable<InvoiceDtl>();
			}
		}
		
		public System.Data.Linq.Table<InvoicePosApi> InvoicePosApis
		{
			get
			{
				return this.GetTable<InvoicePosApi>();
			}
		}
		
		public System.Data.Linq.Table<PosApiLog> PosApiLogs
		{
			get
			{
				return this.GetTable<PosApiLog>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.AutoType> AutoType
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.AutoType>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.VehicleType> VehicleType
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.VehicleType>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Manufacturer> Manufacturer
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Manufacturer>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.AutoMark> AutoMark
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.AutoMark>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Lookup> Lookup
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Lookup>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BillHdrRequest> BillHdrRequest
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BillHdrRequest>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.ContactType> ContactTypes
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.ContactType>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BillHdrContact> BillHdrContacts
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BillHdrContact>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BorrowerPicture> BorrowerPicture
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BorrowerPicture>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.AutoColor> AutoColors
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.AutoColor>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup> TemplateByGroups
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BillCar> BillCars
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BillCar>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.BillAsset> BillAssets
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.BillAsset>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.MailInfo> MailInfos
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.MailInfo>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.BillPrint> BillPrints
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.BillPrint>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.GoodsGroupDetail> GoodsGroupDetails
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.GoodsGroupDetail>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.Auto.ContactInfo> ContactInfos
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.Auto.ContactInfo>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.UserLog> UserLogs
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.UserLog>();
			}
		}
		
		public System.Data.Linq.Table<Super.Account.Manager.Entity.Loan.ArchiveUserLog> ArchiveUserLogs
		{
			get
			{
				return this.GetTable<Super.Account.Manager.Entity.Loan.ArchiveUserLog>();
			}
		}
		
		/// <summary>
		/// Maps the method to the dbo.DashboardPaymentByDate stored procedure. LINQ to SQL reads
		/// this attribute to decide which procedure to run, and shapes each result row into an
		/// AutoDashboardByDate by matching column names to its mapped members.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DashboardPaymentByDate")]
		public ISingleResult<AutoDashboardByDate> GetAutoDashboardByDate()
		{
			// GetCurrentMethod hands ExecuteMethodCall this method's metadata, from which it reads
			// the Function attribute and the parameter list. With no arguments the procedure is
			// called without parameters. The ISingleResult can be enumerated only once, so copy it
			// with ToList before iterating it twice.
			return ((ISingleResult<AutoDashboardByDate>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DashboardLoanListByDate")]
		public ISingleResult<AutoDashboardLoanList> GetDashboardLoanListByDate()
		{
			// Same call pattern as GetAutoDashboardByDate, run against dbo.DashboardLoanListByDate
			// and yielding AutoDashboardLoanList rows.
			return ((ISingleResult<AutoDashboardLoanList>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}
		
		/// <summary>
		/// The Parameter attribute binds reportDate to the procedure's ReportDate parameter as SQL
		/// Date, so any time of day is dropped. For example, a value of 15:30 on a given day
		/// reaches the procedure as that day only. A null reportDate is sent as a database NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ReportSeasonLoanInfo")]
		public ISingleResult<ReportSeasonLoanData> GetReportSeasonLoanInfo([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ReportDate", DbType="Date")] System.Nullable<System.DateTime> reportDate)
		{
			// Arguments after the MethodInfo must follow the method's parameter order. A parameter
			// added to the signature must also be passed here in the same position, or the call no
			// longer matches the mapped procedure parameters.
			return ((ISingleResult<ReportSeasonLoanData>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), reportDate).ReturnValue));
		}
		
		public System.Data.Linq.Table<LateChargeConfig> LateChargeConfigs
		{
			get
			{
				return this.GetTable<LateChargeConfig>();
			}
		}
		
		public System.Data.Linq.Table<AgreementMap> AgreementMaps
		{
			get
			{
				return this.GetTable<AgreementMap>();
			}
		}
		
		public System.Data.Linq.Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		public System.Data.Linq.Table<ReportContractPayment> ReportContractPayments
		{
			get
			{
				return this.GetTable<ReportContractPayment>();
			}
		}
		
		public System.Data.Linq.Table<GracePeriod> GracePeriods
		{
			get
			{
				return this.GetTable<GracePeriod>();
			}
		}
		
		/// <summary>
		/// SubmitChanges that reports a failed save in its result instead of throwing.
		/// </summary>
		public Super.Base.Util.OperationResult SafeSubmitChanges()
		{
			// The whole save goes through this try, so neither a database error nor a mapping
			// error escapes to the caller.
			try
			{
				// Sends every pending insert, update and delete tracked by this context. LINQ to
				// SQL wraps them in one transaction when none is active, so a failure partway
				// through rolls back the whole batch rather than leaving it half saved.
				this.SubmitChanges();
				// Message is left unset on success; callers should check IsSuccess and not the
				// Message.
				return new Super.Base.Util.OperationResult { IsSuccess = true };
			}
			catch (Exception ex)
			{
				// Any exception, including a concurrency conflict, is reduced to its Message, and
				// the stack trace and inner exceptions are dropped. The failed changes stay
				// pending in the context, so calling SafeSubmitChanges again retries the same
				// batch unless those entities are corrected or the context is discarded.
				return new Super.Base.Util.OperationResult { IsSuccess = false, Message = ex.Message };
			}
		}
    }
}
#pragma warning restore 1591
