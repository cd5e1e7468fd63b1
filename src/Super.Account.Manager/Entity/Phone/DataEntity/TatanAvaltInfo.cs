/*
 * Plain order data holder with no table mapping, carrying an order's id, number, dates, cargo
 * begin and end dates, status text and payment percent.
 */
using System;

namespace Super.Account.Manager.Entity.Phone.DataEntity;

public class TatanAvaltInfo
{
    public int OrderID { get; set; }

    public string OrderNo { get; set; }

    public DateTime OrderDate { get; set; }

    public DateTime CargoBeginDate { get; set; }

    public DateTime CargoEndDate { get; set; }

    public string Status { get; set; }

    public int PaymentPercent { get; set; }
}
