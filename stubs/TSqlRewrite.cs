// Part of the SQL Server stand-in. The program's SQL is written for SQL Server, which can't be had
// here; PostgreSQL stands in for it. DataBaseConn passes each statement through ToPostgres before it
// goes out, which rewrites the T-SQL forms PostgreSQL can't parse:
//   [name]                                   -> name
//   select top n ...                         -> select ... limit n   (also inside a subquery)
//   convert(decimal(p,s),x)                  -> cast(x as decimal(p,s))
//   name=expr in a select list               -> expr as name
//   DECLARE @v varchar(n) select @v=isnull(@v+',','')+x from ... order by ...;select @v
//                                            -> select string_agg(cast(x as text), ',' order by ...) from ...
// The functions the SQL calls (getdate, isnull, len, ltrim, dbo.f_cid) and + between strings are
// created in PostgreSQL by db/schema.sql. String literals are never touched.
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class TSqlRewrite
{
    const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;

    public static string ToPostgres(string sql)
    {
        List<string> literals = new List<string>();
        string s = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0002"; });
        s = s.Replace("[", "").Replace("]", "");
        s = Regex.Replace(s,
            @"^\s*declare\s+@(\w+)\s+varchar\s*\(\s*\d+\s*\)\s*select\s+@\1\s*=\s*isnull\s*\(\s*@\1\s*\+\s*(\u0001\d+\u0002)\s*,\s*\u0001\d+\u0002\s*\)\s*\+\s*(.+?)\s+from\s+(.+?)(?:\s+order\s+by\s+(.+?))?\s*;\s*select\s+@\1\s*;?\s*$",
            m => "select string_agg(cast(" + m.Groups[3].Value + " as text), " + m.Groups[2].Value
                 + (m.Groups[5].Success ? " order by " + m.Groups[5].Value : "") + ") from " + m.Groups[4].Value, Opt);
        Match c;
        while ((c = Regex.Match(s, @"\bconvert\s*\(\s*(decimal\s*\(\s*\d+\s*,\s*\d+\s*\))\s*,", Opt)).Success)
        {
            int end = ScopeEnd(s, c.Index + c.Length, false);
            s = s.Substring(0, c.Index) + "cast(" + s.Substring(c.Index + c.Length, end - c.Index - c.Length) + " as " + c.Groups[1].Value + ")" + s.Substring(end + 1);
        }
        while ((c = Regex.Match(s, @"\bselect\s+top\s+(\d+)\s+", Opt)).Success)
        {
            s = s.Substring(0, c.Index) + "select " + s.Substring(c.Index + c.Length);
            int end = ScopeEnd(s, c.Index + 7, true);
            s = s.Substring(0, end) + " limit " + c.Groups[1].Value + s.Substring(end);
        }
        MatchCollection selects = Regex.Matches(s, @"\bselect\b(\s+distinct\b)?", Opt);
        for (int i = selects.Count - 1; i >= 0; i--)
            s = AliasSelectList(s, selects[i].Index + selects[i].Length);
        return Regex.Replace(s, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
    }

    /// <summary>
    /// Index of the parenthesis that closes the scope starting at start; with atStatement, also the
    /// first ';' at that depth, or the end of the text.
    /// </summary>
    static int ScopeEnd(string s, int start, bool atStatement)
    {
        int depth = 0;
        for (int i = start; i < s.Length; i++)
        {
            if (s[i] == '(') depth++;
            else if (s[i] == ')' && depth-- == 0) return i;
            else if (s[i] == ';' && depth == 0 && atStatement) return i;
        }
        return s.Length;
    }

    /// <summary>Rewrites the items name=expr of the select list that starts at start.</summary>
    static string AliasSelectList(string s, int start)
    {
        List<int> cuts = new List<int> { start };
        int depth = 0, end = s.Length;
        for (int i = start; i < s.Length && end == s.Length; i++)
        {
            char ch = s[i];
            if (ch == '(') depth++;
            else if (ch == ')' && depth-- == 0) end = i;
            else if (depth == 0 && ch == ';') end = i;
            else if (depth == 0 && ch == ',') cuts.Add(i + 1);
            else if (depth == 0 && Regex.IsMatch(s.Substring(i, System.Math.Min(5, s.Length - i)), @"^from\b", RegexOptions.IgnoreCase)
                     && (i == 0 || !char.IsLetterOrDigit(s[i - 1]) && s[i - 1] != '_'))
                end = i;
        }
        cuts.Add(end + 1);
        for (int k = cuts.Count - 2; k >= 0; k--)
        {
            int a = cuts[k], b = cuts[k + 1] - 1;
            string item = s.Substring(a, b - a);
            Match m = Regex.Match(item, @"^(\s*)([A-Za-z_]\w*)\s*=(?!=)\s*(.*?)(\s*)$", RegexOptions.Singleline);
            if (m.Success)
                s = s.Substring(0, a) + m.Groups[1].Value + m.Groups[3].Value + " as " + m.Groups[2].Value + m.Groups[4].Value + s.Substring(b);
        }
        return s;
    }
}
