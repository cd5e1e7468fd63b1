/*
 * Maps a Loan.GoodsGroupDetailInfo row for LINQ to SQL, describing one detail entry of a goods
 * group with its order, control type, value type, width and the text placed before and after it.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan
{
    [Table(Name = "Loan.GoodsGroupDetailInfo")]
    public class GoodsGroupDetailInfo
    {
        /// <summary>
        /// GoodsGroupID and DetailInfoID together form a composite primary key, so LINQ to SQL
        /// identifies a row by the pair and the same DetailInfoID may recur under different groups.
        /// </summary>
        [Column(Name = "GoodsGroupID", DbType = "Int NOT NULL ", IsPrimaryKey = true)]
        public int GoodsGroupID { get; set; }

        [Column(Name = "DetailInfoID", DbType = "NVarChar(150) NOT NULL ", IsPrimaryKey = true)]
        public string DetailInfoID { get; set; }

        [Column(Name = "DetailInfoName", DbType = "NVarChar(150)  NOT NULL", CanBeNull = false)]
        public string DetailInfoName { get; set; }

        [Column(Name = "Order", DbType = "Int NOT NULL", CanBeNull = false)]
        public int Order { get; set; }

        [Column(Name = "ControlType", DbType = "NVarChar(75)  NOT NULL", CanBeNull = false)]
        public string ControlType { get; set; }

        [Column(Name = "ValueType", DbType = "NVarChar(75)  NULL", CanBeNull = false)]
        public string ValueType { get; set; }

        [Column(Name = "Width", DbType = "Int NOT  NULL", CanBeNull = false)]
        public int Width { get; set; }

        [Column(Name = "PreText", DbType = "NVarChar(75)  NULL", CanBeNull = false)]
        public string PreText { get; set; }

        [Column(Name = "PostText", DbType = "NVarChar(75)  NULL", CanBeNull = false)]
        public string PostText { get; set; }
    }
}
