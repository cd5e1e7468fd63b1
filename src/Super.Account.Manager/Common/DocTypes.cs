namespace Super.Account.Manager.Common
{
    public static class DocTypes
    {
        /// <summary>
        /// Name of a BillHdr.Status shown in the loan lists; a status without a name is shown as it is.
        /// </summary>
        public static string GetBillHdrStatus(string status)
        {
            // Case labels must be distinct constants, so giving two of these statuses the same
            // value stops this from compiling.
            switch (status)
            {
                case Constants.LOAN_STATUS_STARTED: return "Олгосон";
                // Same text as ConstantDefault.BS_INPROCESS.
                case "NotEnded": return "Хаагдаагүй";
                case Constants.LOAN_STATUS_OVERDUE: return "Хугацаа хэтэрсэн";
                case Constants.LOAN_STATUS_FINISHED: return "Хаагдсан";
                case Constants.LOAN_STATUS_OTHERFINISHED: return "Зарагдсан";
                // A null status also lands here and returns null.
                default: return status;
            }
        }
    }
}
