using Super.Account.Manager.Entity.Loan.Auto;

namespace Super.Account.Manager.Data.Loan.Auto
{
	/// <summary>
	/// A goods group with its bill-number format (GoodsGroupDetail; DetailId 0 when it has none yet).
	/// </summary>
	public class GoodsGroupDetailData
	{
		/// <summary>
		/// goodsGroup is read without a check, so it must not be null. A null detail leaves
		/// DetailId at 0 and the format fields null.
		/// </summary>
		public GoodsGroupDetailData(GoodsGroup goodsGroup, GoodsGroupDetail detail)
		{
			GoodsGroupId = goodsGroup.GoodsGroupID;
			if (detail != null)
			{
				DetailId = detail.Id;
				PrefixBillNo = detail.PrefixBillNo;
				FormatBillNo = detail.FormatBillNo;
				IsAuto = detail.IsAuto;
				LoanType = detail.LoanType;
			}
		}

		public int GoodsGroupId { get; set; }
		public int DetailId { get; set; }
		public string PrefixBillNo { get; set; }
		public string FormatBillNo { get; set; }
		public string IsAuto { get; set; }
		public string LoanType { get; set; }
	}
}
