/*
 * Keeps process-wide startup state in static properties (license, logged-in user and local
 * currency), which callers assign and later read. Other properties derive values from that state
 * or from configuration on each access. IsOwner and IsSuperAdmin dereference CurrentUser, so it
 * must be assigned before either is read. The configuration-backed properties re-read and re-parse
 * their setting every time. Tools adds VAT helpers that apply configured rates to amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Base.Util;
using Super.Base.Util.Enums;
using Super.Account.Manager.BusinessLogic;

namespace Super.Account.Manager.Common
{
    public class StartupInfo
    {
        private static LicenseInfo m_LicenseInfo;
        public static LicenseInfo LicenseInfo
        {
            get { return StartupInfo.m_LicenseInfo; }
            set { StartupInfo.m_LicenseInfo = value; }
        }

        private static User m_CurrentUser;
        public static User CurrentUser
        {
            get { return StartupInfo.m_CurrentUser; }
            set { StartupInfo.m_CurrentUser = value; }
        }

        private static Currency m_LocalCurrency;
        public static Currency LocalCurrency
        {
            get { return StartupInfo.m_LocalCurrency; }
            set { StartupInfo.m_LocalCurrency = value; }
        }
        
        public static bool IsOwner
        {
            get { return StartupInfo.CurrentUser.Type == UserType.OWNER; }
        }

        /// <summary>
        /// 店系統允許多个OWNER帐户, 这里仅使用第一个OWNER帐户的名字
        /// </summary>
        public static string OwnerName
        {
            get
            {
                // Queries the user list on every read and takes the first OWNER found; if there is
                // none, the result is an empty string.
                User u = SystemLogic.GetUsers().Find(t => t.Type == UserType.OWNER);
                return u != null ? u.Name : string.Empty;
            }
        }

        public static bool IsSuperAdmin
        {
            get { return StartupInfo.CurrentUser.LoginName == Configuration.SUPER_USERID; }
        }

        public static SystemID SystemID
        {
            get
            {
                string systemID = Configuration.GetConfigurationById("System_ID");
                // Parsing ignores case; a value that matches no SystemID member makes Enum.Parse
                // throw.
                return (SystemID)Enum.Parse(typeof(SystemID), systemID, true);
            }
        }

        public static SystemID LombardType
        {
            get
            {
                string lombardType = Configuration.GetConfigurationById("Lombard_Type");
                return (SystemID)Enum.Parse(typeof(SystemID), lombardType, true);
            }
        }

        /// <summary>
        /// The business types (BillHdr.BusinessType) this shop works in: configuration "Business_Types", comma-separated.
        /// </summary>
        public static List<int> BusinessTypes
        {
            get
            {
                string businessTypes = Configuration.GetConfigurationById("Business_Types");
                // Empty entries are dropped and each entry is trimmed, so "1, 3,,5" gives [1, 3,
                // 5]; a non-numeric entry makes int.Parse throw.
                return businessTypes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => int.Parse(t.Trim())).ToList();
            }
        }
    }
    
    public class Tools
    {
        /// <summary>
        /// 含稅額中的稅額
        /// </summary>
        public static decimal GetAmountFromNoat(decimal amount, bool isVat=true)
        {
            if (!isVat) return decimal.Zero; //非增值税
            // Extracts the tax contained in a tax-inclusive amount: with VAT_PERCENT 13 and amount
            // 113, 113 * 13 / 113 gives 13.
            return amount * Configuration.VAT_PERCENT / (Configuration.VAT_PERCENT + 100);
        }

        /// <summary>
        /// 加上稅額後總數
        /// </summary>
        public static decimal AmountIncreaseTotal(decimal amount)
        {
            // Delegates to the shared helper, passing the configured Configuration.RateTotal.
            return Super.Base.Util.Tools.AmountIncreaseTotal(amount, Configuration.RateTotal);
        }

        public static T ConvertUniversal<T>(object value) => Super.Base.Util.Tools.ConvertUniversal<T>(value);
    }
}
