/*
 * Builds the data for a dashboard bar chart with one bar per goods group, ordered by group name.
 * Bill headers are joined to their goods group and kept only when dated up to now and in an
 * allowed status. Each bar either counts those bills or sums an amount, depending on `type`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using System.Transactions;
namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static List<DashboardInfo> GetDashboardBarChartData(string type = "Amount", string statusType = "Active")
        {
            // Each branch calls ToList, which runs the query while this context is still open; it
            // is disposed when the method returns.
            using var context = new AxiomDataContext();
            var status = new List<string> { ConstantDefault.BS_NORMAL, ConstantDefault.BS_INPROCESS };

            // Only the exact, case-sensitive string "Active" adds the two extra statuses; any
            // other value filters on the two default statuses alone.
            if (statusType == "Active")
            {
                status.Add("10");
                status.Add("20");

                // The inner join drops bills whose group ID has no goods group. Grouping by both
                // ID and name means two groups that share a name give two bars with the same
                // label.
                return context.BillHdrs
                    .Join(context.GoodsGroups,
                        a => a.GoodsGroupID,
                        b => b.GoodsGroupID,
                        (a, b) => new { A = a, B = b })
                    .Where(x => x.A.BillDate <= DateTime.Now && status.Contains(x.A.Status))
                    .Select(x => new
                    {
                        x.B.Name,
                        x.B.GoodsGroupID,
                        x.A.LoanAmount,
                        x.A.GiveAmount
                    })
                    .GroupBy(x => new
                    {
                        x.GoodsGroupID,
                        x.Name
                    })
                    .OrderBy(x => x.Key.Name)
                    .Select(x => new DashboardInfo()
                    {
                        ArgumentId = x.Key.Name,
                        ArgumentValue = type != "Count"
                            ? x.Sum(y => y.LoanAmount)
                            : x.Count()
                    })
                    .ToList();
            }

            // Here each bill adds LoanAmount minus GiveAmount, so 1000 and 400 adds 600. Any
            // `type` other than "Count" sums rather than counts.
            return context.BillHdrs
                .Join(context.GoodsGroups,
                    a => a.GoodsGroupID,
                    b => b.GoodsGroupID,
                    (a, b) => new { A = a, B = b })
                .Where(x => x.A.BillDate <= DateTime.Now && status.Contains(x.A.Status))
                .Select(x => new
                {
                    x.B.Name,
                    x.B.GoodsGroupID,
                    x.A.LoanAmount,
                    x.A.GiveAmount
                })
                .GroupBy(x => new
                {
                    x.GoodsGroupID,
                    x.Name
                })
                .OrderBy(x => x.Key.Name)
                .Select(x => new DashboardInfo()
                {
                    ArgumentId = x.Key.Name,
                    ArgumentValue = type != "Count"
                        ? x.Sum(y => y.LoanAmount - y.GiveAmount)
                        : x.Count()
                })
                .ToList();
        }
    }
}
