/*
 * Holds loan business logic built on one data context: tiered interest calculation, loading a
 * bill's payment information, list and report queries, and create, edit and status-toggle
 * operations for interest configs and grace periods. The report and list methods filter bill
 * headers by status, loan type and date, join them to borrowers and goods groups by register
 * number or group ID, and map each match into a flat row. LoanList then calls LoanBillGet and
 * PaymentCountAmountCalculate for every row, and the latter reads the instance fields LastDate,
 * PaymentDate, dayRate and penaltyRate, so those must hold their intended values first. Each
 * create and edit method opens its own context and submits once.
 */
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Super.Base.Util;
using System;
using System.Linq;
using Super.Account.Manager.Data.Loan.Report;

namespace Super.Account.Manager.BusinessLogic {
    public partial class LoanLogic {
        #region BurtgelDevter


        /// <summary>
        /// Returns the Config of the first entry whose Status is not Deleted, or null when there is
        /// none or the array is empty; loanAmount plays no part in the result.
        /// </summary>
        public static InterestConfig CalcInterestAmount(Data.Loan.InterestConfigData[] configData, decimal loanAmount) {
            return configData.Where(t => t.Status != Status.Deleted.ToInt())
                    .Select(t => t.Config).FirstOrDefault();
        }

        /// <summary>
        /// Walks the tiers in array order and charges each tier's Percent on the slice of the loan
        /// it covers, then sums the charges. Example with tiers (Parts 100, Percent 0.03) and
        /// (Parts 200, Percent 0.02) and loanAmount 250: the first slice is 100, giving 3, with 150
        /// left; the second slice is min(200, 150) = 150, giving 3; the total is 6. Percent is
        /// multiplied in directly, with no division by 100.
        /// </summary>
        public static decimal CalcInterestAmount(InterestConfig[] config, decimal loanAmount) {
            decimal interestAmount = decimal.Zero;
            decimal totalAmount = decimal.Zero;
            decimal preParts = decimal.Zero;
            decimal partAmount;
            foreach (InterestConfig conf in config) {
                // Stops once earlier tiers have used up the whole amount, so the remaining tiers
                // add nothing. An amount of zero or less returns 0 without reading any tier.
                if (loanAmount <= decimal.Zero) {
                    break;
                }
                // A tier whose Parts is zero has no ceiling, so its Percent applies to everything
                // still left and loanAmount is not reduced.
                if (LibUtility.IsZero(conf.Parts)) {
                    partAmount = loanAmount;
                    interestAmount = conf.Percent * partAmount;
                    totalAmount = totalAmount + interestAmount;
                }
                else {
                    // The slice is the smaller of the tier size and the amount left, so the last
                    // tier that is reached may be only partly used.
                    partAmount = conf.Parts < loanAmount ? conf.Parts : loanAmount;
                    interestAmount = conf.Percent * partAmount;
                    totalAmount += interestAmount;
                    preParts = partAmount;
                    // Reducing the remainder here is what makes the next tier start where this one
                    // ended.
                    loanAmount -= partAmount;
                }
            }
            return totalAmount;
        }

        #endregion

        #region Loan Bill

        /// <summary>
        /// Builds the full payment context for one bill: the late-charge day thresholds that are in
        /// Normal status, the bill header, its borrower, interest configs for the bill's goods
        /// group, agreement maps, and the interest rates. Each part is a separate query against dc.
        /// </summary>
        internal LoanPaymentInfoShape LoanBillGet(AxiomDataContext dc, int billHdrID) {
            LoanPaymentInfoShape paymentInfoShape = new LoanPaymentInfoShape() { LoanPaymentInfo = new LoanPaymentInfo(),
				LateDayOfMonths = dc.LateChargeConfigs.Where(t => t.Status == Status.Normal.ToInt()).Select(m => m.Days).ToArray() };

			// Single throws when no non-deleted header has this ID, or when more than one does.
			// BillHdr.Status is compared as a string value, while the other tables compare
			// integers.
			paymentInfoShape.LoanPaymentInfo.BillHdr = dc.BillHdrs.Single(Key => Key.BillHdrID == billHdrID && Key.Status != Status.Deleted.ToValueString());

            // The borrower is matched by the header's RegisterNo, and Single throws unless exactly
            // one non-deleted borrower has it.
            paymentInfoShape.LoanPaymentInfo.Borrower = dc.Borrowers.Single(Key => Key.RegNo == paymentInfoShape.LoanPaymentInfo.BillHdr.RegisterNo && Key.Status != Status.Deleted.ToInt());
            // Takes every config for the goods group with no status filter, so deleted tiers are
            // included here; InterestConfigData below holds the filtered set.
            paymentInfoShape.LoanPaymentInfo.InterestConfig = dc.InterestConfigs.Where(Key => Key.GoodsGroupID == paymentInfoShape.LoanPaymentInfo.BillHdr.GoodsGroupID)
                                                                             .Select(t => new InterestConfigData { Config = t, CreatedDateTime = t.CreatedDate })
                                                                             .ToArray();
            
         
            paymentInfoShape.LoanPaymentInfo.AgreementMap = dc.AgreementMaps.Where(Key => Key.BillHdrID == paymentInfoShape.LoanPaymentInfo.BillHdr.BillHdrID && Key.Status != Status.Deleted.ToInt()).ToArray();
            // Gives the non-deleted, ID-ordered tiers that the tier walk in CalcInterestAmount
            // expects in sequence.
            paymentInfoShape.LoanPaymentInfo.InterestConfigData = InterestConfigLoadInterestRates(dc, paymentInfoShape.LoanPaymentInfo.BillHdr.GoodsGroupID);

            return paymentInfoShape;
        }

