using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Super.Base.Util
{
    public static class Tools
    {
        /// <summary>
        /// One-way hash of "login|password" as stored in System.User.Password: PBKDF2 (SHA-256), salted with the login.
        /// </summary>
        public static string ConvertPassword(string text)
        {
            // The salt is the SHA-256 of the text before the first '|'; text without a '|' salts
            // itself. Changing the iteration count, hash or length breaks every stored password.
            using (var sha = SHA256.Create())
            using (var kdf = new Rfc2898DeriveBytes(text ?? string.Empty, sha.ComputeHash(Encoding.UTF8.GetBytes((text ?? string.Empty).Split('|')[0])), 10000, HashAlgorithmName.SHA256))
            {
                return BitConverter.ToString(kdf.GetBytes(32)).Replace("-", string.Empty);
            }
        }

        public static T ConvertUniversal<T>(object value)
        {
            if (value == null || value is string s && s.Trim().Length == 0)
                return default(T);
            // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used.
            // Invariant culture reads "1.5" alike everywhere, and text that does not parse throws
            // FormatException.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Calendar days from begin to end (negative when end is before begin).
        /// </summary>
        public static int DateDiffDay(DateTime begin, DateTime end)
        {
            // Times of day are dropped, so 23:59 to 00:01 the next day counts as 1.
            return (end.Date - begin.Date).Days;
        }

        /// <summary>
        /// With isTotal the amount is rounded up to a whole number.
        /// </summary>
        public static decimal AmountIncreaseTotal(decimal amount, bool isTotal)
        {
            // 1000.01 gives 1001, and -2.5 gives -2.
            return isTotal ? Math.Ceiling(amount) : amount;
        }

        /// <summary>
        /// Compresses a file; returns the compressed file's path, or "" when the method is not known.
        /// </summary>
        public static string CompressFile(string sourcePath, string targetPath, string method)
        {
            // The match ignores case, so "bzip2" also works. Any other method creates no target
            // file.
            if (!"Bzip2".Equals(method, StringComparison.OrdinalIgnoreCase))
                return "";
            using (var input = File.OpenRead(sourcePath))
            using (var output = File.Create(targetPath))
            {
                BZip2.Compress(input, output, true, 9);
            }
            return targetPath;
        }

        /// <summary>
        /// Reads the product's licence. No licence is issued on this machine, so this refuses:
        /// the licence it hands back has no valid period.
        /// </summary>
        public static ToolsLicenseInfo GetLicenseInfo()
        {
            return new ToolsLicenseInfo();
        }

        /// <summary>
        /// Price of one sent SMS, billed to the shop.
        /// </summary>
        public const decimal SMS_UNIT_PRICE = 20;

        /// <summary>
        /// The amount with the given decimals, with thousands separators when isGroup.
        /// </summary>
        public static string NumberToStringFormat(decimal value, int decimals, bool isGroup)
        {
            // With 2 decimals, 1234.5 gives "1,234.50" under "N" and "1234.50" under "F".
            return value.ToString((isGroup ? "N" : "F") + decimals, CultureInfo.InvariantCulture);
        }

        public static bool IsEmpty<T>(System.Collections.Generic.ICollection<T> list)
        {
            return list == null || list.Count == 0;
        }

        /// <summary>
        /// The date as the number yyyyMMdd.
        /// </summary>
        public static int DateToNumber(DateTime date)
        {
            // The numbers sort as the dates do, since month*100 + day stays below 10000.
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }

        public static decimal ConvertObjectToDecimal(object value)
        {
            return ConvertUniversal<decimal>(value);
        }

        /// <summary>
        /// Interest of a pawn loan from beginDate to endDate on what is left of the principal:
        /// a day rate (RateCalcType "Daily"), the month rate over the loan days ("Diff") or the month rate over 30 days;
        /// days past the loan's term add the loss (late) day rate. Never less than minInterestAmount.
        /// </summary>
        public static decimal CalcInterestAmountNew(string calcType, string rateCalcType, string status, DateTime beginDate, DateTime endDate,
            decimal loanAmount, decimal giveAmount, decimal monthRate, decimal dayRate, int loanDay, bool rateTotal, string lossCalculateType,
            decimal lostDayRate, decimal billMoney, string databaseName, bool salePriceWithNoRate, int goodsGroupId, decimal minInterestAmount)
        {
            // Example: principal 1,000,000, month rate 6 over 30 (0.2 a day), loanDay 30, 35 days
            // and lostDayRate 0.5 give 60,000 plus 1,000,000 × 0.7% × 5 = 35,000, so 95,000.
            decimal principal = loanAmount - giveAmount;
            int days = Math.Max(DateDiffDay(beginDate, endDate), 1);
            int lossDays = Math.Max(days - loanDay, 0);
            // "Diff" with a loanDay of 0 falls back to 30 days, so it never divides by zero.
            decimal ratePerDay = rateCalcType == "Daily" ? dayRate : rateCalcType == "Diff" && loanDay > 0 ? monthRate / loanDay : monthRate / 30;
            decimal interest = principal * ratePerDay / 100 * (days - lossDays) + principal * (ratePerDay + lostDayRate) / 100 * lossDays;
            return AmountIncreaseTotal(Math.Max(interest, minInterestAmount), rateTotal);
        }

        /// <summary>
        /// "LastName Name", as the reports write a borrower's full name.
        /// </summary>
        public static string GetFullName(string name, string lastName)
        {
            return ((lastName ?? string.Empty) + " " + (name ?? string.Empty)).Trim();
        }

        /// <summary>
        /// The date in the given format (yyyy-MM-dd when none); "" for no date.
        /// </summary>
        public static string DateToString(DateTime? date, string format)
        {
            return date.HasValue ? date.Value.ToString(string.IsNullOrEmpty(format) ? "yyyy-MM-dd" : format, CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Calendar days from begin to end; the callers pass "" for the plain count.
        /// </summary>
        public static int DateDiffDay(DateTime begin, DateTime end, string type)
        {
            return DateDiffDay(begin, end);
        }
    }
}
