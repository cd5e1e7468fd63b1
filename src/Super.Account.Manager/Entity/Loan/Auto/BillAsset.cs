/*
 * Maps one row of the Loan.BillAsset table to an object for LINQ to SQL. The row is linked to a
 * bill header through BillHdrId and carries audit and soft-delete columns alongside the asset
 * details.
 */
using System;

namespace Super.Account.Manager.Entity.Loan.Auto
{
    using System.Data.Linq.Mapping;

    [Table(Name = "Loan.BillAsset")]
    public class BillAsset
    {
        /// <summary>
        /// The database assigns this identity value. With AutoSync on insert, LINQ to SQL reads it
        /// back into the property after SubmitChanges inserts the row, so a new object holds zero
        /// until then.
        /// </summary>
        [Column(AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", Name = "BillAssetId",
            IsPrimaryKey = true, IsDbGenerated = true)]
        public int BillAssetId { get; set; }

        [Column(DbType = "Int NOT NULL", Name = "BillHdrId", CanBeNull = false)]
        public int BillHdrId { get; set; }

        [Column(Name = "AssetTypeName", DbType = "NVarChar(60) NOT NULL", CanBeNull = false)]
        public string AssetTypeName { get; set; }

        [Column(DbType = "Int NOT NULL", Name = "AssetAmount", CanBeNull = false)]
        public int AssetAmount { get; set; }

        [Column(DbType = "NVarChar(128) NOT NULL", Name = "AssetOrg", CanBeNull = false)]
        public string AssetOrg { get; set; }

        [Column(DbType = "NVarChar(20) NOT NULL", Name = "AssetGerchilgeeNo", CanBeNull = false)]
        public string AssetGerchilgeeNo { get; set; }

        [Column(DbType = "NVarChar(20) NOT NULL", Name = "AssetRealGerchilgeeNo", CanBeNull = false)]
        public string AssetRealGerchilgeeNo { get; set; }

        [Column(DbType = "NVarChar(1024) NOT NULL", Name = "AssetName", CanBeNull = false)]
        public string AssetName { get; set; }

        [Column(DbType = "Int NOT NULL", Name = "CreatedBy", CanBeNull = false)]
        public int CreatedBy { get; set; }

        [Column(DbType = "Datetime NOT NULL", Name = "CreatedDate", CanBeNull = false)]
        public DateTime CreatedDate { get; set; }

        [Column(DbType = "Int NOT NULL", Name = "ModifiedBy", CanBeNull = false)]
        public int ModifiedBy { get; set; }

        [Column(DbType = "DateTime NOT NULL", Name = "ModifiedDate", CanBeNull = false)]
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Stored as an int flag rather than a bit; DeletedBy and DeletedDate are the only nullable
        /// columns in this class.
        /// </summary>
        [Column(DbType = "Int NOT NULL", Name = "IsDeleted", CanBeNull = false)]
        public int IsDeleted { get; set; }

        [Column(DbType = "Int NULL", Name = "DeletedBy", CanBeNull = true)]
        public int? DeletedBy { get; set; }

        [Column(DbType = "DateTime NULL", Name = "DeletedDate", CanBeNull = true)]
        public DateTime? DeletedDate { get; set; }

        /// <summary>
        /// Carries no Column attribute, so LINQ to SQL neither loads nor saves it and it exists
        /// only on the object in memory.
        /// </summary>
        public string EntityStatus { get; set; }
    }
}