        /// <summary>
        /// Returns the non-deleted tiers of a goods group ordered by InterestConfigID. That order
        /// sets which tier CalcInterestAmount fills first, so changing it changes the computed
        /// interest.
        /// </summary>
        internal static InterestConfigData[] InterestConfigLoadInterestRates(AxiomDataContext dc, int goodsGroupID) {
            return dc.InterestConfigs.Where(t => t.GoodsGroupID == goodsGroupID && t.Status != Status.Deleted.ToInt())
                                     .OrderBy(t => t.InterestConfigID)
                                     .Select(t => new InterestConfigData { Config = t, CreatedDateTime = t.CreatedDate, Status = t.Status })
                                     .ToArray();
        }

        #endregion

		#region Loan Bill GetLateDays

		/// <summary>
		/// A lighter form of LoanBillGet that fills only the late-charge day thresholds and the
		/// bill header.
		/// </summary>
		internal LoanPaymentInfoShape LoanPaymentInfoGetLateDays(AxiomDataContext dc, int billHdrID) {
			LoanPaymentInfoShape paymentInfoShape = new LoanPaymentInfoShape() {
				LoanPaymentInfo = new LoanPaymentInfo(),
				LateDayOfMonths = dc.LateChargeConfigs.Where(t => t.Status == Status.Normal.ToInt()).Select(m => m.Days).ToArray()
			};

			// Unlike LoanBillGet, deleted headers are not excluded here. Single still throws when
			// the ID is absent.
			paymentInfoShape.LoanPaymentInfo.BillHdr = dc.BillHdrs.Single(Key => Key.BillHdrID == billHdrID);
			return paymentInfoShape;
		}

		#endregion

		#region SetPaymentDate

		/// <summary>
		/// Opens a new data context for this call and returns LoanBillGet's result for the bill ID.
		/// </summary>
		public LoanPaymentInfoShape SetPaymentDate(int id) {
			var context = new AxiomDataContext();
			return LoanBillGet(context, id);
		}
		#endregion

		#region GetLateDayBillHdr

		/// <summary>
		/// Opens a new data context and returns only the bill header and late-day thresholds for
		/// the bill ID.
		/// </summary>
		public LoanPaymentInfoShape GetLateDay(int id) {
			var context = new AxiomDataContext();
			return LoanPaymentInfoGetLateDays(context, id);
		}
		#endregion

        /// <summary>
        /// Returns 0 for null or empty input. Any other text goes through Convert.ToDecimal, which
        /// follows the current culture and throws FormatException on text that is not a number.
        /// </summary>
        internal decimal ToDecimal(string value) {
            if (!string.IsNullOrEmpty(value))
                return Convert.ToDecimal(value);
            return decimal.Zero;
        }

        #region BalanceTransaction
        /// <summary>
        /// Lists standalone transactions, meaning those with BillNo 0 and a nonzero Amount, as
        /// loan-list rows, each tagged with the name of the user who created it.
        /// </summary>
        internal LoanListData[] BalanceTransactionList(AxiomDataContext dc) {
           
            // After AsEnumerable the join with Users runs in memory and reads the Users table.
            // Being an inner join, it drops any transaction whose CreatedBy matches no user.
            LoanListData[] list = dc.OtherTransactions
                .Where(t=>t.BillNo == 0 
                        && t.Amount != 0)
                .OrderBy(t=>t.BillDate)
                .AsEnumerable()
                .Join(
                    dc.Users,t=>t.CreatedBy,
                    User=>User.UserID,
                    (hdr,user)=>new OtherTransactionData {
                        OtherTransaction = hdr,
                        EmployeeName = user.Name
                    }
                )
                .OrderByDescending(t=>t.OtherTransaction.BillDate)
                .Select(t=>new LoanListData { 
                    BillHdr = new BillHdr(){ 
                        BillDate= t.OtherTransaction.BillDate,
                        
                    },
                    BillDate = t.OtherTransaction.BillDate,
                    BillHdrID = t.OtherTransaction.TransactionID,
                    BillNo = t.OtherTransaction.BillNo.ToString(),
                    GoodsGroupName = t.OtherTransaction.Note,
                   LoanAmount = t.OtherTransaction.Amount,
                   OtherTransaction = t.OtherTransaction, 
                }).ToArray();
           
                return list;

        }
        #endregion

