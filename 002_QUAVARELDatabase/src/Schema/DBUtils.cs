/*
 * Helpers for database schema work: recognising system schema names, joining and splitting
 * schema-qualified names, finding a column by name, splitting definition text on a separator
 * outside parentheses, and turning a CREATE statement into ALTER. Each method is static and keeps
 * no shared state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    public class DBUtils
    {
        /// <summary>
        /// Returns true only for the four listed names, matched case-insensitively, so "SYS" or
        /// "Public" count too; null or empty gives false.
        /// </summary>
        public static bool SchemaIndicatesSystem(string schameName)
        {
            if (String.IsNullOrEmpty(schameName))
                return false;

            if (schameName.Equals("sys", StringComparison.OrdinalIgnoreCase) ||
                schameName.Equals("pg_catalog", StringComparison.OrdinalIgnoreCase) ||
                schameName.Equals("public", StringComparison.OrdinalIgnoreCase) ||
                schameName.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null or empty schema yields the bare name, e.g. ("dbo", "t") gives "dbo.t" but (null,
        /// "t") gives "t".
        /// </summary>
        public static String BuldQualifiedName(String schema, String name)
        {
            if (!String.IsNullOrEmpty(schema))
                return schema + "." + name;
            return name;
        }

        /// <summary>
        /// Matching uses string.Equals, which is ordinal and case-sensitive, so "ID" does not match
        /// a column named "id".
        /// </summary>
        public static bool ArrayContainsColumn(System.Data.DataColumn[] CList, string colName)
        {
            foreach (System.Data.DataColumn c in CList)
            {
                if (c.ColumnName.Equals(colName))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Split the byte array using the split character
        /// </summary>
        /// <param name="parray">Input byte array</param>
        /// <param name="splitchar">Split character</param>
        /// <returns>List of strings</returns>
        public static List<String> Split(byte[] parray, char splitchar)
        {
            List<String> retList = new List<string>();
            List<byte> templist;
            // Tracks parenthesis depth; a split character counts as a separator only at depth
            // zero, so with ',' the text "a(1,2),b" gives "a(1,2)" and "b".
            int brackCount = 0;
            try
            {

                templist = new List<byte>();
                foreach (byte bval in parray)
                {
                    if (bval == splitchar && brackCount==0)
                    {
                        // Each piece is decoded as ASCII and trimmed, and blank pieces are
                        // dropped, so ",," adds nothing.
                        string ts = ASCIIEncoding.ASCII.GetString(templist.ToArray()).Trim();
                        if (!String.IsNullOrEmpty(ts))
                            retList.Add(ts);
                        templist = new List<byte>();
                    }
                    else
                    {
                        if (bval == '(')
                        {
                            brackCount++;
                        }
                        else
                            if (bval == ')')
                            {
                                brackCount--;
                            }
                        templist.Add(bval);
                    }
                }
                // The text after the last separator is never followed by one, so it is flushed
                // here.
                string tsl = ASCIIEncoding.ASCII.GetString(templist.ToArray()).Trim();
                if (!String.IsNullOrEmpty(tsl))
                    retList.Add(tsl);

            }
            catch (Exception ex)
            {
            }

            return retList;
        }

        /// <summary>
        /// Returns the text with the leading CREATE keyword of its first matching line replaced by
        /// ALTER; every other line is copied unchanged.
        /// </summary>
        public static string ReplaceCreateWithAlter(string sql)
        {
            MemoryStream ms = null;
            StreamReader sr = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // UTF-8 keeps every character, and the reader decodes it back.
                ms = new MemoryStream(Encoding.UTF8.GetBytes(sql));
                ms.Position = 0;
                sr = new StreamReader(ms);
                string line;
                bool replaced = false;
                while ((line = sr.ReadLine()) != null)
                {
                    // Only the first line that begins with the word CREATE is the definition's own
                    // statement; a later CREATE in the body, or a name such as created_at, stays.
                    if (!replaced && System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*CREATE\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        replaced = true;
                        // The regex guarantees the line starts with optional whitespace and then
                        // CREATE, so the first occurrence is that keyword; e.g. "  create view v"
                        // becomes "  ALTER view v".
                        int id = line.IndexOf("CREATE",StringComparison.OrdinalIgnoreCase);
                        string line2 = line.Remove(id,6);
                        line2 = line2.Insert(id, "ALTER");
                        sb.AppendLine(line2);
                    }
                    else
                    {
                        sb.AppendLine(line);
                    }
                }
                return sb.ToString();

            }
            catch (Exception ex)
            {
            }
            finally
            {
                try
                {
                    if (ms != null)
                        ms.Close();
                    if (sr != null)
                        sr.Close();
                }
                catch
                {
                }
            }
            // Reached only when the body throws before returning, so the caller gets the input
            // text unchanged.
            return sql;
        }



        /// <summary>
        /// Split a valid SQL schema.table naming convention to schema.table
        /// </summary>
        /// <param name="input">Input in sch.tab format</param>
        /// <param name="Schema">Schema out param</param>
        /// <param name="Name">Name out param</param>
        public static void SplitNameToSchemaName(string input, out string Schema, out string Name)
        {
            int pos = input.IndexOf('.');
            // The test is pos > 0 rather than >= 0, so a leading dot such as ".t" leaves Schema
            // null and Name as the whole input; only the first dot splits, so "a.b.c" gives "a"
            // and "b.c".
            if (pos > 0)
            {
                Schema = input.Substring(0, pos);
                Name = input.Substring(pos + 1);
            }
            else
            {
                Schema = null;
                Name = input;
            }
        }
    }
}
