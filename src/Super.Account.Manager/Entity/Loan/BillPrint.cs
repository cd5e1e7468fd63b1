/*
 * Maps the Loan.BillPrint table for LINQ to SQL. A row holds a report type name and two pairs of
 * top and left margins for a bill header. Rows are keyed by BillHdrID alone, so each bill header
 * has at most one print-setting row. The class only stores values that the DataContext moves
 * through the Column attributes.
 */
namespace Super.Account.Manager.Entity.Loan
{
    [global::System.Data.Linq.Mapping.Table(Name="Loan.BillPrint")]
    public class BillPrint
    {
        private int _billHdrID;
        private string _reportBillType;
        private int _billMarginTop;
        private int _billMarginLeft;
        private int _billExtendMarginTop;
        private int _billExtendMarginLeft;
        /// <summary>
        /// This key is not generated by the database, unlike the identity keys of the other two
        /// entities. The caller must set it to the bill header's ID before inserting, and inserting
        /// a second row with the same ID fails on the primary key.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="BillHdrID",DbType="Int NOT NULL ",IsPrimaryKey=true)]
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
        
        /// <summary>
        /// The value starts as null, but the column is NOT NULL and limited to 100 characters, so
        /// it must be assigned a string within that length before the row is inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Name="ReportBillType",DbType="Nvarchar(100) NOT NULL ",CanBeNull=false)]
        public string ReportBillType
        {
            get
            {
                return this._reportBillType;
            }
            set
            {
                this._reportBillType = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillMarginTop",DbType="Int NOT NULL ",CanBeNull=false)]
        public int BillMarginTop
        {
            get
            {
                return this._billMarginTop;
            }
            set
            {
                this._billMarginTop = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillMarginLeft",DbType="Int NOT NULL",CanBeNull=false)]
        public int BillMarginLeft
        {
            get
            {
                return this._billMarginLeft;
            }
            set
            {
                this._billMarginLeft = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillExtendMarginTop",DbType="Int NOT NULL ",CanBeNull=false)]
        public int BillExtendMarginTop
        {
            get
            {
                return this._billExtendMarginTop;
            }
            set
            {
                this._billExtendMarginTop = value;
            }
        }
        
        [global::System.Data.Linq.Mapping.Column(Name="BillExtendMarginLeft",DbType="Int NOT NULL",CanBeNull=false)]
        public int BillExtendMarginLeft
        {
            get
            {
                return this._billExtendMarginLeft;
            }
            set
            {
                this._billExtendMarginLeft = value;
            }
        }
    }
}