        #region GetPaymentDateForLoanBill
        /// <summary>
        /// Returns the earliest schedule row of the bill that is still unpaid (PaymentDate null)
        /// and has no extra payment amount, or null when none qualifies. The subquery finds the
        /// minimum due date under the same filter, and the outer query picks the first row with
        /// that date.
        /// </summary>
        internal GraphicPayment GetPaymentDateForLoanBill(AxiomDataContext dc, int billHdrID)
        {
            return dc.GraphicPayments.FirstOrDefault(t => t.BillHdrID == billHdrID
                         && t.PaymentDate == null && t.MorePaymentAmount== 0
                        && t.MustPaymentDate == dc.GraphicPayments.Where(r => r.PaymentDate == null && r.MorePaymentAmount== 0 && r.BillHdrID == billHdrID)
                                           .Min(r => r.MustPaymentDate));
        }

		#endregion

		#region PaymentCountAmountCalculate

		/// <summary>
		/// These four fields are shared state read only by PaymentCountAmountCalculate. While
		/// LastDate and PaymentDate hold the same value, the day count is zero and no interest or
		/// penalty accrues.
		/// </summary>
		private DateTime LastDate;
		private DateTime PaymentDate;
		private decimal dayRate;
		private decimal penaltyRate;

		/// <summary>
		/// Adds accrued amounts onto the payment info rather than replacing them, so calling it
		/// twice on the same object doubles them.
		/// </summary>
		internal void PaymentCountAmountCalculate(LoanPaymentInfo LoanPayment){
            // Day and Day1 rate types accrue per day, and every other type adds the bill's fixed
            // InterestAmount. The comparison is against the enum's stored string value.
            if(Data.Loan.RateCalcType.Day.ToValueString().Equals(LoanPayment.BillHdr.RateCalcType) || Data.Loan.RateCalcType.Day1.ToValueString().Equals(LoanPayment.BillHdr.RateCalcType)) {
                LoanPayment.PaymentInterestAmount += (LastDate - PaymentDate).Days * dayRate;
                // The penalty is a percentage of the day interest. Example: 10 days at dayRate 5
                // gives interest 50, and with penaltyRate 20 the penalty is 50 × 20 / 100 = 10.
                LoanPayment.PaymentPenaltyAmount += (LastDate - PaymentDate).Days * dayRate * penaltyRate / 100;
            }
            else {
                LoanPayment.PaymentExtendInterestAmount += LoanPayment.BillHdr.InterestAmount;
            }
        }



        #endregion

        #region Report Contract
        /// <summary>
        /// Builds contract report data for one bill: the borrower, the header, the current and
        /// street addresses, and the contract payment rows.
        /// </summary>
        internal Data.Loan.Report.ReportContractData Contract(AxiomDataContext dc, int billHdrID) {
            Data.Loan.Report.ReportContractData report = new Data.Loan.Report.ReportContractData();

            // The inner lookup finds the header's RegisterNo, and the outer one finds the
            // borrower. Both use Single, so a missing or duplicated bill or borrower throws.
            report.Borrower = dc.Borrowers.Single(Key => Key.RegNo == dc.BillHdrs.Single(Val => Val.BillHdrID == billHdrID).RegisterNo);
            report.BillHdr = dc.BillHdrs.Single(Key => Key.BillHdrID == billHdrID);
            // Both address IDs on the borrower must resolve to exactly one row each, or Single
            // throws.
            report.Address = dc.Addresses.Single(Key => Key.AddressId == report.Borrower.CurrentAddressID);
            report.AddressStreet = dc.Addresses.Single(Key => Key.AddressId == report.Borrower.StreetAddressID);
            // This query is not run here. It runs against dc when the report enumerates it, so dc
            // must still be usable at that point.
            report.ReportContractPayment = dc.ReportContractPayments.Where(t => t.BillHdrID == billHdrID);

            return report;
        }
        #endregion

