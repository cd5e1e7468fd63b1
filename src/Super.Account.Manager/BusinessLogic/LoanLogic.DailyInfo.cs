/*
 * Saves loan settings and reads daily cash summaries and today's alert figures. SetConfigurations
 * queues every change on one data context inside a TransactionScope. That covers key/value
 * settings, invoice numbering, interest configs with history, goods groups and loan times. It
 * writes them in a single SubmitChanges call, then reloads the static Configuration caches. The
 * read methods each open their own context. SetTransactionEntry runs SetTransaction and
 * CalcProcedure under one scope, so both commit together or neither does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Properties;
using System.Transactions;
using Super.Account.Manager.Common;
using Super.Base.Util;
using Tools = Super.Base.Util.Tools;
using System.Data;

namespace Super.Account.Manager.BusinessLogic
{
	public partial class LoanLogic
	{
		/// <summary>
		/// Only configurations is required. Passing null for list, goodsGroup or loanTime leaves
		/// that table untouched.
		/// </summary>
		public static void SetConfigurations(Dictionary<string, object> configurations, List<InterestConfigData> list, List<GoodsGroup> goodsGroup = null, List<LoanTime> loanTime = null)
		{
			using (TransactionScope tran = new TransactionScope())
			{
				AxiomDataContext db = new AxiomDataContext();

				var today = DateTime.Now;

				foreach (var entry in configurations)
				{
					// Invoice keys update the InvoiceNumbers table instead of LoanConfigurations.
					// "_PREFIX" keys are skipped here, because they are read through their counter
					// key.
					if (entry.Key.StartsWith("LOAN_NEW_INVOICE"))
					{
						if (!entry.Key.Contains("_PREFIX"))
                        {

                            // "LOAN_NEW_INVOICE" maps to InvID "F". Any other key with that start
                            // and no "_PREFIX", such as "LOAN_NEW_INVOICE_X", maps to "02".
                            var invID = entry.Key == "LOAN_NEW_INVOICE" ? "F" : "02";
                            var invoiceConfig = db.InvoiceNumbers
                                .Where(c => c.InvID == invID).ToList();
                            if (invoiceConfig.Count > 0)
                            {
                                // Only the first matching row changes. When the prefix key is
                                // absent, prefix is null and string.Empty + null stores "".
                                var last = Tools.ConvertUniversal<int>(entry.Value);
                                configurations.TryGetValue(entry.Key + "_PREFIX", out object prefix);

                                invoiceConfig[0].Prefix = string.Empty + prefix;
                                invoiceConfig[0].Last = last;
                            }
                        }
						continue;
					}

					// Other keys are upserted. Values are compared as strings, so the modified
					// fields are stamped only when the text actually changes.
					var detail = db.LoanConfigurations.Where(c => c.ConfigurationID == entry.Key).ToList();

					if (detail.Count > 0)
					{
						if (!(string.Empty + entry.Value).Equals(detail[0].Value))
						{
							detail[0].Value = string.Empty + entry.Value;
							detail[0].ModifiedBy = StartupInfo.CurrentUser.UserID;
							detail[0].ModifiedDate = today;
						}
					}
					else
					{
						db.LoanConfigurations.InsertOnSubmit(new LoanConfiguration()
						{
							ConfigurationID = entry.Key,
							Value = string.Empty + entry.Value,
							Name = entry.Key,

							CreatedBy = StartupInfo.CurrentUser.UserID,
							CreatedDate = today,
							ModifiedBy = StartupInfo.CurrentUser.UserID,
							ModifiedDate = today
						});
					}
				}

				// Every current interest row is copied into history with EffectiveEndDate set to
				// today. The table is then emptied and refilled from list. This replaces the whole
				// table; it does not merge rows.
				if (list != null)
				{
					//添加貨品利息配置歷史記錄
					List<InterestConfigHistory> insert = (from c in db.InterestConfigs.ToList() select new InterestConfigHistory()
					{
						StartMonth = c.StartMonth,
						StartDay = c.StartDay,
						EndMonth = c.EndMonth,
						EndDay = c.EndDay,
						Interval = c.Interval,
						IntervalType = c.IntervalType,
						InterestMonth = c.InterestMonth,
						InterestDay = c.InterestDay,
						EffectiveEndDate = today,
						CreatedBy = StartupInfo.CurrentUser.UserID,
						CreatedDate = today,
						ModifiedBy = StartupInfo.CurrentUser.UserID,
						ModifiedDate = today
					}).ToList();

					db.InterestConfigHistories.InsertAllOnSubmit(insert);
					db.InterestConfigs.DeleteAllOnSubmit(db.InterestConfigs);
					// Rows whose InterestConfigID is "New" are dropped and never inserted.
					list = list.Where(c => c.InterestConfigID != "New").ToList();
					list.ForEach(delegate (InterestConfigData configData)
					{
						configData.CreatedBy = StartupInfo.CurrentUser.UserID;
						configData.CreatedDate = today;
						configData.ModifiedBy = StartupInfo.CurrentUser.UserID;
						configData.ModifiedDate = today;
					});

					db.InterestConfigs.InsertAllOnSubmit(list.Select(c => new InterestConfig(c)).ToList());
				}

				if (goodsGroup != null)
				{
					foreach (var group in goodsGroup)
					{
						// Statuses other than "New", "Modified" and "Removed" are ignored.
						switch (group.Status)
						{
							case "New":
								// New groups start with no parent, an empty SortedOrder and zero
								// AvgCost, whatever the caller set.
								group.ParentID = null;
								group.SortedOrder = string.Empty;
								group.AvgCost = 0;
								group.CreatedBy = StartupInfo.CurrentUser.UserID;
								group.CreatedDate = today;
								group.ModifiedBy = StartupInfo.CurrentUser.UserID;
								group.ModifiedDate = today;
								db.GoodsGroups.InsertOnSubmit(group);
								break;
							case "Modified":
								try
								{
									// First throws when the ID is not in the table. tran.Complete
									// is then never reached, so the whole scope rolls back.
									var item = db.GoodsGroups.First(c => c.GoodsGroupID == group.GoodsGroupID);
									item.Name = group.Name;
									item.LoanDay = group.LoanDay;
									item.MonthRate = group.MonthRate;
									item.ModifiedBy = StartupInfo.CurrentUser.UserID;
									item.ModifiedDate = today;
									item.LossRate = group.LossRate;
								}
								catch
								{
									throw;
								}
								break;
							case "Removed":
								{
									var item = db.GoodsGroups.First(c => c.GoodsGroupID == group.GoodsGroupID);
									db.GoodsGroups.DeleteOnSubmit(item);
								}
								break;
						}
					}
				}
				if (loanTime != null)
				{
					foreach (var time in loanTime)
					{
						switch (time.Status)
						{
							case "New":
								// Loan times are inserted as passed, with no audit fields stamped.
								db.LoanTimes.InsertOnSubmit(time);
								break;
							case "Modified":
								try
								{
									var item = db.LoanTimes.First(c => c.LoanTimeID == time.LoanTimeID);
									item.Name = time.Name;
									item.Value = time.Value;
									item.InterestMonth = time.InterestMonth;
									item.InterestDay = time.InterestDay;
								}
								catch
                                {
									throw;
								}
								break;
							case "Removed":
								{
									var item = db.LoanTimes.First(c => c.LoanTimeID == time.LoanTimeID);
									db.LoanTimes.DeleteOnSubmit(item);
								}
								break;
						}
					}
				}
				// Every queued change is written here in one call. Completing the scope only after
				// this line means an exception anywhere above commits nothing.
				db.SubmitChanges();

				tran.Complete();
			}

			// The caches are reloaded after the scope is disposed, so they read the committed
			// values.
			Configuration.LoanConfigurations = LoanLogic.GetLoanConfigurations();
			Configuration.LoanInterestConfigs = LoanLogic.GetInterestConfigs();
		}
		/// <summary>
		/// Builds one entry per day from beginDate to endDate inclusive. Begin on the 1st and end
		/// on the 3rd gives three entries. A beginDate later than endDate gives an empty list.
		/// </summary>
		public static List<DailyInfoData> GetDailyInfoList(DateTime beginDate, DateTime endDate)
		{
			AxiomDataContext db = new AxiomDataContext();

			var list = new List<DailyInfoData>();

			for (DateTime date = beginDate; date <= endDate; date = date.AddDays(1))
			{
				list.Add(LoanLogic.GetDailyInfoClose(date));
			}

			return list.ToList();
		}

		public static List<DailyInfoData> GetDailyInfo(int beforeDayCount = 2)
		{
			AxiomDataContext db = new AxiomDataContext();

			var today = DateTime.Today;
			// With the default of 2 and today on the 10th, the range is from the 8th through the
			// 10th at midnight.
			var beginDate = today.AddDays(-1 * beforeDayCount);

			return db.DailyInfos.Where(c => c.DailyInfoID >= beginDate && c.DailyInfoID <= today).Select(c => new DailyInfoData()
			{
				InvDate = c.DailyInfoID,
				CashAmount = c.CashAmount,
				GiveLoanAmount = c.GiveLoanAmount,
				LoanIncomeAmount = c.LoanIncomeAmount,
			}).ToList();
		}

		public static DailyInfo GetDailyInfoByAlert()
		{
			AxiomDataContext db = new AxiomDataContext();

			var invDate = DateTime.Today;

			// The match is on year, month and day, so the time of DailyInfoID is ignored.
			var results = db.DailyInfos.Where(c => c.DailyInfoID.Year == invDate.Year && c.DailyInfoID.Month == invDate.Month && c.DailyInfoID.Day == invDate.Day).ToList();

			// With no row for today, callers get a new DailyInfo instead of null.
			if (results.Count > 0) return results[0];

			return new DailyInfo();
		}

		public static TodayAlertInfo GetTodayAlertInfo()
		{
			AxiomDataContext db = new AxiomDataContext();
			var data = db.ExecuteQuery<TodayAlertInfo>(@"SELECT * FROM dbo.vw_LoanSystemOnlineRedemption").ToList();
			
			// Only the view's first row is used. An empty view yields a default TodayAlertInfo.
			if (data != null && data.Count() > 0) return data[0];

			return new TodayAlertInfo();
		}

		public static void SetTransactionEntry(OtherTransaction data)
		{
			using (TransactionScope tran = new TransactionScope())
			{
				SetTransaction(data, false);
				// Recalculation runs for the entry's BillDate inside the same scope as the write.
				CalcProcedure(new AxiomDataContext(),data.BillDate);
				tran.Complete();
			}
		}
	}
}
