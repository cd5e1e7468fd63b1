/*
 * Holds the loan application's settings as static members: plan and user-id constants, SQL Server
 * connection strings built from ServerURL and DatabaseName, and many typed getters over the shared
 * LoanConfigurations list. Each getter looks up one ConfigurationID with List.Find every time it
 * is read. Nothing is cached, so a value changes as soon as the list is refilled or edited. Until
 * the lists are loaded, the getters return their missing-key defaults, and MinLoanDay throws. A
 * missing key gives a fixed fallback: 0 for numbers, an empty string or null for text, and false
 * or true for flags, depending on the property. A flag counts as set only for the exact lowercase
 * text "true".
 */
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Every member is static, so all callers share one set of values. The three lists are public
    /// mutable fields that any code can replace or change in place.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// These are const values, so they are copied into each referencing assembly at compile
        /// time. Changing their text requires rebuilding the callers as well as this class.
        /// </summary>
        public const string TRIAL = "TRIAL";
        public const string SMALL_BUSINESS = "SMALL_BUSINESS";
        public const string LIMITED = "LIMITED";
        public const string SUPER_USERID = "SupportAdmin";

        /// <summary>
        /// Нэмэгдсэн үнэн хувь
        /// </summary>
        public static decimal VAT_PERCENT = 10;

        /// <summary>
        /// Зээлийн хүүний конфиг
        /// </summary>
        public static List<InterestConfig> LoanInterestConfigs = new List<InterestConfig>();

        /// <summary>
        /// Хугацааны хувь
        /// </summary>
        public static List<LoanTime> LoanTimes = new List<LoanTime>();

        /// <summary>
        /// Backing store for every keyed getter below. Lookups match ConfigurationID with ordinal,
        /// case-sensitive equality and take the first matching entry, so later entries with a
        /// duplicate ID are never seen. It starts empty, so every keyed getter returns its
        /// missing-key default until the list is filled.
        /// </summary>
        public static List<LoanConfiguration> LoanConfigurations = new List<LoanConfiguration>();

        public static string ServerURL { get; set; } = "LOCALHOST";

        /// <summary>
        /// CONNECTION_URL and CONNECTION_URL_DEFAULT use this as the catalog; CONNECTION_URL_BASE
        /// ignores it. Because the strings are rebuilt on each read, a change here applies from the
        /// next property access.
        /// </summary>
        public static string DatabaseName { get; set; } = "Lombard";

        /// <summary>
        /// SQL Server login for a server that is not local: appSettings DbUserId, DbPassword.
        /// </summary>
        private static string ServerLogin => $"User id={ConfigurationManager.AppSettings["DbUserId"]}; Password={ConfigurationManager.AppSettings["DbPassword"]};";

        /// <summary>
        /// Rebuilt from ServerURL and DatabaseName on every get and never stored, so it always
        /// reflects the current values of both.
        /// </summary>
        public static string CONNECTION_URL
        {
            get
            {
                // Example: ServerURL "LOCALHOST" and DatabaseName "Lombard" give Data
                // Source=LOCALHOST;Initial Catalog=Lombard with Integrated Security=true and
                // TrustServerCertificate=True. Any server name without the prefix falls through to
                // the SQL-login string below.
                if (ServerURL.StartsWith("LOCALHOST"))
                {
                    return $"Data Source={ServerURL};Initial Catalog={DatabaseName} ; TrustServerCertificate=True;Integrated Security=true";
                }

                // This branch appends ServerLogin, which rereads the appSettings keys DbUserId and
                // DbPassword on every call. AppSettings returns null for a missing key, and null
                // interpolates as nothing, leaving "User id=; Password=;". TrustServerCertificate
                // is set only in the local branch.
                return $"Data Source={ServerURL};Initial Catalog={DatabaseName} ; Integrated Security=false;Persist Security Info=True;{ServerLogin}";
            }
        }

        /// <summary>
        /// Uses the same two branches as CONNECTION_URL, but the catalog is always DBManager,
        /// whatever DatabaseName holds.
        /// </summary>
        public static string CONNECTION_URL_BASE
        {
            get
            {
                if (ServerURL.StartsWith("LOCALHOST"))
                {
                    return $"Data Source={ServerURL};Initial Catalog=DBManager ; TrustServerCertificate=True;Integrated Security=true";
                }
                return $"Data Source={ServerURL};Initial Catalog=DBManager ; Integrated Security=false;Persist Security Info=True;{ServerLogin}";
            }
        }

        /// <summary>
        /// Builds exactly the same string as CONNECTION_URL in both branches, so an edit to one
        /// needs the same edit here to keep them equal.
        /// </summary>
        public static string CONNECTION_URL_DEFAULT
        {
            get
            {
                if (ServerURL.StartsWith("LOCALHOST"))
                {
                    return $"Data Source={ServerURL};Initial Catalog={DatabaseName} ; TrustServerCertificate=True;Integrated Security=true";
                }
                return $"Data Source={ServerURL};Initial Catalog={DatabaseName} ; Integrated Security=false;Persist Security Info=True;{ServerLogin}";

            }
        }

        /// <summary>
        /// Хамгийн бага хүү тооцох хоног
        /// </summary>
        public static int MinLoanDay
        {
            get
            {
                // Returns the smallest Value in LoanTimes, recomputed on every read. Example:
                // values 7, 15 and 30 give 7. Enumerable.Min throws InvalidOperationException on
                // an empty list, so this must not be read before LoanTimes is loaded. This
                // property does not read the "MinLoanDay" configuration key; MinLoanDayOther does.
                return LoanTimes.Min(t => t.Value);
            }
        }

        public static string BackupPath
        {
            get
            {
                // A missing key returns "" rather than null. Callers can use the result without a
                // null check, but must treat "" as "no path configured".
                LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == "BackupPath");

                if (configuration != null)
                {
                    return configuration.Value;
                }

                return "";
            }
        }


        /// <summary>
        /// Зээлийн толгойн зөвшөөрөгдсөн алдагдлын хувь
        /// </summary>
        public static decimal LoanLossPercent
        {
            get
            {
                LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == "LoanLossPercent");

                if (configuration != null)
                {
                    // The 0 fallback applies only when no entry has this ID. A present entry's
                    // text is always passed to Tools.ConvertUniversal, whatever it contains.
                    return Tools.ConvertUniversal<decimal>(configuration.Value);
                }
                return 0;
            }
        }

        /// <summary>
        /// Зээлийн эзэмшил нь дуусах хүртэл хоног
        /// </summary>
        public static int LoanWaitDay
        {
            get
            {
                // Same find-then-convert pattern as LoanLossPercent, converting to int. It returns
                // 0 only when the key is absent.
                LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == "LoanWaitDay");

                if (configuration != null)
                {
                    return Tools.ConvertUniversal<int>(configuration.Value);
                }
                return 0;
            }
        }

        /// <summary>
        /// Тухайн зээлийн маягтийн үнэ
        /// </summary>
        public static int BillMoney
        {
            get
            {
                // BillMoney and BillMoneyLoss below are separate keys. Either can be set without
                // the other, and each defaults to 0 independently.
                LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == "BillMoney");

                if (configuration != null)
                {
                    return Tools.ConvertUniversal<int>(configuration.Value);
                }
                return 0;
            }
        }

        public static int BillMoneyLoss
        {
            get
            {
                LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == "BillMoneyLoss");

                if (configuration != null)
                {
                    return Tools.ConvertUniversal<int>(configuration.Value);
                }
                return 0;
            }
        }



        /// <summary>
        /// Зээл сунгасан үед нэмэгдэх хоног
        /// </summary>
        public static int ExtendTime
        {
            get
            {
                // Find returns null when no entry carries this ID, which gives 0. A configured "0"
                // also gives a zero extension only if ConvertUniversal turns it into 0.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ExtendTime");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int MinLoanDayOther
        {
            get
            {
                // Reads the "MinLoanDay" key from LoanConfigurations, not from LoanTimes, so it
                // can differ from MinLoanDay. When nothing is configured, this returns 0, while
                // MinLoanDay throws on an empty LoanTimes.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "MinLoanDay");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static decimal MinInterestAmount
        {
            get
            {
                // Decimal conversion with 0 as the absent-key result. The same pattern is used by
                // FullInterestDayMinAmount, GereeAddedMonthRate, ReportSendLoanAmount, CloseMoney
                // and PaymentMoney.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "MinInterestAmount");

                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);

                return 0;
            }
        }

        public static bool MinInterestAmountFirst
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "MinInterestAmountFirst");

                // Default-false flag rule, shared by most boolean getters here. It is true only
                // when an entry exists and its text is exactly "true". "True", "TRUE", "1" and
                // "yes" all read as false, and a null Value compares unequal without throwing.
                return con != null && con.Value == "true";
            }
        }


        public static decimal FullInterestDayMinAmount
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "FullInterestDayMinAmount");

                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);

                return 0;
            }
        }

        public static string LoanRateCalculateType
        {
            get
            {
                // Returns the raw text with no validation or trimming. An absent key gives an
                // empty string, which the reader has to map to its own default.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "LoanRateCalculateType");

                if (con != null)
                    return con.Value;

                return string.Empty;
            }
        }

        public static string LoanLossCalculateType
        {
            get
            {
                // Has its own key, separate from LoanRateCalculateType and RateCalcType despite
                // the similar names. The three text values are never compared with each other
                // here.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "LoanLossCalculateType");

                if (con != null)
                    return con.Value;

                return string.Empty;
            }
        }

        public static string RateCalcType
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RateCalcType");

                if (con != null)
                    return con.Value;

                return string.Empty;
            }
        }

        /// <summary>
        /// Хүүг өдөр тутам нэмж бодох эсэх
        /// </summary>
        public static bool RateOverDue
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RateOverDue");

                // Default-true flag: a missing entry turns it on, and any text other than exactly
                // "true" turns it off. Example: no entry gives true, "false" gives false, and
                // "True" also gives false.
                if (con == null)
                    return true;

                return con.Value == "true";
            }
        }

        public static bool IsTimeDays
        {
            get
            {
                // Default-false rule; an empty LoanConfigurations list leaves this off.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsTimeDays");
                return con != null && con.Value == "true";
            }
        }

        public static bool RateByHand
        {
            get
            {
                // Default-false: only an entry with the exact text "true" enables it.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RateByHand");
                return con != null && con.Value == "true";
            }
        }

        public static bool IsSendEmail
        {
            get
            {
                // Default off. EmailToAddress and IsSendAttachBackup come from separate keys, and
                // this getter does not check that an address is configured.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsSendEmail");
                return con != null && con.Value == "true";
            }
        }

        public static bool IsAutoLombard
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsAutoLombard");
                // "true".Equals(con.Value) gives the same result as the con.Value == "true" form
                // used elsewhere, including false for a null Value. The two forms can be swapped
                // freely.
                return con != null && "true".Equals(con.Value);
            }
        }

        /// <summary>
        /// Зээлийн бичилт засварлах эсэх
        /// </summary>
        public static bool IsEditBillNo
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsEditBillNo");
                // Default-true like RateOverDue: with no entry, the flag is on. Only an entry
                // whose text differs from "true" turns it off.
                return con == null || "true".Equals(con.Value);
            }
        }

        /// <summary>
        /// Өнөөдрөөс өмнө зээл бүртгэж үгүй эсэх
        /// </summary>
        public static bool IsBeforeDateDisable
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsBeforeDateDisable");
                // Default-false; a missing entry leaves earlier dates allowed as far as this flag
                // is concerned.
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsBillMoneyClose
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsBillMoneyClose");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsSendAttachBackup
        {
            get
            {
                // Independent of IsSendEmail; each flag is read from its own key.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsSendAttachBackup");
                return con != null && con.Value == "true";
            }
        }

        public static string EmailToAddress
        {
            get
            {
                // The property is EmailToAddress, but it reads the key "SendMailToAddress".
                // Renaming either the key in the stored data or the string here breaks the lookup,
                // and the getter then returns "".
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMailToAddress");
                if (con != null)
                    return con.Value;

                return "";
            }
        }

        public static bool NoteRateAmount
        {
            get
            {
                // This flag and those through RoleIsAddCost each read a key spelled exactly like
                // the property name. Each is off unless that entry holds exactly "true".
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "NoteRateAmount");
                return con != null && con.Value == "true";
            }
        }


        public static bool RateTotal
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RateTotal");
                return con != null && con.Value == "true";
            }
        }

        public static bool SalePriceWithNoRate
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SalePriceWithNoRate");
                return con != null && con.Value == "true";
            }
        }

        public static bool SaleAmountIsAllIncome
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SaleAmountIsAllIncome");
                return con != null && con.Value == "true";
            }
        }

        public static bool RoleSaveSellItem
        {
            get
            {
                // The Role* flags share the default-false rule, so an empty configuration disables
                // all three at once.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RoleSaveSellItem");
                return con != null && con.Value == "true";
            }
        }

        public static bool RoleSaveOutcome
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RoleSaveOutcome");
                return con != null && con.Value == "true";
            }
        }

        public static bool RoleIsAddCost
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "RoleIsAddCost");
                return con != null && con.Value == "true";
            }
        }


        public static string GereeOrgName
        {
            get
            {
                // The property is GereeOrgName, but the key is "GereeOrg"; a missing entry gives
                // an empty string.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeOrg");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }


        public static string GereeDirectorLastName
        {
            get
            {
                // Last and first name come from two separate lookups, each "" when missing. The
                // full and short name getters below combine them.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeDirectorLastName");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string GereeDirectorFirstName
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeDirectorFirstName");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string GereeDirectorFullName
        {
            get
            {
                // Reads both parts fresh on every access, so the result follows any change to
                // either entry.
                string last = GereeDirectorLastName;
                string first = GereeDirectorFirstName;

                // Example: last "Abc" and first "Def" give "Abc Def". An empty or missing last
                // name returns first alone, so both missing yields "". A last name with an empty
                // first name leaves a trailing space: "Abc ".
                if (string.IsNullOrEmpty(last))
                    return first;

                return $"{last} {first}";
            }
        }

        public static string GereeDirectorShortName
        {
            get
            {
                string last = GereeDirectorLastName;
                string first = GereeDirectorFirstName;

                // The IsNullOrEmpty guard also keeps Substring(0, 1) from throwing on an empty
                // string.
                if (string.IsNullOrEmpty(last))
                    return first;
                else
                    last = last.Substring(0, 1).ToUpper();

                // Example: last "abc" and first "Def" give "A.Def". The initial is upper-cased
                // with the current culture. An empty first name leaves the result ending in the
                // dot, as in "A.".
                return $"{last}.{first}";
            }
        }

        public static string GereePhone
        {
            get
            {
                // Contract contact text getters return the raw value, or "" when the key is
                // absent.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereePhone");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string GereeAddress
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeAddress");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string GereeDans
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeDans");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static int GereeWaitDay
        {
            get
            {
                // Has its own day count, separate from LoanWaitDay, and defaults to 0 when absent.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeWaitDay");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static decimal GereeAddedMonthRate
        {
            get
            {
                // Decimal converted through Tools.ConvertUniversal, or 0 with no entry.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeAddedMonthRate");
                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);
                return 0;
            }
        }

        public static string OrganizationName
        {
            get
            {
                // Organization details also fall back to "" rather than null, so they can be
                // placed into printed text directly.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "OrganizationName");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string OrganizationAddress
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "OrganizationAddress");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string OrganizationPhone
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "OrganizationPhone");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string ReportBillRule
        {
            get
            {
                // The ReportBill* getters return raw configured text and never null; each absent
                // key yields an empty string.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportBillRule");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string ReportBillRuleAlt
        {
            get
            {
                // Separate key from ReportBillRule; both can be set and each is read
                // independently.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportBillRuleAlt");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string ReportBillSignature
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportBillSignature");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string ReportBillTitle
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportBillTitle");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string ReportBillType
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportBillType");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }



        public static int BillMarginTop
        {
            get
            {
                // Print margins are ints, 0 when absent. The bill, extend-bill and Geree forms
                // each have their own top and left keys, so changing one form's offsets leaves the
                // others unchanged.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "BillMarginTop");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int BillMarginLeft
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "BillMarginLeft");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int BillExtendMarginTop
        {
            get
            {
                // The extend-bill margins do not inherit the BillMarginTop and BillMarginLeft
                // values; an absent key gives 0 here, even if the plain bill margins are set.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "BillExtendMarginTop");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int BillExtendMarginLeft
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "BillExtendMarginLeft");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int GereeMarginTop
        {
            get
            {
                // Geree margins follow the same separate-key, 0-default pattern.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeMarginTop");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static int GereeMarginLeft
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "GereeMarginLeft");
                if (con != null)
                    return Tools.ConvertUniversal<int>(con.Value);
                return 0;
            }
        }

        public static decimal ReportSendLoanAmount
        {
            get
            {
                // The decimal threshold is 0 when not configured.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportSendLoanAmount");
                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);
                return 0;
            }
        }

        public static bool ReportSendIsAbove
        {
            get
            {
                // This and ReportSendIsKass are default-false flags read from their own keys.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportSendIsAbove");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool ReportSendIsKass
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportSendIsKass");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static string ReportSendMailAddress
        {
            get
            {
                // The address is returned as stored, or "" when the key is absent, with no format
                // check.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ReportSendMailAddress");
                if (con != null)
                    return con.Value;

                return string.Empty;
            }
        }



        public static string ReportBillWarning
        {
            get
            {
                // The property ReportBillWarning reads the key "BillWarning", not
                // "ReportBillWarning".
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "BillWarning");
                if (con != null)
                    return con.Value;

                return string.Empty;
            }
        }

        public static string LombarTimeSheet
        {
            get
            {
                // Raw text, "" when missing.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "LombarTimeSheet");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static decimal CloseMoney
        {
            get
            {
                // CloseMoney and PaymentMoney are independent decimal keys, each 0 when absent.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "CloseMoney");
                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);
                return 0;
            }
        }

        public static decimal PaymentMoney
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "PaymentMoney");
                if (con != null)
                    return Tools.ConvertUniversal<decimal>(con.Value);
                return 0;
            }
        }

        /// <summary>
        /// Generic lookup for any ID that has no dedicated property. A mistyped ID finds no entry
        /// and returns "". A null id matches only an entry whose ConfigurationID is also null. A
        /// found value is passed through Tools.ConvertUniversal&lt;string&gt; rather than returned
        /// directly.
        /// </summary>
        public static string GetConfigurationById(string id)
        {
            LoanConfiguration configuration = LoanConfigurations.Find(t => t.ConfigurationID == id);

            if (configuration != null)
            {

                return Tools.ConvertUniversal<string>(configuration.Value);
            }

            return "";
        }

        public static string DirectorName
        {
            get
            {
                // DirectorName and AccountantName are separate from the Geree director name keys;
                // changing one does not change the other.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "DirectorName");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string AccountantName
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "AccountantName");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        /// <summary>
        /// Таны санаа зовоосон зээлүүд харуулах эсэх
        /// </summary>
        public static bool IsNotClose
        {
            get
            {
                // The property IsNotClose reads the key "ISchecked", spelled with that casing. It
                // is default-true, so it is on until an entry holds text other than exactly
                // "true".
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "ISchecked");
                return con == null || "true".Equals(con.Value);
            }
        }

        /// <summary>
        /// Таны санаа зовоосон зээлүүдт мэдэгдэл илгээх эсэх
        /// </summary>
        public static bool SendMessageAll
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMessageAll");
                // Each SendMessage* flag has a matching *Message text getter below, but they read
                // separate keys. A flag can be on while its text is "".
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool SendMessageFirst
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMessageFirst");
                // Default-false like the other SendMessage* flags.
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool SendMessageSecond
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMessageSecond");
                // SendMessageSecond, SendMessageSecond30 and SendMessageSecond60 are three
                // independent keys; none is derived from another.
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool SendMessageSecond30
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMessageSecond30");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool SendMessageSecond60
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SendMessageSecond60");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static string AllMessage
        {
            get
            {
                // Message texts are returned unchanged, or "" when the key is absent.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "AllMessage");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string FirstMessage
        {
            get
            {
                // The same empty-string fallback applies to FirstMessage and to each SecondMessage
                // variant.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "FirstMessage");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string SecondMessage
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SecondMessage");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string SecondMessage30
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SecondMessage30");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }

        public static string SecondMessage60
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SecondMessage60");
                if (con != null)
                    return con.Value;
                return string.Empty;
            }
        }



        public static bool IsCalcRateAddedLoan
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsCalcRateAddedLoan");
                // Inverted flag: it is true when the entry is missing or holds anything other than
                // exactly "true", and false only for "true". Example: no entry gives true, "false"
                // gives true, and "true" gives false.
                return con == null || !"true".Equals(con.Value);
            }
        }

        public static bool IsLossBarimtMoneyWithBillMoney
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsLossBarimtMoneyWithBillMoney");
                // Uses the same inverted rule as IsCalcRateAddedLoan: the exact text "true" turns
                // it off, and anything else, or no entry, leaves it on.
                return con == null || !"true".Equals(con.Value);
            }
        }

        public static bool IsPrintExtendClose
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsPrintExtendClose");
                // The print flags here are default-false; each is read from its own key.
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsPrintBill
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsPrintBill");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsPrintLoanContract
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsPrintLoanContract");
                return con != null && "true".Equals(con.Value);
            }
        }


        public static bool IsEBarimt
        {
            get
            {
                // IsEBarimt and its Extend, Close and CloseDialog variants are four independent
                // keys. No getter consults another, so turning IsEBarimt off does not by itself
                // turn the others off.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsEBarimt");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsEBarimtExtend
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsEBarimtExtend");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsEBarimtClose
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsEBarimtClose");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static bool IsEBarimtCloseDialog
        {
            get
            {
                // Default-false like the other E-Barimt flags.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "IsEBarimtCloseDialog");
                return con != null && "true".Equals(con.Value);
            }
        }

        public static string DistrictCode
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "DistrictCode");
                if (con != null)
                    return con.Value;
                // Unlike the text getters above, this one and the E-Barimt text getters return
                // null, not "", for a missing key. Callers must null-check before calling string
                // members on the result.
                return null;
            }
        }

        public static string SubDistrictCode
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "SubDistrictCode");
                if (con != null)
                    return con.Value;
                return null;
            }
        }

        public static string EBarimtPrinter
        {
            get
            {
                // Returns null when no printer entry exists.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "EBarimtPrinter");
                if (con != null)
                    return con.Value;
                return null;
            }
        }

        public static string EBarimtTitle
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "EBarimtTitle");
                if (con != null)
                    return con.Value;
                return null;
            }
        }

        public static string EBarimtAAN
        {
            get
            {
                // Raw configured text, or null when the key is absent.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "EBarimtAAN");
                if (con != null)
                    return con.Value;
                return null;
            }
        }

        public static string EBarimtTinNumber
        {
            get
            {
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "EBarimtTinNumber");
                if (con != null)
                    return con.Value;
                return null;
            }
        }

        public static string EBarimtRegNo
        {
            get
            {
                // Raw configured text, or null when the key is absent, like the other E-Barimt
                // text getters.
                var con = LoanConfigurations.Find(t => t.ConfigurationID == "EBarimtRegNo");
                if (con != null)
                    return con.Value;
                return null;
            }
        }




    }
}