        #region ReportIncome
        /// <summary>
        /// Produces one income row for each payment history, within the date range, of every bill
        /// that has a matching borrower. A bill with several histories in the range therefore
        /// appears several times.
        /// </summary>
        internal ReportIncomeData[] ReportIncome(AxiomDataContext dc, DateTime beginDate, DateTime endDate, string regNo) {
            // A null or empty search text is replaced before the Contains filter below, which
            // would otherwise be called with null.
            if (string.IsNullOrEmpty(regNo))
                regNo = LibConstant.EMPTY;

            // ToArray loads every bill header into memory, and both joins below then run in
            // memory.
            ReportIncomeData[] list = dc.BillHdrs.ToArray()
                .Join(
                    dc.Borrowers,
                    MainKey => MainKey.RegisterNo,
                    Bkey => Bkey.RegNo,
                    (main, borrower) => new ReportIncomeData {
                        BillHdrID = main.BillHdrID,
                        BillNo = main.BillNo,
                        RegNo = main.RegisterNo,
                        FirstName = borrower.Name,
                        LastName = borrower.LastName,
                        FullName = Tools.GetFullName(borrower.Name, borrower.LastName),
                        FinishDate = main.FinishDate,
                        LoanAmount = main.LoanAmount,
                        PaymentTotalInterestAmount = main.InterestAmount + main.LossAmount
                    }
                )
                .Join(
                    dc.PaymentHistories.Where(t => 
									  t.HistoryDate.Date >= beginDate.Date
								   && t.HistoryDate.Date <= endDate.Date ).ToArray(),
                    MainKey => MainKey.BillHdrID,
                    Bkey => Bkey.BillHdrID,
                    (main, history) => new ReportIncomeData {
                        BillHdrID = main.BillHdrID,
                        BillNo = main.BillNo,
                        RegNo = main.RegNo,
                        FirstName = main.FirstName,
                        LastName = main.LastName,
                        FullName = main.FullName,
                        FinishDate = main.FinishDate,
                        LoanAmount = main.LoanAmount,
                        PaymentTotalInterestAmount = main.PaymentTotalInterestAmount,
                        PaymentCloseInterestAmount = history.PaymentInterestAmount + history.PaymentLossAmount + history.BillMoney + history.BillMoneyLoss,
                        PaymentExtendInterestAmount = main.PaymentTotalInterestAmount - (history.PaymentInterestAmount + history.PaymentLossAmount)
                    }
                )
                .Where(t=> t.FullName.Contains(regNo)||t.FirstName.Contains(regNo)||t.LastName.Contains(regNo)||t.RegNo.Contains(regNo))
                .OrderBy(t => t.FinishDate)
                .ToArray();

                return list;
        }
        #endregion

        #region ReportBurtgelDevter
        /// <summary>
        /// Writes the report period into the row as date strings with hyphens removed, plus the day
        /// count between the two dates.
        /// </summary>
        internal void AddReportBurgelDevterDay(ReportBurtgelDevterData reportBurgelDevterData, DateTime beginDate, DateTime endDate) {
            reportBurgelDevterData.StartDateStr = Tools.DateToString(beginDate, null).Replace("-", "");
            reportBurgelDevterData.EndDateStr = Tools.DateToString(endDate, null).Replace("-", "");
            reportBurgelDevterData.DurationDay = Tools.DateDiffDay(beginDate, endDate, "");
        }

        /// <summary>
        /// Lists Day-type loans in Normal or Closed status whose begin date falls in the range,
        /// inclusive by date, with borrower contact details and loan figures.
        /// </summary>
        internal ReportBurtgelDevterData[] ReportBurgelDevterDay(AxiomDataContext dc, DateTime beginDate, DateTime endDate, string regNo) {
            ReportBurtgelDevterData[] list = dc.BillHdrs
                           .Where(l =>
            (l.Status == Status.Normal.ToValueString() || l.Status == Status.Closed.ToValueString()) &&
            l.LoanType == Data.Loan.LoanType.Day.ToValueString() &&
            l.BeginDate.Value.Date >= beginDate.Date &&
              l.BeginDate.Value.Date <= endDate.Date)
                .ToArray()
                .Join(
                    dc.Borrowers,
                    MainKey => MainKey.RegisterNo,
                    Bkey => Bkey.RegNo,
                    (main, borrower) => new ReportBurtgelDevterData
                    {
                        BillHdrID = main.BillHdrID,
                        BillNo = main.BillNo,
                        RegNo = main.RegisterNo,
                        FirstName = borrower.Name,
                        LastName = borrower.LastName,
                        FullName = borrower.LastName + " " + borrower.Name,
                        EndDate = main.EndDate,
                        EndDateStr = Tools.DateToString(main.EndDate, null).Replace("-", ""),
                        LoanAmount = main.LoanAmount,
                        PaidAmount = main.GiveAmount,
                        Cost = main.Cost,
                        DurationDay = Tools.DateDiffDay(main.BeginDate.Value, main.FinishDate.Value),
                        MonthRate = main.MonthRate,
                        StartDate = main.BeginDate.Value,
                        StartDateStr = Tools.DateToString(main.BeginDate, null).Replace("-", ""),
                        GoodsGroupId = main.GoodsGroupID,
                        GoodsName = main.GoodsName,
                        GoodsQty = (decimal)main.GoodsQty,
                        Address = borrower.Address,
                        AddressCity = "",
                        AddressDistrict = "",
                        AddressCommittee = "",
                        PhoneNumber = borrower.Phone1
                    }
                )
                .Where(t => t.FullName.Contains(regNo) || t.FirstName.Contains(regNo) || t.LastName.Contains(regNo) || t.RegNo.Contains(regNo))
                .OrderBy(t => t.StartDate)
                .ToArray();

            return list;
        }

