// Stand-in for the I2 Localization plug-in's terms table: read from a CSV whose first column is the term and each further column one language.
using System.Collections.Generic;
using System.Text;

namespace I2.Loc
{
    public class LanguageSourceData
    {
        public readonly List<string> Languages = new List<string>();
        readonly Dictionary<string, List<string>> terms = new Dictionary<string, List<string>>();

        public LanguageSourceData(string csv)
        {
            List<List<string>> rows = ParseCsv(csv);
            if (rows.Count == 0) return;
            for (int i = 1; i < rows[0].Count; i++) Languages.Add(rows[0][i].Trim());
            for (int r = 1; r < rows.Count; r++)
                if (rows[r][0].Length > 0) terms[rows[r][0]] = rows[r];
        }

        public int GetLanguageIndex(string language)
        {
            return Languages.FindIndex(l => string.Equals(l, language, System.StringComparison.OrdinalIgnoreCase));
        }

        // Empty cells fall back to the first language column; an unknown term gives null.
        public string GetTranslation(string term, int languageIndex)
        {
            if (term == null || !terms.TryGetValue(term, out List<string> row)) return null;
            string text = languageIndex >= 0 && languageIndex + 1 < row.Count ? row[languageIndex + 1] : "";
            return text.Length > 0 ? text : (row.Count > 1 ? row[1] : "");
        }

        // RFC 4180: quoted cells may hold commas, newlines and doubled quotes.
        static List<List<string>> ParseCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            int i = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
            for (; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    row.Add(cell.ToString()); cell.Clear();
                    if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
                    row = new List<string>();
                }
                else cell.Append(c);
            }
            row.Add(cell.ToString());
            if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
            return rows;
        }
    }
}
