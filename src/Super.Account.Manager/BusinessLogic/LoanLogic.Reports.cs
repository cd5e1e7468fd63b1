/*
 * Builds loan report rows from the database: an income list of completed bills finished in a date
 * range, a register list of finished bills with borrower details, and a cash list of bills still
 * running. The three query methods filter BillHdrs through a status test held in a Func, join each
 * bill to its borrower by registration number, and project the pair into a report row. The income
 * and cash queries can also narrow bills by a configured loan-plus-interest threshold.
 * PrepareReportEBarimt then works on register rows in place, flagging bills with POS API log
 * entries, splitting the address into parts and filling goods group names.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan.Report;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// Returns completed bills whose FinishDate is in the day range and that have at least one
        /// LOAN payment history entry, ordered by maturity date.
        /// </summary>
        public static List<ReportIncomeData> GetReportIncomeList(DateTime beginDate, DateTime endDate)
        {
            AxiomDataContext dc = new AxiomDataContext();
            // Widens the range to whole days: a begin time of 14:30 becomes 00:00:00 that day, and
            // the end becomes 23:59:59.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            List<string> completedStatus = new List<string>();
            completedStatus.Add(Constants.LOAN_STATUS_FINISHED);
            completedStatus.Add(Constants.LOAN_STATUS_OTHERFINISHED);


            decimal reportSendLoanAmount = Configuration.ReportSendLoanAmount; //тайлан хүлээн авахад ээлжит төлбөрийг тооцох
            // Where over a Func delegate binds to Enumerable.Where, so this test and any Where
            // chained after it run in memory on rows already read from BillHdrs.
            Func<BillHdr, bool> billFilter = (x) => (completedStatus.Contains(x.Status));
            dc.BillHdrs.Where(billFilter).ToList();

            List<ReportIncomeData> reportIncomeData = new List<ReportIncomeData>();

            // A threshold of zero or less leaves only the status test.
            if (reportSendLoanAmount > 0)
            {
                if (Configuration.ReportSendIsAbove)
                {
                    // With a threshold of 1000000, a bill of 900000 loan plus 150000 interest
                    // totals 1050000 and is kept. Under the else branch it would be dropped.
                    billFilter = (x) => (completedStatus.Contains(x.Status) && x.LoanAmount + x.InterestAmount >= reportSendLoanAmount);
                }
                else
                {
                    billFilter = (x) => (completedStatus.Contains(x.Status) && x.LoanAmount + x.InterestAmount < reportSendLoanAmount);
                }
            }
            dc.BillHdrs.Where(billFilter)
                .ToList();



            var records = from billhdr in dc.BillHdrs.Where(billFilter).Where(x => x.FinishDate >= beginDate && x.FinishDate <= endDate)
                          join borrower in dc.Borrowers on billhdr.RegisterNo equals borrower.RegNo
                          select new ReportIncomeData()
                          {
                              Name = borrower.Name,
                              CompanyRegisterID = borrower.RegNo,
                              LastName = borrower.LastName,
                              FirstName = borrower.Name,
                              BillNo = billhdr.BillNo,
                              LoanDate = billhdr.BillDate,
                              BillHdrID = billhdr.BillHdrID,
                              MatureDate = billhdr.EndDate
                          };

            // This is an inner join, so a bill with no LOAN history entry is dropped. A bill with
            // several such entries yields one row per entry.
            records = (from r in records
                       join p in dc.PaymentHistories.Where(p => Constants.LOAN.Equals(p.HistoryType)) on r.BillHdrID equals p.BillHdrID
                       orderby r.MatureDate
                       select r);

            return records.ToList<ReportIncomeData>();

        }

        /// <summary>
        /// Fills fields that GetReportBurtgelDevterList leaves empty and returns the same list,
        /// with its items changed in place.
        /// </summary>
        public static List<ReportBurtgelDevterData> PrepareReportEBarimt(List<ReportBurtgelDevterData> list)
        {

            using (AxiomDataContext dc = new AxiomDataContext())
            {
                List<int> billHdrIds = list.Select(x => x.BillHdrID).ToList();
                HashSet<int> eTrans = new HashSet<int>();

                // Looks up ids in chunks of 2000 so each Contains list sent to the database stays
                // bounded. For example, 4500 ids run as batches starting at 0, 2000 and 4000, with
                // sizes 2000, 2000 and 500.
                for (int i = 0; i < billHdrIds.Count; i += 2000)
                {
                    var batch = billHdrIds.Skip(i).Take(2000).ToList();

                    foreach (int id in (from post in dc.PosApiLogs
                                        where batch.Contains((int)post.InvoiceID)
                                        select (int)post.InvoiceID).ToList())
                    {
                        eTrans.Add(id);
                    }
                }

                List<GoodsGroup> goodsList = dc.GoodsGroups.ToList();
                // Matches case-insensitively at a word start on one of the listed place prefixes,
                // and \p{L}* extends the match to the end of that word. Only the first hit in the
                // address is used.
                string cityPattern = @"(?i)\b(Улаанбаатар|ую|увс|хэнтий|цэцэрлэг|баянгол|налайх|багануур|сохио|чингэлтэ|хан-уул|сонгинох|хархорин|дэлгэрхан|зөһ|зөө|алтай|архангай|архууд|арвайх|хужирт|заг|сүц|дөрвөлж|дорнод|баян-нур|дашинчилэ|дорнодхад|сайнш|даланж|эрдэнэ|баянхонг|зоохонг|бат-им|бадра|батсүм|баяндун|чойбалс|эрдэнэдал|гурванзаг|лүн|хадан|халиу|хангай|гучинсүм|ховд|мөнх|буянт|дөргөн|манхан|дүргэнэ|дунд-мандах|дарви|дөрөв|дуут|эрдэнэбула|жаргала|зүүнха|мөнхх|зүүнба|улаан-уул|баянуул|захчир|гурвант|зүүнбул|уянга|замын-ү|сайнцаг|эрээнц|мянгад|олон|орхон|тариат|сэлэнгэ|баруу-|төвийн|өмнөг|цагаан-|сүхбаатар|саргал|эрдэнэц|сүхбаатар|хишиг|үнэг|ундрах|дорнговь|айраг|өргөн|хөгнө|зүүн-ө|хөв|алтан-ул|тэс|цагаанх|хөвсг|баян|баянзүр|рашаан|чандмань|дархан-у|хонгор|чулуун|шаргал|баянх|өндөрш|булган|багахан|дээд|дэлгэр|дэлгэр|эрдэнэт|хутаг-|булган|баяннуу|баянцаг|бугат|могод|багахангай|хайрх|дадал|жавхлант|мөнххаан|тариалан|цааган-|номгон|норовлин|сантмаргац|дэлгэ|алтанбу|баян-о|баян-о|баян-о|шинэ-и|буянт-|жаргал|цэнхэр|хучир|хүдэр|цагаан-|дэлгэр|загастай|сайхан-о|баянтэ|хөвсгө|их-уул|ханх|баян-у|хашаат|баянг|идэр|цагаанн|язгуйр|бүрэ|дарь|баянол|тэшиг|ерөө|цагааннуур|мөрөн|жаргалант|хужирбулан|бүрэнт|номон|улаанх|увс|баянд|зүүнбаян|сант|цагаан-|батнорож|баяннуур|цагаанх|наран|шивээ-|баян-у|өлзий|улиастай|улиаст|дөргөн|бөөн|маня|төгрөг|орог|баянгол|буянт|мөрөн|тариат|тосонцэ|цэнхэр|бүрэг|ихтамир|хиаг|шинэж|баян-ү|хар-ус|чандмань|дэл|дэл|тээл|цетсээтэ|ари|арви|хүм|эрэгтэ|алтанс|сагсай|их-уул|цогтц|краснояр)\p{L}*";
                // The lookahead stops a match from starting on the word itself, so the match takes
                // the word before it. For "Баянгол дүүрэг, 3-р хороо" the value is "Баянгол
                // дүүрэг".
                string districtPattern = @"(?i)(?!Дүүрэг)\b\p{L}*\s*дүүрэг";
                // Group 1 takes one or two digits, an optional hyphen and an optional р, then the
                // word. For the example above, this gives "3-р хороо".
                string committeePattern = @"(?i)\b(\d{1,2}[-]?р?\s*хороо)\b";

                foreach (ReportBurtgelDevterData item in list)
                {

                    // True when any PosApiLog InvoiceID equals this bill's id.
                    item.IsEbarimt = eTrans.Contains(item.BillHdrID);

                    var text = item.Address;

                    // Regex.Match throws ArgumentNullException if Address is null, so each row
                    // needs a non-null address.
                    Match cityMatch = Regex.Match(text, cityPattern, RegexOptions.IgnoreCase);

                    Match districtMatch = Regex.Match(text, districtPattern, RegexOptions.IgnoreCase);
                    // Value is an empty string when there is no match, so district is never null
                    // here.
                    string district = districtMatch.Value ?? "";

                    Match committeeMatch = Regex.Match(text, committeePattern, RegexOptions.IgnoreCase);
                    string committee = "";

                    if (committeeMatch.Success)
                    {
                        committee = committeeMatch.Groups[1].Value;
                    }

                    item.AddressCity = (cityMatch.Success ? cityMatch.Value : "");
                    item.AddressDistrict = district ?? "";
                    // Values shorter than four characters are upper-cased. Longer ones keep the
                    // case found in the address.
                    if (item.AddressDistrict.Length < 4) item.AddressDistrict = item.AddressDistrict.ToUpper();
                    item.AddressCommittee = committee ?? "";


                    // A linear search through the goods groups loaded once above. When no group
                    // has this id, GoodsGroupName keeps the value it already had.
                    GoodsGroup goodsGroup = goodsList.Find((GoodsGroup g) => g.GoodsGroupID == item.GoodsGroupID);
                    if (goodsGroup != null)
                    {
                        item.GoodsGroupName = goodsGroup.Name;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Lists bills finished within the day range, ordered by maturity date. The address and
        /// goods group fields are left for PrepareReportEBarimt.
        /// </summary>
        public static List<ReportBurtgelDevterData> GetReportBurtgelDevterList(DateTime beginDate, DateTime endDate, bool withSold)
        {
            AxiomDataContext dc = new AxiomDataContext();
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            List<string> completedStatus = new List<string>();
            completedStatus.Add(Constants.LOAN_STATUS_FINISHED);
            // When withSold is true, bills in the other-finished status are listed as well.
            // Otherwise only plain finished bills are included.
            if (withSold == true) completedStatus.Add(Constants.LOAN_STATUS_OTHERFINISHED);

            // Status and the FinishDate range are tested together in one in-memory delegate.
            Func<BillHdr, bool> billFilter = (x) => (completedStatus.Contains(x.Status) && x.FinishDate >= beginDate && x.FinishDate <= endDate);

            List<ReportBurtgelDevterData> reportBurtgelDevterData = new List<ReportBurtgelDevterData>();


            var records = from billhdr in dc.BillHdrs.Where(billFilter)
                          join borrower in dc.Borrowers on billhdr.RegisterNo equals borrower.RegNo

                          select new ReportBurtgelDevterData()
                          {
                              BillHdrID = billhdr.BillHdrID,
                              Name = borrower.Name,
                              CompanyRegisterID = borrower.RegNo,
                              LastName = borrower.LastName,
                              FirstName = borrower.Name,
                              BillNo = billhdr.BillNo,
                              LoanDate = billhdr.BillDate,
                              OriginalLoanAmount = billhdr.LoanAmount,
                              LoanPeriod = billhdr.LoanDay,
                              DailyInterestRate = billhdr.DayRate,
                              MonthlyInterestRate = billhdr.MonthRate,
                              LoanStatus = billhdr.Status,
                              LoanStatusDescription = DocTypes.GetBillHdrStatus(billhdr.Status),
                              TotalPaidLoanAmount = billhdr.GiveAmount,
                              TotalPaidInterestAmount = billhdr.InterestAmount,
                              MatureDate = billhdr.EndDate,
                              PhoneNo = borrower.Phone1,
                              Address = borrower.Address,
                              GoodsGroupID = billhdr.GoodsGroupID,
                              GoodsGroupName = "",

                          };

            return records.OrderBy(x => x.MatureDate).ToList<ReportBurtgelDevterData>();

        }

        /// <summary>
        /// Lists bills in the started, overdue or "NotEnded" status, with no date limit, ordered by
        /// their end date.
        /// </summary>
        public static List<ReportCashDetailData> GetReportCashList()
        {
            List<ReportCashDetailData> reportCashidData = new List<ReportCashDetailData>();

            AxiomDataContext dc = new AxiomDataContext();

            List<string> activeStatus = new List<string>();
            activeStatus.Add(Constants.LOAN_STATUS_STARTED);
            activeStatus.Add(Constants.LOAN_STATUS_OVERDUE);
            activeStatus.Add("NotEnded");

            decimal reportSendLoanAmount = Configuration.ReportSendLoanAmount; //тайлан хүлээн авахад ээлжит төлбөрийг тооцох
            Func<BillHdr, bool> billFilter = (x) => (activeStatus.Contains(x.Status));
            if (reportSendLoanAmount > 0)
            {
                // Unlike the income report, the threshold applies here only when ReportSendIsKass
                // is set. A positive amount alone does not narrow the list.
                if (Configuration.ReportSendIsKass == true)
                {
                    if (Configuration.ReportSendIsAbove)
                    {
                        billFilter = (x) => (activeStatus.Contains(x.Status) && x.LoanAmount + x.InterestAmount >= reportSendLoanAmount);
                    }
                    else
                    {
                        billFilter = (x) => (activeStatus.Contains(x.Status) && x.LoanAmount + x.InterestAmount < reportSendLoanAmount);
                    }
                }
            }

            // Every bill that passes the filter and has a matching borrower gives one row. The
            // schedule fields copy the bill's own loan, interest and end date.
            var records = from billhdr in dc.BillHdrs.Where(billFilter)
                          join borrower in dc.Borrowers on billhdr.RegisterNo equals borrower.RegNo

                          select new ReportCashDetailData()
                          {
                              Name = borrower.Name,
                              CompanyRegisterID = borrower.RegNo,
                              LastName = borrower.LastName,
                              FirstName = borrower.Name,
                              BillNo = billhdr.BillNo,
                              LoanDate = billhdr.BillDate,
                              OriginalLoanAmount = billhdr.LoanAmount,
                              LoanPeriod = billhdr.LoanDay,
                              DailyInterestRate = billhdr.DayRate,
                              MonthlyInterestRate = billhdr.MonthRate,
                              MatureDate = billhdr.EndDate,
                              PhoneNo = borrower.Phone1,
                              ScheduleLoanAmount = billhdr.LoanAmount,
                              ScheduleDate = billhdr.EndDate,
                              ScheduleInterestAmount = billhdr.InterestAmount,
                              FineRate = billhdr.LostDayRate,
                          }
                              ;

            return records.OrderBy(x => x.ScheduleDate).ToList<ReportCashDetailData>();
        }


    }
}