        /// <summary>
        /// Adjusts a cycle-report row for the report period. Day1 rows get a duration from the
        /// row's StartDate to endDate, with Cost and LoanAmount set to zero; other rows reload
        /// their loan figures from the bill itself.
        /// </summary>
        internal void AddReportBurgelDevterCycle(ReportBurtgelDevterData reportBurgelDevterData, AxiomDataContext dc, DateTime beginDate, DateTime endDate){
            if (reportBurgelDevterData.RateRule == RateCalcType.Day1.ToValueString()) {
                reportBurgelDevterData.DurationDay = Tools.DateDiffDay(reportBurgelDevterData.StartDate, endDate, "");
                reportBurgelDevterData.Cost = 0;
                reportBurgelDevterData.LoanAmount = 0;
            }
            else {
                // Passing the row's BillHdrID makes ReportBurgelDevterCycle filter by ID, so the
                // date arguments are ignored; an empty search text is passed. Only the first
                // returned row is used.
                ReportBurtgelDevterData[] list= ReportBurgelDevterCycle(dc, beginDate, beginDate, "", reportBurgelDevterData.BillHdrID);
                if (list != null && list.Length > 0) {
                    reportBurgelDevterData.LoanAmount = list[0].LoanAmount;
                    reportBurgelDevterData.DurationDay = list[0].DurationDay;
                    reportBurgelDevterData.MonthRate = list[0].MonthRate;
                }
                else {
                    reportBurgelDevterData.LoanAmount = 0;
                    reportBurgelDevterData.DurationDay = 0;
                    reportBurgelDevterData.MonthRate = 0;
                }
            }
            // The date strings are rewritten on both branches, with EndDateStr taken from the
            // period end rather than the loan's own end date.
            reportBurgelDevterData.StartDateStr = Tools.DateToString(reportBurgelDevterData.StartDate, null).Replace("-", "");
            reportBurgelDevterData.EndDateStr = Tools.DateToString(endDate, null).Replace("-", "");
        }

        /// <summary>
        /// Lists Cycle or Installment loans in Normal or Closed status, either one bill when
        /// billHdrID is positive or all bills that began within the inclusive date range. Each row
        /// also carries the bill's rate type as RateRule, which AddReportBurgelDevterCycle reads.
        /// </summary>
        internal ReportBurtgelDevterData[] ReportBurgelDevterCycle(AxiomDataContext dc, DateTime beginDate, DateTime endDate, string regNo, int billHdrID = 0) {
            ReportBurtgelDevterData[] list = dc.BillHdrs
                .Where(l =>
            (l.Status == Status.Normal.ToValueString() || l.Status == Status.Closed.ToValueString()) &&
            (l.LoanType == Data.Loan.LoanType.Cycle.ToValueString() || l.LoanType == Data.Loan.LoanType.Installment.ToValueString()) &&
            ( billHdrID > 0 ? l.BillHdrID == billHdrID : l.BeginDate.Value.Date >= beginDate.Date && l.BeginDate.Value.Date <= endDate.Date))
                .Join(
                    dc.Borrowers,
                    MainKey => MainKey.RegisterNo,
                    Bkey => Bkey.RegNo,
                    (main, borrower) => new ReportBurtgelDevterData
                    {
                        BillHdrID = main.BillHdrID,
                        BillNo = main.BillNo,
                        RegNo = main.RegisterNo,
                        FirstName = borrower.Name,
                        LastName = borrower.LastName,
                        FullName = borrower.LastName + " " + borrower.Name,
                        EndDate = main.EndDate,
                        EndDateStr = Tools.DateToString(main.EndDate, null).Replace("-", ""),
                        LoanAmount = main.LoanAmount,
                        PaidAmount = main.GiveAmount,
                        Cost = main.Cost,
                        DurationDay = Tools.DateDiffDay(main.BeginDate.Value, main.FinishDate.Value),
                        MonthRate = main.MonthRate,
                        StartDate = main.BeginDate.Value,
                        StartDateStr = Tools.DateToString(main.BeginDate, null).Replace("-", ""),
                        GoodsGroupId = main.GoodsGroupID,
                        GoodsName = main.GoodsName,
                        GoodsQty = (decimal)main.GoodsQty,
                        Address = borrower.Address,
                        AddressCity = "",
                        AddressDistrict = "",
                        AddressCommittee = "",
                        PhoneNumber = borrower.Phone1,
                        RateRule = main.RateCalcType
                    }
                )
                .Where(t => t.FullName.Contains(regNo) || t.FirstName.Contains(regNo) || t.LastName.Contains(regNo) || t.RegNo.Contains(regNo))
                .OrderBy(t => t.StartDate)
                .ToArray();

            return list;
        }
        #endregion

