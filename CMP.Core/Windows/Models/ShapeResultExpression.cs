using System;
using System.Collections.Generic;
using System.Linq;
using CMP.Core.Models.Comparison;

namespace CMP.Core.Windows.Models
{
    /// <summary>
    /// Text such as "3 &amp; (5 | !7)": a number n is true when the shape numbered n is in the results without error;
    /// ! &amp; | and parentheses with the usual precedence; empty text is true.
    /// </summary>
    public class ShapeResultExpression
    {
        private string text;
        private int position;
        private List<ShapeCMPResult> results;

        public string Text { get; set; } = "";

        /// <summary>
        /// Throws FormatException on a token it does not know.
        /// </summary>
        public bool Execute(List<ShapeCMPResult> allShapesResults)
        {
            text = Text ?? "";
            position = 0;
            results = allShapesResults;
            if (Peek() == '\0')
                return true;
            bool value = Or();
            if (Peek() != '\0')
                throw new FormatException($"Unexpected '{text[position]}' at {position} in \"{text}\".");
            return value;
        }

        private bool Or()
        {
            bool value = And();
            while (Take('|'))
                value = And() | value;
            return value;
        }

        private bool And()
        {
            bool value = Not();
            while (Take('&'))
                value = Not() & value;
            return value;
        }

        private bool Not()
        {
            if (Take('!'))
                return !Not();
            if (Take('('))
            {
                bool value = Or();
                if (!Take(')'))
                    throw new FormatException($"Missing ')' at {position} in \"{text}\".");
                return value;
            }

            int start = position;
            while (position < text.Length && char.IsDigit(text[position]))
                position++;
            if (start == position)
                throw new FormatException($"Expected a shape number at {position} in \"{text}\".");
            int number = int.Parse(text.Substring(start, position - start));
            return results.Any(x => x.ShapeNumber == number && !x.Error);
        }

        /// <summary>
        /// The next character after blanks ('\0' at the end).
        /// </summary>
        private char Peek()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
            return position < text.Length ? text[position] : '\0';
        }

        private bool Take(char c)
        {
            if (Peek() != c)
                return false;
            position++;
            return true;
        }
    }
}
