/*
 * Maps one row of the Loan.TemplateByGroup table for LINQ to SQL, linking a template name of up to
 * 150 characters to a goods group by GoodsGroupId.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
	[Table(Name = "Loan.TemplateByGroup")]
	public class TemplateByGroup 
	{
		private int _Id;
		private string _TemplateName;
		private int _GoodsGroupId;

		/// <summary>
		/// Because Id is marked database-generated, it is left out of inserts and refreshed after
		/// submit.
		/// </summary>
		[Column(Name = "Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id {get { return this._Id; } set { this._Id = value; } }

		[Column(Name = "TemplateName", DbType = "NVarChar(150)  NOT NULL" , CanBeNull = false)]
		public string TemplateName {get { return this._TemplateName; } set { this._TemplateName = value; } }

		[Column(Name = "GoodsGroupId", DbType = "Int NOT NULL" , CanBeNull = false)]
		public int GoodsGroupId {get { return this._GoodsGroupId; } set { this._GoodsGroupId = value; } }
	}
}