        #region Report CashDetail

        /// <summary>
        /// Lists Day-type loans in Normal or Closed status that began within the range, with
        /// borrower contact details and formatted dates.
        /// </summary>
        internal ReportCashDetailData[] ReportCashDetailDay(AxiomDataContext dc, DateTime beginDate, DateTime endDate, string regNo) {
            ReportCashDetailData[] list = dc.BillHdrs
                         .Where(l =>
          (l.Status == Status.Normal.ToValueString() || l.Status == Status.Closed.ToValueString()) &&
          l.LoanType == Data.Loan.LoanType.Day.ToValueString() &&
          l.BeginDate.Value.Date >= beginDate.Date &&
          l.BeginDate.Value.Date <= endDate.Date)
              .ToArray()
              .Join(
                  dc.Borrowers,
                  MainKey => MainKey.RegisterNo,
                  Bkey => Bkey.RegNo,
                  (main, borrower) => new ReportCashDetailData {
                      BillHdrID = main.BillHdrID,
                      BillNo = main.BillNo,
                      RegNo = main.RegisterNo,
                      FirstName = borrower.Name,
                      LastName = borrower.LastName,
                      FullName = borrower.LastName + " " + borrower.Name,
                      PhoneNumber = borrower.Phone1.Replace("-", ""),
                      Address = borrower.Address,
                      BeginDate = main.BeginDate,
                      EndDate = main.EndDate,
                      BeginDateStr = Tools.DateToString(main.BeginDate, null).Replace("-", ""),
                      EndDateStr = Tools.DateToString(main.EndDate, null).Replace("-", ""),
                      LoanAmount = main.LoanAmount - main.GiveAmount,
                      GoodsName = main.GoodsName
                  }
              )
              .Where(t => t.FullName.Contains(regNo) || t.FirstName.Contains(regNo) || t.LastName.Contains(regNo) || t.RegNo.Contains(regNo))
              .OrderBy(t => t.BeginDate)
              .ToArray();

            return list;
        }
        #endregion

