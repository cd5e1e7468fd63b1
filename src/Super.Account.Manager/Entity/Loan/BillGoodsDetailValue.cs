/*
 * Maps one row of the Loan.BillGoodsDetailValue table for LINQ to SQL. Each row links a bill
 * header and a bill goods line to a pair of string detail identifiers. The DataContext reads and
 * fills the properties through their Column attributes, and the class does nothing beyond storing
 * the field values.
 */
namespace Super.Account.Manager.Entity.Loan
{
    [global::System.Data.Linq.Mapping.Table(Name="Loan.BillGoodsDetailValue")]
    public class BillGoodsDetailValue
    {
        private int _billGoodsDetailValueID;
        private int _billHdrID;
        private int _billGoodsID;
        private string _detailInfoID;
        private string _detailID;
        /// <summary>
        /// The database assigns this identity value on insert. AutoSync.OnInsert then makes the
        /// DataContext copy it back here after SubmitChanges. Until that happens a new object reads
        /// 0, and any value set before the insert is not used as the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="BillGoodsDetailValueID",AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert,DbType="Int NOT NULL IDENTITY",IsPrimaryKey=true,IsDbGenerated=true)]
        public int BillGoodsDetailValueID
        {
            get
            {
                return this._billGoodsDetailValueID;
            }
            set
            {
                this._billGoodsDetailValueID = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillHdrID",DbType="Int NOT NULL",CanBeNull=false)]
        public int BillHdrID
        {
            get
            {
                return this._billHdrID;
            }
            set
            {
                this._billHdrID = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillGoodsID",DbType="Int NOT NULL",CanBeNull=false)]
        public int BillGoodsID
        {
            get
            {
                return this._billGoodsID;
            }
            set
            {
                this._billGoodsID = value;
            }
        }
        
        /// <summary>
        /// Both string fields start as null while their columns are NOT NULL, so each must be
        /// assigned before an insert. The server rejects values longer than 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="DetailInfoID",DbType="NVarChar(50)  NOT NULL",CanBeNull=false)]
        public string DetailInfoID
        {
            get
            {
                return this._detailInfoID;
            }
            set
            {
                this._detailInfoID = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="DetailID",DbType="NVarChar(50)  NOT NULL",CanBeNull=false)]
        public string DetailID
        {
            get
            {
                return this._detailID;
            }
            set
            {
                this._detailID = value;
            }
        }
    }
}
