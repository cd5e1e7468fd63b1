using System.Collections.Generic;
using System.Linq;

namespace Super.Account.Manager.Data.Common
{
	/// <summary>
	/// The program's data holder: serves the rows the screens filter, read from the database.
	/// </summary>
	public class HoldingDataProvider
	{
		public static HoldingDataProvider Instance { get; } = new HoldingDataProvider();

		public List<OtherTransaction> OtherTransactions
		{
			get { return new AxiomDataContext().OtherTransactions.ToList(); }
		}
	}
}