        #region LoanList
        /// <summary>
        /// Builds the loan list for a finish-date window. It joins Normal or Closed bills with a
        /// bill number to their goods group and borrower, then fills payment columns for each row.
        /// If any row has a note or temp status, the whole result is rebuilt from standalone
        /// transactions instead.
        /// </summary>
        internal LoanListData[] LoanList(AxiomDataContext dc, LoanSearchParam param) {
            LoanListData[] list = dc.BillHdrs
                .Where(
                    t => (t.Status == Status.Normal.ToValueString() || t.Status == Status.Closed.ToValueString())
                )
                .AsEnumerable()
                .Where(t => string.Empty + t.BillNo != string.Empty)
                .Join(
                    dc.GoodsGroups,
                    HdrKey => HdrKey.GoodsGroupID,
                    GroupKey => GroupKey.GoodsGroupID,
                    (hdr, group) => new LoanListData {
                        BillHdr = hdr,
                        BillDate = hdr.BillDate,
                        BillHdrID = hdr.BillHdrID,
                        BillNo = hdr.BillNo,
                        GoodsGroupName = group.Name,
                        LoanAmount = hdr.LoanAmount
                    })
               .Join(
                   dc.Borrowers,
                   MainKey => MainKey.BillHdr.RegisterNo,
                    Bkey => Bkey.RegNo,
                   (main, borrower) => new LoanListData {
                       BillHdr = main.BillHdr,
                       BillDate = main.BillHdr.BillDate,
                       BillHdrID = main.BillHdr.BillHdrID,
                       BillNo = main.BillHdr.BillNo,
                       GoodsGroupName = main.GoodsGroupName,
                       LoanAmount = main.BillHdr.LoanAmount ,
                       BorrowerName = borrower.Name,
                       BorrowerLastName = borrower.LastName,
                       Phone = borrower.Phone1 + ", " + borrower.Phone2,
                       ContactPerson = borrower.ContactPerson + ", " + borrower.ContactPhone,
                       MorePaymentAmount = Data.Loan.RateCalcType.Azan.ToValueString().Equals(main.BillHdr.RateCalcType) ? main.BillHdr.RePaymentAmount : decimal.Zero
                   })
                    .Where(l=>l.BillHdr.FinishDate >= param.fromDate && l.BillHdr.FinishDate <= param.toDate)
                    .OrderByDescending(t=>t.BillDate)
                    .ToArray();

            // Each row triggers LoanBillGet, which runs several queries, plus a schedule query, so
            // the cost grows with the number of rows. LoanBillGet throws if a row's bill or
            // borrower fails its Single lookup.
            foreach(LoanListData l in list) {
                LoanPaymentInfoShape billHdrShape = LoanBillGet(dc, l.BillHdrID);

                // Picks the earliest unpaid schedule row. Unlike GetPaymentDateForLoanBill it does
                // not require MorePaymentAmount to be zero. A new empty GraphicPayment stands in
                // when nothing is unpaid, which keeps the field reads below free of null checks.
                GraphicPayment graphicPayment = dc.GraphicPayments.FirstOrDefault(t => t.BillHdrID == l.BillHdrID
                   && t.PaymentDate == null
                  && t.MustPaymentDate == dc.GraphicPayments.Where(r => r.PaymentDate == null && r.BillHdrID == l.BillHdrID)
                                                 .Min(r => r.MustPaymentDate)) ?? new GraphicPayment();

				//************PaymentCountAmount-г тооцоолно*****************
				PaymentCountAmountCalculate(billHdrShape.LoanPaymentInfo);

                // The row found above always has a null PaymentDate, so this yields its
                // MustPaymentDate. For the empty placeholder it yields that object's default.
                l.LastPaymentDate = graphicPayment.PaymentDate==null ? graphicPayment.MustPaymentDate : graphicPayment.PaymentDate;
                l.MorePaymentAmount = graphicPayment.MorePaymentAmount+l.MorePaymentAmount ;
                // The total is the sum of the amounts PaymentCountAmountCalculate added to this
                // row's fresh payment info. Example: interest 50, penalty 10 and extend 0 give 60.
                l.TotalPaymentAmount = billHdrShape.LoanPaymentInfo.PaymentInterestAmount + billHdrShape.LoanPaymentInfo.PaymentPenaltyAmount + billHdrShape.LoanPaymentInfo.PaymentExtendInterestAmount;
            }
            // Status is compared with the enum member names from ToString, not with the
            // ToValueString form used in the query filters above.
            LoanListData[] others = list.Where(t => LoanStatus.LoanNote.ToString().Equals(t.BillHdr.Status) || LoanStatus.LoanTemp.ToString().Equals(t.BillHdr.Status)).ToArray();

            if(others.Count() > 0)
            {
                // Replaces list entirely, so the per-row payment columns filled in the loop above
                // are not carried into the result. The new rows come from standalone transactions
                // joined to their bill, goods group and borrower, all in memory.
                list = dc.OtherTransactions
                        .Where(t => t.BillNo == 0
                                && t.Amount != 0)
                        .OrderBy(t => t.BillDate)
                        .AsEnumerable()
                       
                        .Join(
                           dc.BillHdrs, OtherKey => OtherKey.BillHdrID,
                           BillHdrKey => BillHdrKey.BillHdrID,
                           (other, billHdr) => new LoanListData {
                               BillHdr = billHdr,
                               BillDate = billHdr.BillDate,
                               BillHdrID = billHdr.BillHdrID,
                               BillNo = billHdr.BillNo,
                               LoanAmount = billHdr.LoanAmount
                           }
                       )
                  .Where(l => l.BillHdr.FinishDate >= param.fromDate && l.BillHdr.FinishDate <= param.toDate)
                    .Join(
                    dc.GoodsGroups,
                    HdrKey => HdrKey.BillHdr.GoodsGroupID,
                    GroupKey => GroupKey.GoodsGroupID,
                    (hdr, group) => new LoanListData {
                        BillHdr = hdr.BillHdr,
                        BillDate = hdr.BillDate,
                        BillHdrID = hdr.BillHdrID,
                        BillNo = hdr.BillNo,
                        GoodsGroupName = group.Name,
                        LoanAmount = hdr.LoanAmount
                    })

               .Join(
                   dc.Borrowers,
                   MainKey => MainKey.BillHdr.RegisterNo,
                    Bkey => Bkey.RegNo,
                   (main, borrower) => new LoanListData {
                       BillHdr = main.BillHdr,
                       BillDate = main.BillHdr.BillDate,
                       BillHdrID = main.BillHdr.BillHdrID,
                       BillNo = main.BillHdr.BillNo,
                       GoodsGroupName = main.GoodsGroupName,
                       LoanAmount = main.BillHdr.LoanAmount,
                       BorrowerName = borrower.Name,
                       BorrowerLastName = borrower.LastName,
                       Phone = borrower.Phone1 + ", " + borrower.Phone2,
                       ContactPerson = borrower.ContactPerson + ", " + borrower.ContactPhone
                   })
                      .Where(l => l.BillHdr.FinishDate >= param.fromDate && l.BillHdr.FinishDate <= param.toDate)
                      .OrderByDescending(t => t.BillDate).ToArray();
               
            }
            // Returns either the computed list or the rebuilt transaction list, depending on the
            // check above.
            return list;
            
        }
        #endregion



