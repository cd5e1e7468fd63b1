/*
 * Static data-access routines for loan bills, each opening its own AxiomDataContext and sharing
 * nothing between calls except the database. The write paths are CreateRequest,
 * ChangeGraphicSchedule, SaveAssets, DeleteBillHistory and SetTemplateGoodsGroup, and each wraps
 * its work in a TransactionScope. CreateRequest and ChangeGraphicSchedule draw a transaction id
 * from GetNextTranId and stamp it on the rows they create, so DeleteBillHistory can later find
 * every row of one operation by BillHdrID and TranID and undo them together. The remaining methods
 * are reads: request lists, request and loan details, dashboard counts, and the
 * template-to-goods-group grid that SetTemplateGoodsGroup writes back.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan.Auto;
using Super.Account.Manager.Data.Loan.Auto.Dashboard;
using Super.Account.Manager.Data.Loan.Auto.Report;
using Super.Account.Manager.Entity.Loan.Auto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Super.Base.Util;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{
    public class AutoLogic
    {
        /// <summary>
        /// Asks the scalar database function for the next bill number of a goods group and returns
        /// the first value. Returns string.Empty when the query yields no row, and rethrows any
        /// exception unchanged.
        /// </summary>
        public static string GetNextBillNo(int goodsGroupId)
        {
            try
            {
                AxiomDataContext dbContext = new AxiomDataContext();

                // ExecuteQuery turns the {0} placeholder into a command parameter, so goodsGroupId
                // is never spliced into the SQL text.
                List<string> billNo = dbContext.ExecuteQuery<string>("SELECT dbo.fnc_GetNextBillNoByGoodsGroup({0})", goodsGroupId).ToList();
                if (billNo != null && billNo.Count > 0)
                {
                    return billNo[0];
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            // Reached only when the query returned no rows.
            return string.Empty;
        }

        /// <summary>
        /// Returns every ContactType ordered by ViewOrder. The query runs only when ToList
        /// enumerates it.
        /// </summary>
        public static List<ContactType> GetContactTypes()
        {
            AxiomDataContext dbContext = new AxiomDataContext();

            var types =
                from g in dbContext.ContactTypes
                orderby g.ViewOrder
                select g;

            return types.ToList();
        }

        /// <summary>
        /// Returns every AutoColor ordered by Name.
        /// </summary>
        public static List<AutoColor> GetAutoColors()
        {
            AxiomDataContext dbContext = new AxiomDataContext();

            var autoColors =
                from a in dbContext.AutoColors
                orderby a.Name
                select a;

            return autoColors.ToList();
        }

        /// <summary>
        /// Saves a new loan request with all its parts in one TransactionScope. It inserts the
        /// header and request if they are new, then updates or inserts the borrower by RegNo. After
        /// that it adds contacts, assets, picture, contract, car and payment schedule, records an
        /// opening other transaction and a payment history row, and commits at the end. If anything
        /// throws before ts.Complete, the scope is disposed without completing and the context's
        /// changes are not committed.
        /// </summary>
        public static void CreateRequest(
            BillHdrRequest hdrRequest,
            Borrower borrower,
            bool isAutoNumber, bool isAutoNumberBill,
            List<BillHdrContact> contactList,
            BorrowerPicture picture,
            BillHdr billHdr,
            BillContract billContract,
            BillCar billCar,
            List<PaymentSchedule> paymentSchedules,
            List<BillAsset> billAssets)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                AxiomDataContext dbContext = new AxiomDataContext();
                DateTime now = DateTime.Now;
                // One transaction id is used for the request, the other transaction and the
                // payment history. That shared id is what DeleteBillHistory filters on.
                int tranId = GetNextTranId(dbContext);


                // The two flags choose which numbering series SystemLogic.SetInvoiceNumberLoan is
                // called with. For the bill series, the code is picked by whether LoanType equals
                // the car loan literal also tested in the Auto region below.
                if (isAutoNumber)
                {
                    SystemLogic.SetInvoiceNumberLoan("001");
                }

                if (isAutoNumberBill)
                {
                    if ("Автомашин".Equals(billHdr.LoanType))
                    {
                        SystemLogic.SetInvoiceNumberLoan("002");
                    }
                    else
                    {
                        SystemLogic.SetInvoiceNumberLoan("003");
                    }
                }

  
                // An id of 0 marks a header not yet stored. SubmitChanges runs at once because the
                // request, contract, car, schedules and history below all read billHdr.BillHdrID
                // and rely on it being filled in by the insert, for example 57 instead of 0.
                if (billHdr.BillHdrID == 0)
                {
                    billHdr.CreatedBy = StartupInfo.CurrentUser.UserID;
                    billHdr.CreatedDate = now;
                    billHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    billHdr.ModifiedDate = now;
                    // The header starts confirmed, while the request and its contacts start as
                    // requested.
                    billHdr.Status = AutoConstants.STR_AUDIT_STATUS_CONFIRMED;

                    dbContext.BillHdrs.InsertOnSubmit(billHdr);
                    dbContext.SubmitChanges();
                }

                // An existing request (non-zero id) is not touched here. Its BillHdrRequestID is
                // still used below for contacts and the picture.
                if (hdrRequest.BillHdrRequestID == 0)
                {
                    hdrRequest.RequestStatus = AutoConstants.STR_AUDIT_STATUS_REQUESTED;
                    hdrRequest.BillHdrID = billHdr.BillHdrID;
                    hdrRequest.TranId = tranId;
                    hdrRequest.CreatedBy = StartupInfo.CurrentUser.UserID;
                    hdrRequest.CreatedDate = now;
                    hdrRequest.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    hdrRequest.ModifiedDate = now;

                    dbContext.BillHdrRequest.InsertOnSubmit(hdrRequest);
                }

                // The borrower is matched on RegNo. When a row exists, only the name, address and
                // phone fields plus the modified stamps are copied onto the first match, and the
                // passed object is not inserted. Otherwise a new row is inserted with zeroed loan
                // counters, 1900-01-01 first and last loan dates and empty contact fields.
                var borrowerDetail = (from b in dbContext.Borrowers.Where(b => b.RegNo == borrower.RegNo) select b).ToList();
                if (borrowerDetail.Count > 0)
                {
                    Borrower oldBorrower = borrowerDetail[0];
                    oldBorrower.Name = borrower.Name;
                    oldBorrower.LastName = borrower.LastName;
                    oldBorrower.FamilyName = borrower.FamilyName;
                    oldBorrower.Address = borrower.Address;
                    oldBorrower.Phone1 = borrower.Phone1;
                    oldBorrower.Phone2 = borrower.Phone2;
                    oldBorrower.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    oldBorrower.ModifiedDate = now;
                }
                else
                {
                    borrower.BeforeLoanCount = 0;
                    borrower.IsActiveLoan = 0;
                    borrower.OverdueLoanCount = 0;
                    borrower.DeadLoanCount = 0;
                    borrower.CreatedBy = StartupInfo.CurrentUser.UserID;
                    borrower.CreatedDate = now;
                    borrower.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    borrower.ModifiedDate = now;
                    borrower.FirstLoanDate = new DateTime(1900, 1, 1);
                    borrower.LastLoanDate = new DateTime(1900, 1, 1);
                    borrower.ContactPerson = string.Empty;
                    borrower.ContactPhone = string.Empty;

                    dbContext.Borrowers.InsertOnSubmit(borrower);
                }
                 
                #region BillHdrContacts
                // Flushing first gives a newly inserted request its BillHdrRequestID before
                // contacts point at it. Only contacts whose EntityStatus is the ADDED constant are
                // inserted; any others in the list are ignored here.
                if (contactList != null && contactList.Count > 0)
                {
                    dbContext.SubmitChanges();
                    foreach (var contact in contactList)
                    {
                        if (AutoConstants.STR_AUTO_DTL_STATUS_ADDED.Equals(contact.EntityStatus))
                        {
                            contact.HdrRequestId = hdrRequest.BillHdrRequestID;
                            contact.CreatedBy = StartupInfo.CurrentUser.UserID;
                            contact.CreatedDate = now;
                            contact.ModifiedBy = StartupInfo.CurrentUser.UserID;
                            contact.ModifiedDate = now;
                            contact.Status = AutoConstants.STR_AUDIT_STATUS_REQUESTED;

                            dbContext.BillHdrContacts.InsertOnSubmit(contact);
                        }
                    }
                }
                #endregion BillHdrContacts

                #region Borrower Assets
                // Assets take BillHdrId from the request, which equals the header id when the
                // request was inserted above. IsDeleted 0 marks a live row, which is what
                // SaveAssets and GetRequestInfo filter on.
                if (billAssets != null && billAssets.Count > 0)
                {
                    dbContext.SubmitChanges();
                    foreach (var asset in billAssets)
                    {
                        if (AutoConstants.STR_AUTO_DTL_STATUS_ADDED.Equals(asset.EntityStatus))
                        {
                            asset.BillHdrId = hdrRequest.BillHdrID;
                            asset.CreatedBy = StartupInfo.CurrentUser.UserID;
                            asset.CreatedDate = now;
                            asset.ModifiedBy = StartupInfo.CurrentUser.UserID;
                            asset.ModifiedDate = now;
                            asset.IsDeleted = 0;

                            dbContext.BillAssets.InsertOnSubmit(asset);
                        }
                    }
                }
                #endregion Borrower Assets

                #region BorrowerPicture
                // The flush again makes sure the request id exists before the picture is linked to
                // it through RequestId.
                if (picture != null)
                {
                    dbContext.SubmitChanges();
                    picture.RequestId = hdrRequest.BillHdrRequestID;

                    dbContext.BorrowerPicture.InsertOnSubmit(picture);
                }
                #endregion BorrowerPicture

                #region BillContract
                // The contract is queued against the header. Its BillContractID is only filled by
                // the flush in the schedule block or by the final SubmitChanges.
                if (billContract != null)
                {
                    billContract.CreatedBy = StartupInfo.CurrentUser.UserID;
                    billContract.CreatedDate = now;
                    billContract.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    billContract.ModifiedDate = now;
                    billContract.BillHdrID = billHdr.BillHdrID;

                    dbContext.BillContracts.InsertOnSubmit(billContract);
                }
                #endregion BillContract

                #region Auto
                // A car row is stored only when LoanType equals the car loan literal. For any
                // other loan type, a supplied billCar is dropped.
                if ("Автомашин".Equals(billHdr.LoanType))
                {
                    if (billCar != null)
                    {
                        billCar.CreatedBy = StartupInfo.CurrentUser.UserID;
                        billCar.CreatedDate = now;
                        billCar.ModifiedBy = StartupInfo.CurrentUser.UserID;
                        billCar.ModifiedDate = now;
                        billCar.BillHdrId = billHdr.BillHdrID;

                        dbContext.BillCars.InsertOnSubmit(billCar);
                    }
                }
                #endregion Auto

                #region PaymentSchedules
                // The flush gives billContract its BillContractID, which every schedule line then
                // references. This means billContract must be non-null whenever schedules are
                // passed. All lines are given the active status before being inserted together.
                if (paymentSchedules != null && paymentSchedules.Count > 0)
                {
                    dbContext.SubmitChanges();
                    foreach (PaymentSchedule ps in paymentSchedules)
                    {
                        ps.BillContractID = billContract.BillContractID;
                        ps.BillHdrID = billHdr.BillHdrID;
                        ps.Status = AutoConstants.STR_LOAN_HISTORY_STATUS_ACTIVE; // ugtsuulsen
                    }

                    dbContext.PaymentSchedules.InsertAllOnSubmit(paymentSchedules);
                }
                #endregion PaymentSchedules

                #region Other Trans
                // Records an other transaction of type "001" for the full loan amount on the bill
                // date, tagged with tranId. Its bill number is the first element returned by
                // SystemLogic.GetInvoiceNumberLoan1, and its note is built from the bill number,
                // register number and borrower name.
                LoanLogic.SetTransaction(new OtherTransaction()
                {
                    Type = "001",
                    Amount = billHdr.LoanAmount,
                    BillDate = billHdr.BillDate,
                    BillNo = SystemLogic.GetInvoiceNumberLoan1("001")[0],
                    Note = string.Format("Зээлийн үлдэгдэл бичилт({0} - {1})-{2} хүсэлтээс утга дамжиж байна.", billHdr.BillNo, billHdr.RegisterNo, borrower.Name),
                    BillHdrID = billHdr.BillHdrID,
                    TranID = tranId
                    
                }, false);
                #endregion Other Trans

                #region BillHisotry
                // The history row carries the loan amount as the payment with zero interest. It
                // takes its dates from the header. BeginDate.Value throws
                // InvalidOperationException when BeginDate is null, so the header must have a
                // begin date.
                PaymentHistory payment = new PaymentHistory()
                {
                    BillHdrID = billHdr.BillHdrID,
                    CreatedBy = StartupInfo.CurrentUser.UserID,
                    CreatedDate = now,
                    HistoryDate = billHdr.BillDate,
                    HistoryType = "УМ",
                    PaymentAmount = billHdr.LoanAmount,
                    PaymentInterestAmount = decimal.Zero,
                    BillMoney = billHdr.GiveBillMoney,
                    BeginDate = billHdr.BeginDate.Value,
                    EndDate = billHdr.EndDate,
                    TranID = tranId
                };

                dbContext.PaymentHistories.InsertOnSubmit(payment);
                #endregion BillHistory

                // Writes everything still pending. Complete follows only after this succeeds, so a
                // failed submit leaves nothing committed.
                dbContext.SubmitChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// Applies a batch of asset edits for one header, keyed on EntityStatus. ADDED rows are
        /// inserted live, REMOVED rows are soft-deleted with deleted stamps, and MODIFIED rows have
        /// their editable fields copied onto the stored row. Rows with any other status are
        /// skipped. Returns the header's live assets as read after the changes are submitted.
        /// </summary>
        public static List<BillAsset> SaveAssets(int billHdrId, List<BillAsset> billAssets)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                AxiomDataContext dbContext = new AxiomDataContext();
                DateTime now = DateTime.Now;

                #region Assets
                if (billAssets != null && billAssets.Count > 0)
                {
                    foreach (var asset in billAssets)
                    {
                        if (AutoConstants.STR_AUTO_DTL_STATUS_ADDED.Equals(asset.EntityStatus))
                        {
                            asset.BillHdrId = billHdrId;
                            asset.CreatedBy = StartupInfo.CurrentUser.UserID;
                            asset.CreatedDate = now;
                            asset.ModifiedBy = StartupInfo.CurrentUser.UserID;
                            asset.ModifiedDate = now;
                            asset.IsDeleted = 0;

                            dbContext.BillAssets.InsertOnSubmit(asset);
                        }
                        else if (AutoConstants.STR_AUTO_DTL_STATUS_REMOVED.Equals(asset.EntityStatus))
                        {
                            // First throws InvalidOperationException when no asset has that id, so
                            // a removed or modified entry must carry the id of a stored row.
                            var assetF = dbContext.BillAssets.First(a => a.BillAssetId == asset.BillAssetId);
                            if (assetF != null)
                            {
                                assetF.IsDeleted = 1;
                                assetF.DeletedBy = StartupInfo.CurrentUser.UserID;
                                assetF.DeletedDate = now;
                            }
                        }
                        else if (AutoConstants.STR_AUTO_DTL_STATUS_MODIFIED.Equals(asset.EntityStatus))
                        {
                            var assetF = dbContext.BillAssets.First(a => a.BillAssetId == asset.BillAssetId);
                            if (assetF != null)
                            {
                                assetF.AssetOrg = asset.AssetOrg;
                                assetF.AssetName = asset.AssetName;
                                assetF.AssetTypeName = asset.AssetTypeName;
                                // An edit sets IsDeleted back to 0, so modifying a previously
                                // removed asset makes it live again.
                                assetF.IsDeleted = 0;
                                assetF.ModifiedBy = StartupInfo.CurrentUser.UserID;
                                assetF.ModifiedDate = now;
                                assetF.AssetAmount = asset.AssetAmount;
                                assetF.AssetGerchilgeeNo = asset.AssetGerchilgeeNo;
                                assetF.AssetRealGerchilgeeNo = asset.AssetRealGerchilgeeNo;

                            }
                        }
                    }
                }
                #endregion Assets

                dbContext.SubmitChanges();

                // Read inside the scope after SubmitChanges, so the list already reflects this
                // batch's inserts, removals and edits.
                List<BillAsset> resultList = dbContext.BillAssets.Where(b => b.BillHdrId == billHdrId && b.IsDeleted == 0).ToList();

                ts.Complete();

                return resultList;
            }
        }

       
        /// <summary>
        /// Replaces a loan's payment schedule under a new contract and records how the loan amount
        /// changed. Schedule lines with null Status also produce a GraphicPayment row and are
        /// marked "004". A non-zero diffAmount records an other transaction and a bill history
        /// entry under the new transaction id. A direct SQL update then adjusts BillHdr.LoanAmount
        /// and EndDate. All of this happens in one TransactionScope.
        /// </summary>
        public static void ChangeGraphicSchedule(int billHdrId,
            BillContract billContract,
            List<PaymentSchedule> paymentSchedules, 
            decimal diffAmount, DateTime changedDate, bool isTodayDate)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                AxiomDataContext dbContext = new AxiomDataContext();
                DateTime now = DateTime.Now;
                // Transactions are dated now when isTodayDate is set and changedDate otherwise.
                // The contract's ContractDate is always changedDate.
                DateTime date = isTodayDate ? now : changedDate;

                int tranId = GetNextTranId(dbContext);

                // ToList()[0] throws ArgumentOutOfRangeException when the header id does not
                // exist.
                var hdr = dbContext.BillHdrs.Where(b => b.BillHdrID == billHdrId).ToList()[0];
                // The history snapshot is taken from the header before any change, and
                // AddBillHistory stores it below under tranId.
                var hdrHistory = LoanLogic.GetBillHdrHistoryFromHdr(hdr);
                // Keeps the header's current end date unless a schedule is supplied.
                DateTime endDate = hdr.EndDate;

                #region BillContract
                if (billContract != null)
                {
                    billContract.TranID = tranId;
                    billContract.CreatedBy = StartupInfo.CurrentUser.UserID;
                    billContract.CreatedDate = now;
                    billContract.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    billContract.ModifiedDate = now;
                    billContract.ContractDate = changedDate;
                    billContract.BillHdrID = billHdrId;

                    dbContext.BillContracts.InsertOnSubmit(billContract);
                }
                #endregion BillContract

                #region PaymentSchedules
                // Ends up holding the RateLoanAmount of the last null-status line processed,
                // because each such line overwrites it. With null-status lines rated 120 and then
                // 80, it ends at 80. It stays zero when no line has a null status.
                decimal oldRateAmount = decimal.Zero;
                if (paymentSchedules != null && paymentSchedules.Count > 0)
                {
                    dbContext.SubmitChanges();
                    foreach (PaymentSchedule ps in paymentSchedules)
                    {
                        ps.BillContractID = billContract.BillContractID;
                        ps.BillHdrID = billHdrId;
                        // ugtsulsen togloltuud bol update hiikguig haana.
                        if (ps.Status == null)
                        {
                            #region Graphic Payments
                            // The GraphicPayment copies the schedule line both as the required
                            // ("Must") values and as the paid values, with no loss days or amount.
                            // LoanAmount is the line's LoanAmount minus GiveLoanAmount, so 1000
                            // and 200 give 800.
                            GraphicPayment py = new GraphicPayment();

                            py.BillHdrID = billHdrId;
                            py.MustPaymentDate = ps.ScheduleDate;
                            py.MustLoanDay = ps.LoanDay;
                            py.MustLoanAmount = ps.LoanAmount;
                            py.MustGiveLoanAmount = ps.GiveLoanAmount;
                            py.MustRateLoanAmount = ps.RateLoanAmount;
                            py.MustTotalAmount = ps.TotalAmount;

                            py.LossDay = 0;
                            py.LossAmount = decimal.Zero;
                            py.PaymentDate = ps.ScheduleDate;
                            py.LoanDay = ps.LoanDay;
                            py.LoanAmount = ps.LoanAmount - ps.GiveLoanAmount;
                            py.GiveLoanAmount = ps.GiveLoanAmount;
                            py.RateLoanAmount = ps.RateLoanAmount;
                            py.TotalAmount = ps.TotalAmount;

                            py.TranID = tranId;

                            oldRateAmount = ps.RateLoanAmount;

                            // Only a positive difference is added to the line. With diffAmount 50,
                            // LoanAmount goes from 800 to 850 and AddedLoanAmount records the 50.
                            if (diffAmount > decimal.Zero)
                            {
                                py.AddedLoanAmount = diffAmount;
                                py.LoanAmount = py.LoanAmount + diffAmount;
                            }

                            py.CreatedBy = StartupInfo.CurrentUser.UserID;
                            py.CreatedDate = now;
                            py.ModifiedBy = StartupInfo.CurrentUser.UserID;
                            py.ModifiedDate = now;

                            dbContext.GraphicPayments.InsertOnSubmit(py);

                            // Marking the line keeps it from being treated as a null-status line
                            // again.
                            ps.Status = "004"; // ugtsuulsen
                            #endregion Graphic Payments
                        }
                    }

                    // Every line in the list is inserted under the new contract, including lines
                    // whose Status the caller had already set.
                    dbContext.PaymentSchedules.InsertAllOnSubmit(paymentSchedules);

                    // The new end date is the earliest ScheduleDate among lines with LoanDay above
                    // zero whose status equals the active constant. Lines dated 03-10 and 04-10
                    // give 03-10. Enumerable.Min throws InvalidOperationException when no line
                    // qualifies.
                    endDate = paymentSchedules.Where(p => p.LoanDay > 0 && AutoConstants.STR_LOAN_HISTORY_STATUS_ACTIVE.Equals(p.Status)).Min(p => p.ScheduleDate);
                }
                #endregion PaymentSchedules

                #region OtherTran
                // The sign of diffAmount picks the transaction type. The amount is always recorded
                // as a positive number, and a zero difference records neither a transaction nor a
                // history entry.
                if (diffAmount < decimal.Zero) // 004 - хасах
                {
                    // хасагдах

                    LoanLogic.SetTransaction(new OtherTransaction()
                    {
                        TranID = tranId,
                        BillHdrID = billHdrId,
                        Type = "004",
                        Amount = Math.Abs(diffAmount),
                        BillDate = date,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1("001")[0],
                        Note = string.Format("Хүүний хуваарь өөрчилсөн({0} - {1}), зээлийн хүү хасч 010 өөрчлөлт", hdr.BillNo, hdr.RegisterNo)

                    }, false);

                    // The history is stored under the same tranId and type code as the
                    // transaction, which lets DeleteBillHistory find and reverse them together.
                    LoanLogic.AddBillHistory(dbContext, hdrHistory, tranId, "004");
                }
                else if (diffAmount > decimal.Zero) // 006 - нэмэх
                {
                    // нэмэгдэх
                    LoanLogic.SetTransaction(new OtherTransaction()
                    {
                        TranID = tranId,
                        BillHdrID = billHdrId,
                        Type = "006",
                        Amount = diffAmount,
                        BillDate = date,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1("001")[0],
                        Note = string.Format("Хүүний хуваарь өөрчилсөн({0} - {1}), зээлийн хүү нэмсэн 012 өөрчлөлт", hdr.BillNo, hdr.RegisterNo)

                    }, false);

                    LoanLogic.AddBillHistory(dbContext, hdrHistory, tranId, "006");
                }
                #endregion OtherTran

                #region StatusTran
                // Runs when the last null-status line had a positive rate amount, and records a
                // further type "004" transaction for that amount under the same tranId.
                if (oldRateAmount > decimal.Zero)
                {
                    LoanLogic.SetTransaction(new OtherTransaction()
                    {
                        TranID = tranId,
                        Type = "004",
                        Amount = oldRateAmount,
                        BillDate = date,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1("001")[0],
                        BillHdrID = billHdrId,
                        Note = string.Format("Ugtsargaa zogsooson({0} - {1}), xuunii tom dun baar ungu shiljuulsen, uyijuulsen 004 gj status buyu shiljuulne.", hdr.BillNo, hdr.RegisterNo)

                    }, false);
                }
                #endregion StatusTran

                #region BillHdr Change EndDate
                // ExecuteCommand runs the update immediately on the database rather than through
                // pending changes. A difference of -300 subtracts 300, and a difference of 0
                // leaves LoanAmount as it is but still sets EndDate to the endDate worked out
                // above.
                if (diffAmount <= decimal.Zero)
                {
                    dbContext.ExecuteCommand("Update BillHdr set LoanAmount = LoanAmount-{1}, EndDate = {3} where BillHdrID = {0}", billHdrId, Math.Abs(diffAmount), changedDate, endDate);
                }
                else
                {
                    dbContext.ExecuteCommand("Update BillHdr set LoanAmount = LoanAmount+{1}, EndDate = {3} where BillHdrID = {0}", billHdrId, diffAmount, changedDate, endDate);
                }
                #endregion BillHdr Change EndDate

                dbContext.SubmitChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// Fetches the next transaction id from the database function on the caller's context, so
        /// it uses the same connection as the caller's work. Returns 0 when the query yields no
        /// row.
        /// </summary>
        public static int GetNextTranId(AxiomDataContext context)
        {
            List<int> tranId = context.ExecuteQuery<int>("Select dbo.fnc_GetNextTranId()").ToList();
            if (tranId != null && tranId.Count > 0)
            {
                return tranId[0];
            }

            return 0;
        }

        /// <summary>
        /// Lists loan requests in a date range, joined with their header and borrower, newest
        /// request first.
        /// </summary>
        public static List<LoanRequestData> GetRequestList(string status, DateTime beginDate, DateTime endDate)
        {
            AxiomDataContext dbContext = new AxiomDataContext();

            // func is a plain delegate rather than an expression, so Where(func) filters in memory
            // after the request rows are loaded. The joins below then run as LINQ to Objects. The
            // lambda captures the variables themselves, so it sees the normalized dates assigned
            // next.
            Func<BillHdrRequest, bool> func = (t) =>
                    t.RequestDate >= beginDate &&
                    t.RequestDate <= endDate
                    ;

            // Widens the range to whole days: a begin of 14:20 on the 3rd becomes 00:00:00, and an
            // end of 09:00 on the 10th becomes 23:59:59.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);
            // 2025-01-13 Урт хугацаа болгохыг зөвшөөрсөн учир
            if (endDate.Year == DateTime.Today.Year)
            {
                if (endDate.Month == DateTime.Today.Month)
                {
                    // The nested checks together test whether the end date is today. If so, the
                    // range is pushed three months ahead, so an end of today's 23:59:59 reaches
                    // the same day three months later and also picks up requests dated after
                    // today.
                    if (endDate.Day == DateTime.Today.Day)                    
                    {
                        endDate = endDate.AddMonths(3);
                    }
                }
            }

            // Both joins are inner joins, so a request without a matching header or without a
            // borrower whose RegNo equals its RegisterNo is left out. A RegNo shared by several
            // borrowers repeats the request once per borrower.
            var listUnion =
                (from r in dbContext.BillHdrRequest.Where(func)
                 join c in dbContext.BillHdrs on r.BillHdrID equals c.BillHdrID
                 select new LoanRequestData()
                 {
                     // The first projection carries the request and header fields forward so that
                     // the second join can add borrower fields by register number.
                     BillHdrRequestID = r.BillHdrRequestID,
                     BillHdrID = r.BillHdrID,
                     RequestDate = r.RequestDate,
                     RequestNo = r.RequestNo,
                     Status = r.RequestStatus,
                     TranID = r.TranId,
                     BillNo = c.BillNo,
                     BorrowerRegNo = r.RegisterNo,

                     CostAmount = c.Cost,
                     LoanAmount = c.LoanAmount,
                     GoodsName = c.GoodsName
                 })
                .Join(dbContext.Borrowers, request => request.BorrowerRegNo, borrower => borrower.RegNo, (request, borrower) =>
                new LoanRequestData()
                {
                    BillHdrRequestID = request.BillHdrRequestID,
                    BillHdrID = request.BillHdrID,
                    RequestDate = request.RequestDate,
                    RequestNo = request.RequestNo,
                    Status = request.Status,
                    TranID = request.TranID,
                    BillNo = request.BillNo,
                    BorrowerRegNo = request.BorrowerRegNo,

                    CostAmount = request.CostAmount,
                    LoanAmount = request.LoanAmount,
                    GoodsName = request.GoodsName,

                    BorrowerFirstName = borrower.Name,
                    BorrowerLastName = borrower.LastName,
                    BorrowerFullName = (!string.IsNullOrEmpty(borrower.LastName) ? borrower.LastName.Substring(0, 1) : "") + ". " + borrower.Name,
                    BorrowerPhone = borrower.Phone1 + (!string.IsNullOrEmpty(borrower.Phone2) ? " / " + borrower.Phone2 : string.Empty)
                })
                .OrderByDescending(t => t.RequestDate)
                ;

            // Runs the whole pipeline and materializes it.
            return listUnion.ToList();
        }

        /// <summary>
        /// Loads everything shown for one loan request. First throws when the header, its request
        /// or any contract is missing, and ToList()[0] throws when no borrower has the header's
        /// RegisterNo. The picture may come back null.
        /// </summary>
        public static LoanRequestInfo GetRequestInfo(int billHdrID)
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            LoanRequestInfo requestInfo = new LoanRequestInfo();

            var billHdr = dbContext.BillHdrs.First(b => b.BillHdrID == billHdrID);
            var borrower = dbContext.Borrowers.Where(b => b.RegNo == billHdr.RegisterNo).ToList()[0];

            requestInfo.Borrower = borrower;

            var billHdrRequest = dbContext.BillHdrRequest.First(r => r.BillHdrID == billHdrID);
            var contactList = dbContext.BillHdrContacts.Where(r => r.HdrRequestId == billHdrRequest.BillHdrRequestID).ToList();
            var picture = dbContext.BorrowerPicture.Where(r => r.RequestId == billHdrRequest.BillHdrRequestID).FirstOrDefault();

            // This is whichever contract First returns without ordering. FinishDate, by contrast,
            // comes from the contract with the highest id.
            var billContract = dbContext.BillContracts.First(r => r.BillHdrID == billHdrID);
            var billCars = dbContext.BillCars.Where(b => b.BillHdrId == billHdrID).ToList();
            var billAssets = dbContext.BillAssets.Where(b => b.BillHdrId == billHdrID && b.IsDeleted == 0).ToList();
            // The schedules are read only to set StartDate and are not placed on the result.
            var paymentSchedules = dbContext.PaymentSchedules.Where(p => p.BillHdrID == billHdrID).OrderBy(p => p.ScheduleDate).ToList();

            // StartDate is the second schedule date in date order across all contracts. Dates
            // 01-05, 02-05 and 03-05 give 02-05, and with fewer than two lines StartDate is not
            // set.
            if (paymentSchedules != null && paymentSchedules.Count > 1)
            {
                requestInfo.StartDate = paymentSchedules[1].ScheduleDate;
            }

            // The contract with the highest BillContractID is taken as the latest. FinishDate
            // becomes the last ScheduleDate among that contract's lines, or stays unset when it
            // has none.
            var lastContractIds = dbContext.BillContracts.Where(c => c.BillHdrID == billHdrID).OrderByDescending(c => c.BillContractID).ToList();
            if (lastContractIds != null && lastContractIds.Count > 0)
            {
                int lastContractId = lastContractIds[0].BillContractID;
                var finishSchedules = dbContext.PaymentSchedules.Where(p => p.BillHdrID == billHdrID && p.BillContractID == lastContractId);
                if (finishSchedules != null && finishSchedules.Any())
                {
                    DateTime finishDate = finishSchedules.Max(p => p.ScheduleDate);
                    requestInfo.FinishDate = finishDate;
                }
            }

            requestInfo.BillHdr = billHdr;
            requestInfo.BillHdrRequest = billHdrRequest;
            requestInfo.BillHdrContacts = contactList;
            requestInfo.BorrowerPicture = picture;
            requestInfo.BillContract = billContract;
            requestInfo.BillCars = billCars;
            requestInfo.BillAssets = billAssets;

            return requestInfo;
        }

        /// <summary>
        /// Returns the header, its most recently created contract and that contract's schedule
        /// lines in date order. billContracts[0] throws ArgumentOutOfRangeException when the header
        /// has no contract, and First throws when the header is missing.
        /// </summary>
        public static LoanRequestInfo GetLoanInfo(int billHdrID)
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            LoanRequestInfo requestInfo = new LoanRequestInfo();
            var billHdr = dbContext.BillHdrs.First(b => b.BillHdrID == billHdrID);
            var billContracts = dbContext.BillContracts.Where(c => c.BillHdrID == billHdrID).OrderByDescending(c => c.CreatedDate).ToList();

            int lastContractId = billContracts[0].BillContractID;
            var paymentSchedules = dbContext.PaymentSchedules.Where(p => p.BillHdrID == billHdrID && p.BillContractID == lastContractId).OrderBy(p => p.ScheduleDate).ToList();

            // As in GetRequestInfo, StartDate is the second schedule date, but only that
            // contract's lines are counted here.
            if (paymentSchedules != null && paymentSchedules.Count > 1)
            {
                requestInfo.StartDate = paymentSchedules[1].ScheduleDate;
            }

            requestInfo.BillHdr = billHdr;
            requestInfo.BillContract = billContracts[0];
            requestInfo.PaymentSchedules = paymentSchedules;

            return requestInfo;
        }

        /// <summary>
        /// Reverses one transaction on a header. It deletes the contracts, graphic payments, other
        /// transactions, payment histories and bill details carrying that tranId, and reactivates
        /// the schedule lines the graphic payments covered. It then raises daily alerts based on
        /// the history status and restores the header from the history snapshot. A missing header
        /// does nothing, while a header with no history for the tranId throws.
        /// </summary>
        public static void DeleteBillHistory(int billHdrId, int tranId)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                DateTime now = DateTime.Now;
                AxiomDataContext dbContext = new AxiomDataContext();

                var hdr = dbContext.BillHdrs.Where(b => b.BillHdrID == billHdrId).ToList();
                if (hdr.Count > 0)
                {
                    var histories = dbContext.BillHdrHistories.Where(h => h.BillHdrID == billHdrId && h.TranID == tranId).ToList();
                    if (histories.Count > 0)
                    {
                        BillHdr hdrF = hdr[0];
                        DateTime endDateF = hdrF.EndDate;

                        BillHdrHistories historyFirst = histories[0];
                        // The first history row's status decides which alerts are raised below.
                        string status = historyFirst.HistoryStatus;

                        // These remain deferred queries, so each Count and each DeleteAllOnSubmit
                        // runs a fresh query against the database.
                        var otherTrans = dbContext.OtherTransactions.Where(o => o.BillHdrID == billHdrId && o.TranID == tranId);
                        var payments = dbContext.PaymentHistories.Where(p => p.BillHdrID == billHdrId && p.TranID == tranId);
                        var details = dbContext.BillDtls.Where(d => d.BillHdrID == billHdrId && d.TranID == tranId);
                        var graphics = dbContext.GraphicPayments.Where(g => g.BillHdrID == billHdrId && g.TranID == tranId);

                        // When no contract carries this tranId, every contract of the header is
                        // taken instead, latest CreatedDate first, and none of them is deleted.
                        // Only this fallback list is used to locate the schedule lines below.
                        var contracts = dbContext.BillContracts.Where(c => c.BillHdrID == billHdrId && c.TranID == tranId).ToList();
                        if (contracts == null || contracts.Count == 0)
                        {
                            var allContracts = dbContext.BillContracts.Where(c => c.BillHdrID == billHdrId);
                            var allContractsOrder = allContracts.OrderByDescending(c => c.ContractDate);

                            contracts = allContractsOrder.OrderByDescending(c => c.CreatedDate).ToList();
                        }
                        else
                        {
                            dbContext.BillContracts.DeleteAllOnSubmit(contracts);
                        }

                        if (graphics != null && graphics.Count() > 0)
                        {
                            if (contracts != null && contracts.Count > 0)
                            {
                                // The lines to reactivate belong to this contract and fall on a
                                // date that matches some graphic payment's MustPaymentDate.
                                // Graphics due 03-10 and 04-10 reactivate exactly those two lines.
                                BillContract contractF = contracts[0];

                                List<DateTime> dates = graphics.Select(g => g.MustPaymentDate).ToList();
                                var paymentSchedulesF = dbContext.PaymentSchedules.Where(p => p.BillHdrID == billHdrId && p.BillContractID == contractF.BillContractID && dates.Contains(p.ScheduleDate));

                                if (paymentSchedulesF != null && paymentSchedulesF.Count() > 0)
                                {
                                    foreach (PaymentSchedule ps in paymentSchedulesF)
                                    {
                                        ps.Status = AutoConstants.STR_LOAN_HISTORY_STATUS_ACTIVE; // ugtsuulsen
                                    }
                                }
                            }

                            // The graphic payments are only queued for deletion here. The deletes
                            // run with SubmitChanges.
                            dbContext.GraphicPayments.DeleteAllOnSubmit(graphics);
                        }

                        if (otherTrans != null && otherTrans.Count() > 0)
                        {
                            dbContext.OtherTransactions.DeleteAllOnSubmit(otherTrans);
                        }

                        if (payments != null && payments.Count() > 0)
                        {
                            dbContext.PaymentHistories.DeleteAllOnSubmit(payments);
                        }

                        if (details != null && details.Count() > 0)
                        {
                            dbContext.BillDtls.DeleteAllOnSubmit(details);
                        }

                        #region LoanDailyAlert
                        // The transaction date is the BillDate of the first other transaction for
                        // this tranId, falling back to the history's BillDate. The deletes queued
                        // above are still pending, so the query still finds those rows.
                        DateTime transDate = DateTime.Now;
                        if (otherTrans.Count() > 0)
                        {
                            transDate = otherTrans.ToList()[0].BillDate;
                        }
                        else
                        {
                            transDate = historyFirst.BillDate;
                        }

                        DateTime histDate = historyFirst.EndDate;
                        // Dates become yyyymmdd integers, so 2024-03-10 turns into 20240310 and
                        // only the day is compared.
                        int histDateNumber = histDate.Year * 10000 + histDate.Month * 100 + histDate.Day;
                        int transDateNumber = transDate.Year * 10000 + transDate.Month * 100 + transDate.Day;

                        // Contains matches any status that includes "004", while the exact test
                        // below separates "004" itself from longer statuses. In both cases, a
                        // history end date after the transaction date raises alert "004", an equal
                        // date raises "019", and an earlier date raises neither.
                        if (status.Contains("004"))
                        {
                            if (histDateNumber > transDateNumber)
                            {
                                LoanLogic.SetLoanDailyAlert("004", histDate);
                            }
                            else if (histDateNumber == transDateNumber)
                            {
                                // nuhcul zasaltuudad orj baigaa bol zasaltiig neelttei uldeene gesen ug, zasaltiin anhnii uldegdel
                                LoanLogic.SetLoanDailyAlert("019", histDate);
                            }

                            if ("004".Equals(status))
                            {
                                LoanLogic.SetLoanDailyAlert("007", hdrF.EndDate); // zeelijin dunguiig bolgono.
                                LoanLogic.SetLoanDailyAlert("008", transDate); // shiljuulson ug
                            }
                            else
                            {
                                LoanLogic.SetLoanDailyAlert("009", transDate); // uyjuulsen ug
                            }
                        }
                        else if ("014".Equals(status))
                        {
                            // For status "014", alerts are raised only when bill details existed
                            // under this tranId.
                            if (details != null && details.Count() > 0)
                            {
                                if (histDateNumber > transDateNumber)
                                {
                                    LoanLogic.SetLoanDailyAlert("004", histDate);
                                }
                                else if (histDateNumber == transDateNumber)
                                {
                                    // nuhcul zasaltuudad orj baigaa bol zasaltiig neelttei uldeene gesen ug, zasaltiin anhnii uldegdel
                                    LoanLogic.SetLoanDailyAlert("019", histDate);
                                }

                                LoanLogic.SetLoanDailyAlert("011", transDate); // ezemshigch
                            }
                        }
                        else if ("006".Equals(status))
                        {
                            LoanLogic.SetLoanDailyAlert("009", transDate); // uyjuulsen ug
                        }
                        else if ("013".Equals(status))
                        {
                            LoanLogic.SetLoanDailyAlert("024", transDate); // nemelt, shataltsan
                        }
                        #endregion LoanDailyAlert

                        // Copies the saved values from the first history row back onto the tracked
                        // header, so the restore is committed by the same SubmitChanges as the
                        // deletes.
                        LoanLogic.GetBillHdrFromHistory(histories[0], hdrF);

                        dbContext.SubmitChanges();
                        ts.Complete();

                        // Runs with the transaction date once the rollback work has been submitted
                        // and marked complete.
                        LoanLogic.CalcProcedure(transDate);
                    }
                    else
                    {
                        // Thrown inside the scope, so no pending change is committed.
                        throw new Exception("Сонгосон гүйлгээ олдсонгүй!");
                    }
                }
            }
        }

        

        /// <summary>
        /// Builds the dashboard counters from headers whose status is confirmed or the UYJUULSEN
        /// constant. A header counts as active when its end date is today or later and as overdue
        /// otherwise, and overdue headers are split into four age levels. The method also counts
        /// contact reminders due today, and returns all figures as one HashMap under fixed keys.
        /// </summary>
        public static CustomCollection GetDashboardStatusInfo()
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            DateTime today = DateTime.Now;
            // The queries rebuild EndDate as year*10000 + month*100 + day, so this number must use
            // the same yyyymmdd form to compare correctly.
            int todayNumber = Base.Util.Tools.DateToNumber(today);
            string[] activeStatus = { AutoConstants.STR_AUDIT_STATUS_CONFIRMED, AutoConstants.STR_AUDIT_STATUS_UYJUULSEN };

            var allCount =
                 (
                     from d in dbContext.BillHdrs
                     where activeStatus.Contains(d.Status)
                     select d
                 ).Count();

            var activeCount =
                (from d in dbContext.BillHdrs
                 where activeStatus.Contains(d.Status) &&
                 (d.EndDate.Year * 10000 + d.EndDate.Month * 100 + d.EndDate.Day) >= todayNumber
                 select d).Count();
            // The two counts share the same status filter, so their difference is exactly the
            // headers whose end date is before today.
            var overdueCount = allCount - activeCount;

            // The overdue headers are loaded into memory because the Tools.DateDiffDay calls below
            // are not translated to SQL.
            var allActiveList =
                (from d in dbContext.BillHdrs
                 where activeStatus.Contains(d.Status) &&
                 (d.EndDate.Year * 10000 + d.EndDate.Month * 100 + d.EndDate.Day) < todayNumber
                 select d).ToList();

            // The levels split the DateDiffDay value into up to 5, above 5 up to 10, above 10 up
            // to 30, and above 30. Together they cover every overdue row exactly once, so a value
            // of 8 lands only in the second level.
            var dbListFirstLevel = allActiveList.Where(t => Tools.DateDiffDay(t.EndDate, today) <= 5);
            int firstLevel = dbListFirstLevel.Count();

            var dbListSecondLevel = allActiveList.Where(t => Tools.DateDiffDay(t.EndDate, today) > 5 && !(Tools.DateDiffDay(t.EndDate, today) > 10));
            int secondLevel = dbListSecondLevel.Count();

            var dbListThirdLevel = allActiveList.Where(t => Tools.DateDiffDay(t.EndDate, today) > 10 && !(Tools.DateDiffDay(t.EndDate, today) > 30));
            int thirdLevel = dbListThirdLevel.Count();

            var dbListFourthLevel = allActiveList.Where(t => Tools.DateDiffDay(t.EndDate, today) > 30);
            int fourthLevel = dbListFourthLevel.Count();

            // Counts contact records flagged to show a warning whose re-contact day is today.
            // Records without a ReContactDate are excluded.
            var dbListCount =
                (from c in dbContext.ContactInfos
                 where AutoConstants.STR_DB_YES.Equals(c.ShowWarning) &&
                 c.ReContactDate.HasValue &&
                 (c.ReContactDate.Value.Year * 10000 + c.ReContactDate.Value.Month * 100 + c.ReContactDate.Value.Day) == todayNumber

                 select c).Count();


            // Callers read the figures from the map stored at index 0 of the collection, using the
            // string keys below.
            CustomCollection cc = new CustomCollection();
            HashMap result = new HashMap();

            result.Put("ALL_COUNT", allCount);
            result.Put("ACTIVE_COUNT", activeCount);
            result.Put("OVERDUE_COUNT", overdueCount);
            result.Put("ACTIVE_FIRST_LEVEL_COUNT", firstLevel);
            result.Put("ACTIVE_SECOND_LEVEL_COUNT", secondLevel);
            result.Put("ACTIVE_THIRD_LEVEL_COUNT", thirdLevel);
            result.Put("ACTIVE_FOURTH_LEVEL_COUNT", fourthLevel);
            result.Put("ACTIVE_TODAY_COUNT", dbListCount);

            cc.SetObject(0, result);

            return cc;
        }



        /// <summary>
        /// Builds the template-to-goods-group grid: one row per template with four goods group
        /// slots. Groups are taken in name order. The first four fill slots 1 to 4, and any further
        /// group advances idx past 4 so it gets no slot but is still returned in GoodsGroups.
        /// Rethrows any exception unchanged.
        /// </summary>
        public static TemplateConfigurationData GetTemplateByGroups()
        {
            TemplateConfigurationData configData = new TemplateConfigurationData();
            List<TemplateByGroupData> dataSource = new List<TemplateByGroupData>();
            List<GoodsGroup> goodsGroups = new List<GoodsGroup>();
            try
            {
                AxiomDataContext dbContext = new AxiomDataContext();
                var list =
                    from t in dbContext.Templates
                    select new TemplateByGroupData()
                    {
                        TemplateId = t.Id,
                        TemplateName = t.Name,
                        TemplateDisplayName = t.DisplayName,
                        GoodsGroupId1 = 0,
                        GoodsGroupId2 = 0,
                        GoodsGroupId3 = 0,
                        GoodsGroupId4 = 0
                    };
                dataSource = list.ToList();
                List<Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup> templateByGroups =
                    dbContext.TemplateByGroups.ToList();
                var goodsGroupList =
                    from g in dbContext.GoodsGroups
                    orderby g.Name
                    select g;
                goodsGroups = goodsGroupList.ToList();

                // idx counts groups in name order, so the third group by name always lands in slot
                // 3.
                int idx = 1;
                int goodsGroup1 = 0;
                int goodsGroup2 = 0;
                int goodsGroup3 = 0;
                int goodsGroup4 = 0;
                foreach (GoodsGroup group in goodsGroups)
                {
                    // Links are matched by template name, not by template id.
                    var selectedTemplates = templateByGroups.Where(t => t.GoodsGroupId == group.GoodsGroupID)
                        .Select(t => t.TemplateName).ToList();
                    if (selectedTemplates != null && selectedTemplates.Count > 0)
                    {
                        // Sets the slot's checked flag on every template row linked to this group.
                        var datasourceF = dataSource.Where(t => selectedTemplates.Contains(t.TemplateName)).ToList();
                        switch (idx)
                        {
                            case 1:
                                datasourceF.ForEach(t => t.CheckedGoodsGroupId1 = true);
                                break;
                            case 2:
                                datasourceF.ForEach(t => t.CheckedGoodsGroupId2 = true);
                                break;
                            case 3:
                                datasourceF.ForEach(t => t.CheckedGoodsGroupId3 = true);
                                break;
                            case 4:
                                datasourceF.ForEach(t => t.CheckedGoodsGroupId4 = true);
                                break;
                        }
                    }

                    switch (idx)
                    {
                        case 1:
                            goodsGroup1 = group.GoodsGroupID;
                            break;
                        case 2:
                            goodsGroup2 = group.GoodsGroupID;
                            break;
                        case 3:
                            goodsGroup3 = group.GoodsGroupID;
                            break;
                        case 4:
                            goodsGroup4 = group.GoodsGroupID;
                            break;
                    }

                    idx++;
                }

                // Every row gets the same four slot ids. With only three groups, for example,
                // GoodsGroupId4 stays 0 on every row.
                foreach (var data in dataSource)
                {
                    data.GoodsGroupId1 = goodsGroup1;
                    data.GoodsGroupId2 = goodsGroup2;
                    data.GoodsGroupId3 = goodsGroup3;
                    data.GoodsGroupId4 = goodsGroup4;
                }

                configData.Datas = dataSource;
                configData.GoodsGroups = goodsGroups;
            }
            catch (Exception ex)
            {
                throw;
            }

            return configData;
        }

        /// <summary>
        /// Writes back the grid from GetTemplateByGroups. For each row it drops every existing link
        /// for that template name and adds one link per checked slot. It then inserts or updates
        /// the goods group details, and commits it all with one SubmitChanges inside a
        /// TransactionScope.
        /// </summary>
        public static void SetTemplateGoodsGroup(List<TemplateByGroupData> datasource, List<GoodsGroupDetailData> goodsGroupDetailDatas)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                DateTime now = DateTime.Now;
                AxiomDataContext dbContext = new AxiomDataContext();
                var deleteList = new List<Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup>();
                var insertList = new List<Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup>();

                foreach (var data in datasource)
                {
                    string templateName = data.TemplateName;
                    var templateByGroups =
                        dbContext.TemplateByGroups.Where(t => t.TemplateName.Equals(templateName)).ToList();
                    if (templateByGroups != null && templateByGroups.Count > 0)
                    {
                        // All old links for the name are removed, so a slot left unchecked ends up
                        // with no link.
                        deleteList.AddRange(templateByGroups);
                    }

                    // Each checked slot adds a link using the slot's own group id, so a row
                    // checked in slots 1 and 3 yields two links.
                    if (data.CheckedGoodsGroupId1)
                    {
                        var template = new Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup();
                        template.TemplateName = templateName;
                        template.GoodsGroupId = data.GoodsGroupId1;
                        insertList.Add(template);
                    }

                    if (data.CheckedGoodsGroupId2)
                    {
                        var template = new Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup();
                        template.TemplateName = templateName;
                        template.GoodsGroupId = data.GoodsGroupId2;
                        insertList.Add(template);
                    }

                    if (data.CheckedGoodsGroupId3)
                    {
                        var template = new Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup();
                        template.TemplateName = templateName;
                        template.GoodsGroupId = data.GoodsGroupId3;
                        insertList.Add(template);
                    }

                    if (data.CheckedGoodsGroupId4)
                    {
                        var template = new Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup();
                        template.TemplateName = templateName;
                        template.GoodsGroupId = data.GoodsGroupId4;
                        insertList.Add(template);
                    }
                }
                
                if (deleteList.Count > 0)
                {
                    dbContext.TemplateByGroups.DeleteAllOnSubmit(deleteList);
                }

                if (insertList.Count > 0)
                {
                    dbContext.TemplateByGroups.InsertAllOnSubmit(insertList);
                }

                // A DetailId of 0 means a new detail to insert. Any other value updates that
                // stored detail.
                if (goodsGroupDetailDatas != null)
                {
                    foreach (var data in goodsGroupDetailDatas)
                    {
                        if (data.DetailId == 0)
                        {
                            var detail = new Super.Account.Manager.Entity.Loan.Auto.GoodsGroupDetail();
                            detail.GoodsGroupId = data.GoodsGroupId;
                            detail.PrefixBillNo = data.PrefixBillNo;
                            detail.FormatBillNo = data.FormatBillNo;
                            detail.IsAuto = data.IsAuto;
                            detail.LoanType = data.LoanType;
                            detail.CreatedBy = StartupInfo.CurrentUser.UserID;
                            detail.CreatedDate = now;
                            detail.ModifiedBy = StartupInfo.CurrentUser.UserID;
                            detail.ModifiedDate = now;

                            dbContext.GoodsGroupDetails.InsertOnSubmit(detail);
                        }
                        else
                        {
                            // First throws InvalidOperationException when no detail has that id,
                            // so a non-zero DetailId must refer to a stored row.
                            var detailF = dbContext.GoodsGroupDetails.First(d => d.Id == data.DetailId);
                            if (detailF != null)
                            {
                                detailF.FormatBillNo = data.FormatBillNo;
                                detailF.PrefixBillNo = data.PrefixBillNo;
                                detailF.IsAuto = data.IsAuto;
                                detailF.LoanType = data.LoanType;
                                detailF.ModifiedBy = StartupInfo.CurrentUser.UserID;
                                detailF.ModifiedDate = now;
                            }
                        }
                    }
                }

                // Deletes, inserts and detail changes all go out together. Because Complete
                // follows, they commit as one unit.
                dbContext.SubmitChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// Returns the templates linked to a goods group, joined on template name and sorted by
        /// DisplayName. A template linked to the group more than once appears once per link.
        /// </summary>
        public static List<TemplateData> GetTemplatesByGroup(int goodsGroupId)
        {
            List<TemplateData> templateDatas = new List<TemplateData>();
            AxiomDataContext dbContext = new AxiomDataContext();

            var datas =
                from gt in dbContext.TemplateByGroups
                join t in dbContext.Templates on gt.TemplateName equals t.Name
                where gt.GoodsGroupId == goodsGroupId
                select new TemplateData()
                {
                    Id = t.Id,
                    Name = t.Name,
                    DisplayName = t.DisplayName
                };

            return datas.OrderBy(t => t.DisplayName).ToList<TemplateData>();
        }

        /// <summary>
        /// Pairs each goods group with each of its details through a group join, and rethrows any
        /// exception unchanged.
        /// </summary>
        public static List<GoodsGroupDetailData> GetGoodsGroupDetailDatas()
        {
            List<GoodsGroupDetailData> detailDatas = new List<GoodsGroupDetailData>();
            try
            {
                AxiomDataContext dbContext = new AxiomDataContext();

                var groups = dbContext.GoodsGroups;
                var groupDetails = dbContext.GoodsGroupDetails;
                var datas =
                    from g in groups
                    join d in groupDetails on g.GoodsGroupID equals d.GoodsGroupId into details
                    select new 
                    {
                        GoodsGroup = g,
                        GroupDetails = details
                    };
                
                // DefaultIfEmpty keeps groups that have no details, passing null as the detail, so
                // every goods group yields at least one entry.
                detailDatas = datas.SelectMany(detail => detail.GroupDetails.DefaultIfEmpty(), (g, d) => new GoodsGroupDetailData(g.GoodsGroup, d)).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }

            return detailDatas;
        }

        /// <summary>
        /// Materializes the rows returned by the context's GetAutoDashboardByDate call.
        /// </summary>
        public static List<AutoDashboardByDate> GetDashboardByDate()
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            return dbContext.GetAutoDashboardByDate().ToList();
        }

        /// <summary>
        /// Materializes the rows returned by the context's GetDashboardLoanListByDate call.
        /// </summary>
        public static List<AutoDashboardLoanList> GetDashboardLoanListByDate()
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            return dbContext.GetDashboardLoanListByDate().ToList();
        }

        /// <summary>
        /// Passes reportDate to the context's GetReportSeasonLoanInfo call and materializes the
        /// rows it returns.
        /// </summary>
        public static List<ReportSeasonLoanData> GetReportSeasonLoanInfo(DateTime reportDate)
        {
            AxiomDataContext dbContext = new AxiomDataContext();
            return dbContext.GetReportSeasonLoanInfo(reportDate).ToList();
        }
    }
}
