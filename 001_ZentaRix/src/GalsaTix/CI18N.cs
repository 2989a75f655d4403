using System.Text;
using UnityEngine;

namespace GalsaTix
{
    /// <summary>
    /// Scanning helpers for the phrase text files. A reader keeps a position it into the text and
    /// the end position last; each helper starts at it and leaves it after what it consumed.
    /// Comments are "//" to the end of the line and "/* ... */"; texts stand between marks such as
    /// [ and ].
    /// </summary>
    public class CI18N
    {
        /// <summary>
        /// Removes the comments from text. Text between [ and ] is kept whole, so a "//" inside a
        /// text is no comment.
        /// </summary>
        public static void removeCComment(ref StringBuilderEx text)
        {
            StringBuilderEx result = new StringBuilderEx(text.Length);
            int it = 0;
            int last = text.Length;
            while (it != last)
            {
                char c = text[it];
                if (c == '[')
                {
                    // Copied up to and including the closing mark.
                    while (it != last)
                    {
                        result.Append(text[it]);
                        if (text[it++] == ']')
                            break;
                    }
                }
                else if (c == '/' && it + 1 != last && (text[it + 1] == '/' || text[it + 1] == '*'))
                {
                    skipComment(ref text, ref it, ref last, null);
                }
                else
                {
                    result.Append(c);
                    ++it;
                }
            }
            text = result;
        }

        /// <summary>
        /// Skips blanks and comments. A new line counts as blank when newLineAsWhiteSpace is set;
        /// otherwise the reader stops on it. The text of skipped comments is added to
        /// storeComments when one is given.
        /// </summary>
        public static void skipWhiteSpace(ref StringBuilderEx sb, ref int it, ref int last, StringBuilderEx storeComments, bool newLineAsWhiteSpace)
        {
            while (it != last)
            {
                char c = sb[it];
                if (c == ' ' || c == '\t' || c == '\r' || (newLineAsWhiteSpace && c == '\n'))
                {
                    ++it;
                }
                else if (c == '/' && it + 1 != last && (sb[it + 1] == '/' || sb[it + 1] == '*'))
                {
                    skipComment(ref sb, ref it, ref last, storeComments);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads a label (letters, digits and '_') into label. False when there is none at it.
        /// </summary>
        public static bool parseLabel(ref StringBuilderEx sb, ref int it, ref int last, ref StringBuilderEx label)
        {
            label.Length = 0;
            while (it != last)
            {
                char c = sb[it];
                if (!char.IsLetterOrDigit(c) && c != '_')
                    break;
                label.Append(c);
                ++it;
            }
            return label.Length != 0;
        }

        /// <summary>
        /// Reads a text between openMark and closeMark into result, without the marks; it ends
        /// after closeMark. A backslash takes the next character as it is ("\]" gives "]"), and
        /// "\t" and "\n" give a tab and a new line. False when it is not on openMark, when the
        /// text has no closing mark, or on a new line inside it unless allowNewline; lineCounter is
        /// the line the text starts on, for the warning.
        /// </summary>
        public static bool parseMarkedString(char openMark, char closeMark, ref StringBuilderEx sb, ref int it, ref int last, ref StringBuilderEx result, int lineCounter, bool allowNewline)
        {
            if (it == last || sb[it] != openMark)
                return false;
            ++it;
            while (it != last)
            {
                char c = sb[it++];
                if (c == closeMark)
                    return true;
                if (c == '\\' && it != last)
                {
                    char e = sb[it++];
                    if (e == 't')
                        result.Append('\t');
                    else if (e == 'n')
                        result.Append('\n');
                    else
                        result.Append(e);
                    continue;
                }
                if (c == '\n')
                {
                    ++lineCounter;
                    if (!allowNewline)
                    {
                        Debug.LogWarning(string.Format("CI18N: new line in a text at line {0}", lineCounter));
                        return false;
                    }
                }
                result.Append(c);
            }
            Debug.LogWarning(string.Format("CI18N: text from line {0} has no '{1}'", lineCounter, closeMark));
            return false;
        }

        // it is on "//" or "/*": goes past the comment ("//" stops before the end of the line).
        private static void skipComment(ref StringBuilderEx sb, ref int it, ref int last, StringBuilderEx storeComments)
        {
            bool lineComment = sb[it + 1] == '/';
            int start = it;
            it += 2;
            if (lineComment)
            {
                while (it != last && sb[it] != '\n')
                    ++it;
            }
            else
            {
                while (it != last && !(sb[it] == '*' && it + 1 != last && sb[it + 1] == '/'))
                    ++it;
                it = (it == last) ? last : it + 2;
            }
            if (storeComments != null)
            {
                for (int i = start; i < it; ++i)
                    storeComments.Append(sb[i]);
            }
        }
    }
}