        #region InterestConfig

        /// <summary>
        /// Description : create insterest config respectively loan group
        /// parameter: 
        ///    interestConfig:  interest config info
        /// return : result create processing
        /// </summary>
        public static OperationResult InterestConfigCreate(InterestConfig interestConfig) {
            // Each call uses its own context. The insert happens only when SafeSubmitChanges runs,
            // and its result is returned to the caller.
            AxiomDataContext dc = new AxiomDataContext();
            dc.InterestConfigs.InsertOnSubmit(interestConfig);
            return dc.SafeSubmitChanges();
        }

        /// <summary>
        /// Description : edit insterest config respectively loan group
        /// parameter: 
        ///    interestConfig:  interest config info
        /// return : result edit processing
        /// </summary>
        public static OperationResult InterestConfigEdit(InterestConfig interestConfig) {
            AxiomDataContext dc = new AxiomDataContext();
            // Loads the stored row by ID, and Single throws when no row has that ID. Only the
            // fields copied below change; GoodsGroupID and the other columns keep their stored
            // values.
            InterestConfig interestConfigPrev = dc.InterestConfigs.Single(Key => Key.InterestConfigID == interestConfig.InterestConfigID);

            interestConfigPrev.Note = interestConfig.Note;
            interestConfigPrev.Parts = interestConfig.Parts;
            // Parts and Percent are the tier size and rate read by CalcInterestAmount, so editing
            // them changes interest for the goods group.
            interestConfigPrev.Percent = interestConfig.Percent;
            interestConfigPrev.Status = interestConfig.Status;

            return dc.SafeSubmitChanges();
        }

        /// <summary>
        /// Description : toggle delete insterest config respectively loan group
        /// parameter: 
        ///    interestConfig:  interest config info
        /// return : result toggledelete processing
        /// </summary>
        public static OperationResult InterestConfigToggleDelete(InterestConfig interestConfig) {
            AxiomDataContext dc = new AxiomDataContext();
            // Only Status is copied from the argument, so the caller decides whether the row
            // becomes deleted or restored.
            InterestConfig interestConfigPrev = dc.InterestConfigs.Single(Key => Key.InterestConfigID == interestConfig.InterestConfigID);

            interestConfigPrev.Status = interestConfig.Status;
            return dc.SafeSubmitChanges();
        }
        #endregion

        #region GracePeriod

        /// <summary>
        /// Description : create grace period respectively loan group
        /// parameter: 
        ///    gracePeriod:  grace period info
        /// return : result create processing
        /// </summary>
        public static OperationResult GracePeriodCreate(GracePeriod gracePeriod) {
            // Inserts the grace period in a new context and returns the submit result.
            AxiomDataContext dc = new AxiomDataContext();
            dc.GracePeriods.InsertOnSubmit(gracePeriod);
            return dc.SafeSubmitChanges();
        }

        /// <summary>
        /// Description : edit grace period respectively loan group
        /// parameter: 
        ///    gracePeriod:  grace period info
        /// return : result edit processing
        /// </summary>
        public static OperationResult GracePeriodEdit(GracePeriod gracePeriod) {
            AxiomDataContext dc = new AxiomDataContext();
            // Single throws when no grace period has the given ID. Only Note, Days and Status are
            // updated.
            GracePeriod gracePeriodPrev = dc.GracePeriods.Single(Key => Key.GracePeriodID == gracePeriod.GracePeriodID);

            gracePeriodPrev.Note = gracePeriod.Note;
            gracePeriodPrev.Days = gracePeriod.Days;
            gracePeriodPrev.Status = gracePeriod.Status;

            return dc.SafeSubmitChanges();
        }

        /// <summary>
        /// Description : toggle delete grace period respectively loan group
        /// parameter: 
        ///    gracePeriod:  grace period info
        /// return : result toggledelete processing
        /// </summary>
        public static OperationResult GracePeriodToggleDelete(GracePeriod gracePeriod) {
            AxiomDataContext dc = new AxiomDataContext();
            // Copies only the caller's Status onto the stored row; the caller's value decides
            // whether this deletes or restores it.
            GracePeriod gracePeriodPrev = dc.GracePeriods.Single(Key => Key.GracePeriodID == gracePeriod.GracePeriodID);

            gracePeriodPrev.Status = gracePeriod.Status;
            return dc.SafeSubmitChanges();
        }
        #endregion

        
    }
}
