using System.Collections.Generic;

namespace Md4vvX7KO78BSIETD4
{
    /// <summary>
    /// The obfuscator's string table: each id gives the string its call site needs.
    /// </summary>
    public static class A2wZ8JOD9K9yyO13ms
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 3104, "Code" }, { 3116, "Name" }, { 3260, "IsNoat" }, { 3276, "CreatedBy" }, { 3298, "CreatedDate" },
            { 3324, "ModifiedBy" }, { 3348, "ModifiedDate" }, { 3762, "AccountGroupID" }, { 3826, "CurrencyID" },
            { 3902, "Type" }, { 3914, "AccountID" }, { 3936, "IsPassive" }, { 3958, "ItemID" }, { 3974, "ItemGroupID" },
            { 4000, "MeasureID" }, { 4022, "Cost" }, { 4034, "Price" }, { 4048, "SalePrice" }, { 4070, "BarCode" },
            { 4088, "ClassificationCode" },
            { 9980, "{0} - {1}" },
        };

        public static string K1fTVUOhgQ(int id)
        {
            return Strings[id];
        }
    }
}
