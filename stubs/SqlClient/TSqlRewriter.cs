// Stands in for SQL Server's reading of T-SQL: turns the T-SQL that LINQ to SQL and the
// program's raw SQL send into SQL that MariaDB reads the same way. The session runs with
// sql_mode=MSSQL, so [bracketed] identifiers and N'...' literals stay as they are. Rewritten:
//   statements of one batch on separate lines      -> separated by ';'
//   SELECT [DISTINCT] TOP (n) / TOP n ...          -> SELECT ... LIMIT n
//   CONVERT(type, x)                               -> CAST(x AS mariadb-type), to integers truncated as SQL Server does
//   SCOPE_IDENTITY(), @@IDENTITY, @@ROWCOUNT       -> LAST_INSERT_ID(), ROW_COUNT()
//   DATEADD / DATEPART / DATEDIFF / LEN / DATALENGTH / CHARINDEX / GETDATE / ISNULL / COUNT_BIG /
//   UNICODE / NCHAR / REPLICATE
//                                                  -> MariaDB's functions
//   a + b where an operand is a string             -> CONCAT(a, b)
//   EXEC [@r =] p a, @name = b                     -> CALL p(a, b)   (missing trailing arguments -> NULL)
// Anything it cannot parse (unbalanced parentheses) is sent unchanged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlClient.Stub
{
    internal static class TSqlRewriter
    {
        private enum Kind { Word, Quoted, String, Number, Param, Punct, Group, Raw }

        private sealed class Node
        {
            public string Pre = "";        // white space and comments before the node
            public Kind Kind;
            public string Text = "";       // Group: unused
            public List<Node> Items;       // Group: the nodes between ( and )
            public string Close = "";      // Group: white space before )
            public bool IsString;          // Raw: the expression is a string
        }

        private static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "DROP", "EXEC", "EXECUTE", "DECLARE", "ALTER", "CREATE", "RESTORE", "TRUNCATE", "CALL", "MERGE" };

        private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "CONCAT", "SUBSTRING", "LTRIM", "RTRIM", "UPPER", "LOWER", "REPLACE", "LEFT", "RIGHT", "NCHAR", "CHAR", "REVERSE", "SPACE", "REPLICATE" };

        public static string Rewrite(string sql, Func<string, bool> isStringParameter, Func<string, string, int> procedureArity)
        {
            var nodes = Parse(sql, out var trailing);
            if (nodes == null) return sql;
            var statements = Split(nodes);
            var sb = new StringBuilder();
            for (var s = 0; s < statements.Count; s++)
            {
                var statement = statements[s];
                RewriteList(statement, isStringParameter);
                ExecToCall(statement, procedureArity);
                if (s > 0) sb.Append(';');
                Write(statement, sb);
            }
            return sb.Append(trailing).ToString();
        }

        // ---------------------------------------------------------------- parsing

        private static List<Node> Parse(string sql, out string trailing)
        {
            var root = new List<Node>();
            var open = new Stack<Node>();
            var current = root;
            var pre = new StringBuilder();
            var i = 0;
            var n = sql.Length;
            trailing = "";
            while (i < n)
            {
                var c = sql[i];
                var next = i + 1 < n ? sql[i + 1] : '\0';
                if (char.IsWhiteSpace(c)) { pre.Append(c); i++; continue; }
                if (c == '-' && next == '-')
                {
                    var end = sql.IndexOf('\n', i);
                    end = end < 0 ? n : end;
                    pre.Append(sql, i, end - i);
                    i = end;
                    continue;
                }
                if (c == '/' && next == '*')
                {
                    var end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? n : end + 2;
                    pre.Append(sql, i, end - i);
                    i = end;
                    continue;
                }
                var node = new Node { Pre = pre.ToString() };
                pre.Clear();
                if (c == '(')
                {
                    node.Kind = Kind.Group;
                    node.Items = new List<Node>();
                    current.Add(node);
                    open.Push(node);
                    current = node.Items;
                    i++;
                    continue;
                }
                if (c == ')')
                {
                    if (open.Count == 0) return null;
                    open.Pop().Close = node.Pre;
                    current = open.Count > 0 ? open.Peek().Items : root;
                    i++;
                    continue;
                }
                var start = i;
                if ((c == 'N' || c == 'n') && next == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"' || c == '`')
                {
                    var close = c == '[' ? ']' : c;
                    i++;
                    while (true)
                    {
                        if (i >= n) return null;
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    node.Kind = c == '\'' ? Kind.String : Kind.Quoted;
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i + 1 < n && (sql[i] == '+' || sql[i] == '-') && (sql[i - 1] == 'e' || sql[i - 1] == 'E') && char.IsDigit(sql[i + 1]) &&
                        !sql.Substring(start, 2).Equals("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        while (i < n && char.IsDigit(sql[i])) i++;   // 1.5E+10
                    }
                    node.Kind = Kind.Number;
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    if (c == '@' && next == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@')) i++;
                    node.Kind = c == '@' && next != '@' ? Kind.Param : Kind.Word;
                }
                else
                {
                    var two = sql.Substring(i, Math.Min(2, n - i));
                    i += two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" ? 2 : 1;
                    node.Kind = Kind.Punct;
                }
                node.Text = sql.Substring(start, i - start);
                current.Add(node);
            }
            if (open.Count > 0) return null;
            trailing = pre.ToString();
            return root;
        }

        /// <summary>Splits a batch into statements: at ';' and where a new line starts a new statement.</summary>
        private static List<List<Node>> Split(List<Node> nodes)
        {
            var statements = new List<List<Node>>();
            var current = new List<Node>();
            foreach (var node in nodes)
            {
                if (IsPunct(node, ";") && !(current.Count > 0 && IsWord(current[0], "CREATE")))   // CREATE PROCEDURE ... BEGIN ...; END stays whole
                {
                    if (current.Count > 0) statements.Add(current);
                    current = new List<Node>();
                    continue;
                }
                if (current.Count > 0 && node.Pre.Contains('\n') && node.Kind == Kind.Word && StatementStarts.Contains(node.Text) && !Continues(current, node))
                {
                    statements.Add(current);
                    current = new List<Node>();
                }
                current.Add(node);
            }
            if (current.Count > 0) statements.Add(current);
            return statements;
        }

        private static bool Continues(List<Node> statement, Node next)
        {
            var last = statement[statement.Count - 1];
            if (IsWord(last, "UNION") || IsWord(last, "ALL") || IsWord(last, "EXCEPT") || IsWord(last, "INTERSECT") || IsWord(last, "AS") || last.Kind == Kind.Punct)
                return true;
            if (IsWord(statement[0], "CREATE")) return true;
            // INSERT INTO t (...) SELECT ...
            return IsWord(statement[0], "INSERT") && IsWord(next, "SELECT") && !statement.Any(x => IsWord(x, "VALUES"));
        }

        private static void Write(List<Node> nodes, StringBuilder sb)
        {
            foreach (var node in nodes)
            {
                sb.Append(node.Pre);
                if (node.Kind == Kind.Group)
                {
                    sb.Append('(');
                    Write(node.Items, sb);
                    sb.Append(node.Close).Append(')');
                }
                else sb.Append(node.Text);
            }
        }

        private static string Text(IEnumerable<Node> nodes)
        {
            var sb = new StringBuilder();
            Write(nodes.ToList(), sb);
            return sb.ToString().Trim();
        }

        private static bool IsWord(Node node, string word) =>
            node.Kind == Kind.Word && string.Equals(node.Text, word, StringComparison.OrdinalIgnoreCase);

        private static bool IsPunct(Node node, string text) => node.Kind == Kind.Punct && node.Text == text;

        private static List<List<Node>> Arguments(Node group)
        {
            var args = new List<List<Node>> { new List<Node>() };
            foreach (var node in group.Items)
            {
                if (IsPunct(node, ",")) args.Add(new List<Node>());
                else args[args.Count - 1].Add(node);
            }
            if (args.Count == 1 && args[0].Count == 0) args.Clear();
            return args;
        }

        private static string Unquote(string name) =>
            name.Length > 1 && (name[0] == '[' || name[0] == '"' || name[0] == '`') ? name.Substring(1, name.Length - 2) : name;

        // ---------------------------------------------------------------- rewriting

        private static void RewriteList(List<Node> list, Func<string, bool> isStringParameter)
        {
            foreach (var node in list)
                if (node.Kind == Kind.Group) RewriteList(node.Items, isStringParameter);
            Functions(list);
            Top(list);
            Concatenation(list, isStringParameter);
        }

        private static Node Raw(string pre, string text, bool isString = false) =>
            new Node { Pre = pre, Kind = Kind.Raw, Text = text, IsString = isString };

        private static void Functions(List<Node> list)
        {
            for (var i = 0; i < list.Count; i++)
            {
                var node = list[i];
                if (node.Kind != Kind.Word) continue;
                var name = node.Text.ToUpperInvariant();
                switch (name)
                {
                    case "@@IDENTITY": list[i] = Raw(node.Pre, "LAST_INSERT_ID()"); continue;
                    // After a SELECT, MariaDB's ROW_COUNT() gives -1, whereas SQL Server's
                    // @@ROWCOUNT gives the number of rows the SELECT returned.
                    case "@@ROWCOUNT": list[i] = Raw(node.Pre, "ROW_COUNT()"); continue;
                    // This is fixed at 7, whereas SQL Server returns the session's SET DATEFIRST,
                    // which depends on the login language and can be changed.
                    case "@@DATEFIRST": list[i] = Raw(node.Pre, "7"); continue;
                }
                if (i + 1 >= list.Count || list[i + 1].Kind != Kind.Group) continue;
                if (i > 0 && IsPunct(list[i - 1], ".")) continue;   // schema.function
                var args = Arguments(list[i + 1]).Select(Text).ToList();
                var replacement = Function(name, args, Arguments(list[i + 1]));
                if (replacement == null) continue;
                replacement.Pre = node.Pre;
                list[i] = replacement;
                list.RemoveAt(i + 1);
            }
        }

        private static Node Function(string name, List<string> a, List<List<Node>> argNodes)
        {
            switch (name)
            {
                // A third, style argument is ignored: SQL Server formats dates and numbers by that
                // style, while CAST here uses MariaDB's default format.
                case "CONVERT" when a.Count >= 2:
                {
                    var type = CastType(argNodes[0], out var isString);
                    if (type == null) return null;
                    if (a[1] == "LAST_INSERT_ID()") return Raw("", "LAST_INSERT_ID()");
                    switch (type)
                    {
                        case "SIGNED": return Raw("", $"CAST(TRUNCATE({a[1]}, 0) AS SIGNED)");   // SQL Server truncates (MariaDB rounds); also integer division
                        // SQL Server turns the strings 'TRUE' and 'FALSE' into 1 and 0, but here
                        // 'TRUE' <> 0 compares the string as the number 0 and gives false.
                        case "BIT": return Raw("", $"(({a[1]}) <> 0)");
                        default: return Raw("", $"CAST({a[1]} AS {type})", isString);
                    }
                }
                // For a multi-row INSERT, MariaDB's LAST_INSERT_ID() gives the first row's
                // generated key, while SQL Server's SCOPE_IDENTITY() gives the last one.
                case "SCOPE_IDENTITY" when a.Count == 0: return Raw("", "LAST_INSERT_ID()");
                case "GETDATE" when a.Count == 0:
                case "SYSDATETIME" when a.Count == 0: return Raw("", "NOW(6)");
                case "GETUTCDATE" when a.Count == 0:
                case "SYSUTCDATETIME" when a.Count == 0: return Raw("", "UTC_TIMESTAMP(6)");
                case "LEN" when a.Count == 1: return Raw("", $"CHAR_LENGTH(RTRIM({a[0]}))");
                case "DATALENGTH" when a.Count == 1:   // bytes; LINQ to SQL assumes NVARCHAR, 2 bytes a character
                    // For varchar and char in a single-byte collation, SQL Server counts one byte
                    // per character, which is half of what this returns.
                    return Raw("", $"(CASE WHEN CHARSET({a[0]}) = 'binary' THEN OCTET_LENGTH({a[0]}) ELSE 2 * CHAR_LENGTH({a[0]}) END)");
                case "UNICODE" when a.Count == 1: return Raw("", $"ORD(CONVERT(LEFT({a[0]}, 1) USING utf32))");
                case "NCHAR" when a.Count == 1: return Raw("", $"CONVERT(CHAR({a[0]} USING utf32) USING utf8mb4)", isString: true);
                // With a start of 0 or less, SQL Server's CHARINDEX searches from the beginning,
                // while LOCATE returns 0.
                case "CHARINDEX" when a.Count == 2 || a.Count == 3: return Raw("", $"LOCATE({string.Join(", ", a)})");
                // SQL Server's ISNULL takes the type of its first argument and cuts a longer
                // replacement (a NULL varchar(2) with 'abcd' gives 'ab'), while IFNULL keeps it
                // whole.
                case "ISNULL" when a.Count == 2: return Raw("", $"IFNULL({a[0]}, {a[1]})");
                case "COUNT_BIG": return Raw("", $"COUNT({string.Join(", ", a)})");
                // A negative count gives NULL on SQL Server but an empty string from REPEAT.
                case "REPLICATE" when a.Count == 2: return Raw("", $"REPEAT({a[0]}, {a[1]})", isString: true);
                case "ROUND" when a.Count == 3 && a[2] != "0": return Raw("", $"TRUNCATE({a[0]}, {a[1]})");
                case "DATEADD" when a.Count == 3:
                {
                    var unit = DateUnit(a[0]);
                    if (unit == null) return null;
                    var count = $"TRUNCATE({a[1]}, 0)";   // T-SQL truncates the number to an integer
                    return unit == "MILLISECOND"
                        ? Raw("", $"DATE_ADD({a[2]}, INTERVAL ({count} * 1000) MICROSECOND)")
                        : Raw("", $"DATE_ADD({a[2]}, INTERVAL ({count}) {unit})");
                }
                case "DATEPART" when a.Count == 2:
                {
                    var x = a[1];
                    switch (DateUnit(a[0], weekday: true))
                    {
                        case "YEAR": return Raw("", $"YEAR({x})");
                        case "QUARTER": return Raw("", $"QUARTER({x})");
                        case "MONTH": return Raw("", $"MONTH({x})");
                        case "DAYOFYEAR": return Raw("", $"DAYOFYEAR({x})");
                        case "DAY": return Raw("", $"DAYOFMONTH({x})");
                        // SQL Server's week number follows SET DATEFIRST, while this always starts
                        // weeks on Sunday, as with DATEFIRST 7.
                        case "WEEK": return Raw("", $"(WEEK({x}, 0) + (DAYOFWEEK(MAKEDATE(YEAR({x}), 1)) <> 1))");
                        case "WEEKDAY": return Raw("", $"DAYOFWEEK({x})");   // Sunday = 1, as SQL Server with DATEFIRST 7
                        case "HOUR": return Raw("", $"HOUR({x})");
                        case "MINUTE": return Raw("", $"MINUTE({x})");
                        case "SECOND": return Raw("", $"SECOND({x})");
                        case "MILLISECOND": return Raw("", $"FLOOR(MICROSECOND({x}) / 1000)");
                        case "MICROSECOND": return Raw("", $"MICROSECOND({x})");
                    }
                    return null;
                }
                case "DATEDIFF" when a.Count == 3:
                {
                    // SQL Server counts the unit boundaries crossed from a[1] to a[2].
                    string from = a[1], to = a[2];
                    switch (DateUnit(a[0]))
                    {
                        case "YEAR": return Raw("", $"(YEAR({to}) - YEAR({from}))");
                        case "QUARTER": return Raw("", $"((YEAR({to}) - YEAR({from})) * 4 + QUARTER({to}) - QUARTER({from}))");
                        case "MONTH": return Raw("", $"((YEAR({to}) - YEAR({from})) * 12 + MONTH({to}) - MONTH({from}))");
                        case "DAY": return Raw("", $"DATEDIFF({to}, {from})");
                        case "WEEK": return Raw("", $"FLOOR((TO_DAYS({to}) - DAYOFWEEK({to}) - TO_DAYS({from}) + DAYOFWEEK({from})) / 7)");
                        case "HOUR": return Raw("", $"TIMESTAMPDIFF(HOUR, DATE_FORMAT({from}, '%Y-%m-%d %H:00:00'), DATE_FORMAT({to}, '%Y-%m-%d %H:00:00'))");
                        case "MINUTE": return Raw("", $"TIMESTAMPDIFF(MINUTE, DATE_FORMAT({from}, '%Y-%m-%d %H:%i:00'), DATE_FORMAT({to}, '%Y-%m-%d %H:%i:00'))");
                        case "SECOND": return Raw("", $"TIMESTAMPDIFF(SECOND, DATE_FORMAT({from}, '%Y-%m-%d %H:%i:%s'), DATE_FORMAT({to}, '%Y-%m-%d %H:%i:%s'))");
                        // SQL Server counts millisecond boundaries crossed, so 0.0009 s to 0.0011
                        // s gives 1 there but 0 here, and it raises an overflow error for spans
                        // past about 24 days, which this does not.
                        case "MILLISECOND": return Raw("", $"(TIMESTAMPDIFF(MICROSECOND, {from}, {to}) DIV 1000)");
                        case "MICROSECOND": return Raw("", $"TIMESTAMPDIFF(MICROSECOND, {from}, {to})");
                    }
                    return null;
                }
            }
            return null;
        }

        private static string DateUnit(string unit, bool weekday = false)
        {
            switch (Unquote(unit).ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "YEAR";
                case "quarter": case "qq": case "q": return "QUARTER";
                case "month": case "mm": case "m": return "MONTH";
                case "dayofyear": case "dy": case "y": return weekday ? "DAYOFYEAR" : "DAY";
                case "day": case "dd": case "d": return "DAY";
                case "week": case "wk": case "ww": return "WEEK";
                case "weekday": case "dw": case "w": return weekday ? "WEEKDAY" : "DAY";
                case "hour": case "hh": return "HOUR";
                case "minute": case "mi": case "n": return "MINUTE";
                case "second": case "ss": case "s": return "SECOND";
                case "millisecond": case "ms": return "MILLISECOND";
                case "microsecond": case "mcs": return "MICROSECOND";
                default: return null;
            }
        }

        /// <summary>The MariaDB CAST type for a T-SQL type such as NVarChar(MAX), Decimal(29,4), Int.</summary>
        private static string CastType(List<Node> type, out bool isString)
        {
            isString = false;
            if (type.Count == 0 || (type[0].Kind != Kind.Word && type[0].Kind != Kind.Quoted)) return null;
            var name = Unquote(type[0].Text).ToLowerInvariant();
            var size = type.Count > 1 && type[1].Kind == Kind.Group ? Arguments(type[1]).Select(Text).ToList() : new List<string>();
            switch (name)
            {
                // varchar(n) and nvarchar(n) lose their length: SQL Server cuts
                // CONVERT(varchar(3), 'abcdef') to 'abc', but this keeps all six characters, and
                // CHAR(n) for char(n) cuts without padding with spaces as SQL Server does.
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml":
                    isString = true;
                    return size.Count == 1 && !size[0].Equals("max", StringComparison.OrdinalIgnoreCase) && (name == "nchar" || name == "char")
                        ? $"CHAR({size[0]})"
                        : "CHAR";
                // All four types become 64-bit SIGNED, so a value outside the SQL Server type's
                // range, such as 300 for tinyint, gives no overflow error.
                case "int": case "bigint": case "smallint": case "tinyint": return "SIGNED";
                case "bit": return "BIT";
                case "decimal": case "numeric":
                    return size.Count == 2 ? $"DECIMAL({size[0]},{size[1]})" : size.Count == 1 ? $"DECIMAL({size[0]})" : "DECIMAL(18,0)";
                case "money": return "DECIMAL(19,4)";
                case "smallmoney": return "DECIMAL(10,4)";
                case "float": return "DOUBLE";
                case "real": return "FLOAT";
                // SQL Server's datetime keeps about 1/300 s, smalldatetime keeps whole minutes and
                // datetimeoffset carries an offset, but all of them become DATETIME(6) here, with
                // microseconds and no offset.
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return "DATETIME(6)";
                case "date": return "DATE";
                case "time": return "TIME(6)";
                case "uniqueidentifier": isString = true; return "CHAR(36)";
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "BINARY";
                default: return null;
            }
        }

        /// <summary>SELECT [DISTINCT] TOP (n) ... -> SELECT [DISTINCT] ... LIMIT n, in this list (one query level).</summary>
        private static void Top(List<Node> list)
        {
            for (var i = 0; i < list.Count; i++)
            {
                if (!IsWord(list[i], "SELECT")) continue;
                var t = i + 1;
                if (t < list.Count && (IsWord(list[t], "DISTINCT") || IsWord(list[t], "ALL"))) t++;
                if (t + 1 >= list.Count || !IsWord(list[t], "TOP")) continue;
                var count = list[t + 1];
                if (count.Kind != Kind.Group && count.Kind != Kind.Number && count.Kind != Kind.Param) continue;
                var n = count.Kind == Kind.Group ? Text(count.Items) : count.Text;
                list.RemoveRange(t, 2);
                var end = i + 1;
                while (end < list.Count && !IsWord(list[end], "UNION") && !IsWord(list[end], "EXCEPT") && !IsWord(list[end], "INTERSECT") && !IsPunct(list[end], ";")) end++;
                list.Insert(end, Raw(" ", "LIMIT " + n));
            }
        }

        /// <summary>a + b + c where an operand is a string -> CONCAT(a, b, c).</summary>
        private static void Concatenation(List<Node> list, Func<string, bool> isStringParameter)
        {
            for (var i = 0; i < list.Count; i++)
            {
                var operands = new List<(int Start, int End)>();
                var end = Primary(list, i);
                if (end < 0 || (i > 0 && IsPunct(list[i - 1], "."))) continue;
                operands.Add((i, end));
                while (end < list.Count && IsPunct(list[end], "+"))
                {
                    var next = Primary(list, end + 1);
                    if (next < 0) break;
                    operands.Add((end + 1, next));
                    end = next;
                }
                if (operands.Count < 2) continue;
                var before = i > 0 ? list[i - 1] : null;
                var after = end < list.Count ? list[end] : null;
                if ((before != null && (IsPunct(before, "-") || IsPunct(before, "*") || IsPunct(before, "/") || IsPunct(before, "%"))) ||
                    (after != null && (IsPunct(after, "*") || IsPunct(after, "/") || IsPunct(after, "%"))))
                    continue;
                // Only detected string operands lead to CONCAT: two varchar columns joined by +
                // stay an addition, which MariaDB does on numbers, and 'a' + 1, an error on SQL
                // Server, becomes 'a1'.
                if (!operands.Any(o => IsString(list, o.Start, o.End, isStringParameter)))
                {
                    i = end - 1;
                    continue;
                }
                var text = "CONCAT(" + string.Join(", ", operands.Select(o => Text(list.GetRange(o.Start, o.End - o.Start)))) + ")";
                var pre = list[i].Pre;
                list.RemoveRange(i, end - i);
                list.Insert(i, Raw(pre, text, isString: true));
            }
        }

        /// <summary>The end (exclusive) of the operand that starts at i, or -1.</summary>
        private static int Primary(List<Node> list, int i)
        {
            if (i >= list.Count) return -1;
            var node = list[i];
            switch (node.Kind)
            {
                case Kind.Group:
                case Kind.String:
                case Kind.Number:
                case Kind.Param:
                case Kind.Raw:
                    return i + 1;
                case Kind.Word:
                case Kind.Quoted:
                    if (node.Kind == Kind.Word && IsKeyword(node.Text)) return -1;
                    var j = i + 1;
                    while (j + 1 < list.Count && IsPunct(list[j], ".") && (list[j + 1].Kind == Kind.Word || list[j + 1].Kind == Kind.Quoted)) j += 2;
                    if (j < list.Count && list[j].Kind == Kind.Group && node.Kind == Kind.Word) j++;
                    return j;
                default:
                    return -1;
            }
        }

        private static bool IsKeyword(string word)
        {
            switch (word.ToUpperInvariant())
            {
                case "SELECT": case "FROM": case "WHERE": case "AND": case "OR": case "NOT": case "AS": case "ON": case "JOIN":
                case "CASE": case "WHEN": case "THEN": case "ELSE": case "END": case "BY": case "ORDER": case "GROUP": case "HAVING":
                case "SET": case "VALUES": case "INTO": case "IS": case "IN": case "LIKE": case "BETWEEN": case "EXISTS":
                case "UNION": case "ALL": case "DISTINCT": case "TOP": case "LIMIT": case "ESCAPE": case "INTERVAL":
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsString(List<Node> list, int start, int end, Func<string, bool> isStringParameter)
        {
            var node = list[start];
            if (end - start == 1)
            {
                switch (node.Kind)
                {
                    case Kind.String: return true;
                    case Kind.Raw: return node.IsString;
                    case Kind.Param: return isStringParameter(node.Text);
                    case Kind.Group: return node.Items.Count > 0 && IsString(node.Items, 0, node.Items.Count, isStringParameter)
                                            && Primary(node.Items, 0) == node.Items.Count;
                }
                return false;
            }
            return node.Kind == Kind.Word && list[end - 1].Kind == Kind.Group && StringFunctions.Contains(node.Text);
        }

        /// <summary>EXEC [@r =] name arg, @p = arg -> CALL name(arg, arg), missing trailing arguments as NULL.</summary>
        private static void ExecToCall(List<Node> statement, Func<string, string, int> procedureArity)
        {
            if (statement.Count < 2 || !(IsWord(statement[0], "EXEC") || IsWord(statement[0], "EXECUTE"))) return;
            var i = 1;
            // A leading @r = is dropped, so the procedure's return value is never assigned to @r
            // as it would be on SQL Server.
            if (statement.Count > 3 && statement[1].Kind == Kind.Param && IsPunct(statement[2], "=")) i = 3;
            if (statement[i].Kind != Kind.Word && statement[i].Kind != Kind.Quoted) return;   // EXEC ('...') and the like
            var parts = new List<string> { statement[i].Text };
            var j = i + 1;
            while (j + 1 < statement.Count && IsPunct(statement[j], ".") && statement[j + 1].Pre.Length == 0 &&
                   (statement[j + 1].Kind == Kind.Word || statement[j + 1].Kind == Kind.Quoted))
            {
                parts.Add(statement[j + 1].Text);
                j += 2;
            }
            var args = new List<string>();
            if (j < statement.Count)
            {
                var group = new Node { Kind = Kind.Group, Items = statement.GetRange(j, statement.Count - j) };
                foreach (var arg in Arguments(group))
                {
                    var a = arg;
                    // Named arguments are passed in the order written, whereas SQL Server matches
                    // them to parameters by name, in any order.
                    if (a.Count > 2 && a[0].Kind == Kind.Param && IsPunct(a[1], "=")) a = a.Skip(2).ToList();   // @name = value
                    // OUTPUT is dropped and the argument is passed as plain input, so the
                    // parameter's final value is not copied back as it is on SQL Server.
                    if (a.Count > 1 && (IsWord(a[a.Count - 1], "OUTPUT") || IsWord(a[a.Count - 1], "OUT"))) a = a.Take(a.Count - 1).ToList();
                    args.Add(Text(a));
                }
            }
            var schema = parts.Count > 1 ? Unquote(parts[parts.Count - 2]) : null;
            // Left-out trailing arguments are filled with NULL, whereas SQL Server uses each
            // parameter's declared default.
            var declared = procedureArity(schema, Unquote(parts[parts.Count - 1]));
            while (args.Count < declared) args.Add("NULL");
            var call = Raw(statement[0].Pre, "CALL " + string.Join(".", parts) + "(" + string.Join(", ", args) + ")");
            statement.Clear();
            statement.Add(call);
        }
    }
}
