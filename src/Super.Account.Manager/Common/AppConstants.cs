namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Only a holder for the nested AppConstans; it has no members of its own.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>
        /// Status of a phone order, its list lines and files
        /// </summary>
        public static class AppConstans
        {
            public const string CSha = "New";
            public const string CEdited = "Edited";
            public const string CLoaded = "Loaded";
        }
    }
}
