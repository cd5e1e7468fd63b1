namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Codes of the car/asset loan module (AutoLogic).
    /// </summary>
    public static class AutoConstants
    {
        /// <summary>
        /// Status of a request, its contacts and its loan: CreateRequest writes "001" to the request and the loan and
        /// books the loan at once, so a created request is a confirmed loan. "004" is the code ChangeGraphicSchedule's
        /// notes give a re-planned (uyjuulsen) loan.
        /// </summary>
        public const string STR_AUDIT_STATUS_REQUESTED = "001";
        /// <summary>
        /// Same value as REQUESTED, so stored rows cannot tell the two statuses apart, and a test
        /// for either matches both.
        /// </summary>
        public const string STR_AUDIT_STATUS_CONFIRMED = "001";
        public const string STR_AUDIT_STATUS_UYJUULSEN = "004";

        /// <summary>
        /// Row state of the contacts and assets a screen hands over (EntityStatus), the maker's row states.
        /// </summary>
        public const string STR_AUTO_DTL_STATUS_ADDED = Super.Data.EntityStatus.New;
        /// <summary>
        /// Const strings copied from EntityStatus are compiled into every caller, so a change there
        /// needs callers rebuilt.
        /// </summary>
        public const string STR_AUTO_DTL_STATUS_MODIFIED = Super.Data.EntityStatus.Updated;
        public const string STR_AUTO_DTL_STATUS_REMOVED = Super.Data.EntityStatus.Deleted;

        /// <summary>
        /// Schedule row still to be paid: CreateRequest writes "003", a paid row becomes "004".
        /// </summary>
        public const string STR_LOAN_HISTORY_STATUS_ACTIVE = "003";

        /// <summary>
        /// Yes in a one-letter flag column (ContactInfo.ShowWarning).
        /// </summary>
        public const string STR_DB_YES = "Y";
    }
}
