/*
 * Splits a stored attribute path into its parts. The string constructor reads from both ends. From
 * the front it takes root, form and instance, plus an optional sidN page. From the back it takes
 * the attribute, then an optional fN field and an optional row number. Whatever tokens remain in
 * between become the group and the endless name.
 */
using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A stored attribute path "root form inst [sidN] [group] [endless] [row] [fN] attr" split
    /// into its parts; -1 (0 for page) and null mark parts that are absent.
    /// </summary>
    public class FilePath
    {
        public int root = -1;
        public string form;
        public int inst = -1;
        /// <summary>
        /// 0 means no page token was found.
        /// </summary>
        public int page;
        public string group;
        public string endless;
        public int row = -1;
        public int field = -1;
        public string attr;
        public int attrNo = -1;

        public FilePath()
        {
        }

        /// <summary>
        /// Only form and instance are set; root, row and field stay -1.
        /// </summary>
        public FilePath(string form, int inst)
        {
            this.form = form;
            this.inst = inst;
        }

        public FilePath(string strPath)
        {
            string[] tokens = strPath.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Fewer than three tokens throws ArgumentException; int.Parse throws FormatException
            // for a non-numeric root or instance.
            if (tokens.Length < 3)
                throw new ArgumentException("Not a file path: " + strPath);
            root = int.Parse(tokens[0]);
            form = tokens[1];
            inst = int.Parse(tokens[2]);
            int i = 3;
            int n;
            // The page is taken only when at least one token follows it, so a lone fourth token is
            // always the attribute.
            if (i < tokens.Length - 1 && tokens[i].StartsWith(BArg.pagePrefix) && int.TryParse(tokens[i].Substring(BArg.pagePrefix.Length), out n))
            {
                page = n;
                i++;
            }
            if (i < tokens.Length)
            {
                attr = tokens[tokens.Length - 1];
            }
            int last = tokens.Length - 1;
            // Example: "0 B1 2 sid1 g e 3 f4 x" gives page 1, attribute x, field 4, row 3, endless
            // e and group g.
            if (last > i && tokens[last - 1].StartsWith(BArg.fieldPrefix) && int.TryParse(tokens[last - 1].Substring(BArg.fieldPrefix.Length), out n))
            {
                field = n;
                last--;
            }
            // A number before the attribute, or before the field, is the endless row; the endless
            // name and group are then read backwards from it.
            if (last > i && int.TryParse(tokens[last - 1], out n))
            {
                // An endless row follows its endless name, which may follow a group.
                row = n;
                last--;
                endless = last - 1 >= i ? tokens[last - 1] : null;
                group = last - 2 >= i ? tokens[last - 2] : null;
            }
            else
            {
                // With no row, the remaining tokens are read from the front, group first: "0 B1 2
                // g x" gives group g and no endless name.
                group = last - 1 >= i ? tokens[i] : null;
                endless = last - 2 >= i ? tokens[i + 1] : null;
            }
        }
    }
}
