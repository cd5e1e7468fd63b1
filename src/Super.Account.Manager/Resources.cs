/*
 * Every value is an expression-bodied static property, so each read returns the same text, and all
 * but one of them are plain literals.
 */
namespace Super.Account.Manager
{
    /// <summary>
    /// Strings of LoanLogic.DeleteBillHistory: the history statuses it tells apart, the day-book
    /// alert keys it sends (LoanLogic.SetLoanDailyAlert) and its messages.
    /// </summary>
    public static class Resources
    {
        public static string loanStatusExtended => "GiveLoanPayment";
        /// <summary>
        /// Same text as LoanBase.COMPLETE_STATUS_CODE.
        /// </summary>
        public static string loanStatusFinished => "Ended";
        /// <summary>
        /// This is the only value taken from ConstantCode rather than written as a literal, so it
        /// follows whatever that constant holds.
        /// </summary>
        public static string loanStatusSold => Common.ConstantCode.BillHdrHistoryTypeIsDead;
        public static string loanStatusReSold => "ReSaleGoods";
        public static string loanStatusActive => "ExtendLoan";
        public static string loanStatusDeleted => "CancelLoan";
        public static string loanStatusDeleteExtend => "CancelRollOverLoan";
        public static string loanStatusDeleteSold => "SaleGoods";
        public static string loanStatusDeleteReSold => "SaleGoods";
        /// <summary>
        /// In these format strings, {0} takes the day the message is about.
        /// </summary>
        public static string messageDailyInfoNotFound => "The day {0} is not in the day book.";
        public static string messageDailyCloseNotProcess => "The day {0} is closed.";
        public static string messageLoanDataIsNotFound => "The loan history of this action is not found.";
    }
}
