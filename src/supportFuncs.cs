using System;

namespace MicroTool
{
    class supportFuncs
    {
        /// <summary>
        /// Centers a line within a 32-character width (type 0 or any other value) or a 24-character
        /// width (type 1). When the padding is odd, the extra space goes on the left. For example,
        /// "ABC" at width 24 gets 11 spaces on the left and 10 on the right. A line as long as the
        /// width or longer comes back unchanged.
        /// </summary>
        public String centerHeaderLine(string line, int type)//Center Receipt Model Lines Depending if they are the 32 or 24 character lines
        {
            Int32 padding = 0;
            Int32 total;
            Int32 lineLength;
            char filler;

            lineLength = line.Length;

            filler = ' ';
            switch (type)
            {
                case 0:
                    total = 32;
                    padding = total - lineLength;
                    if (padding <= 0)
                    {
                        return line;
                    }
                    break;
                case 1:
                    total = 24;
                    padding = total - lineLength;
                    if (padding <= 0)
                    {
                        return line;
                    }
                    break;
                default:
                    total = 32;
                    padding = total - lineLength;
                    if (padding <= 0)
                    {
                        return line;
                    }
                    break;
            }


            if (padding % 2 == 0)
            {
                padding = padding / 2;
                line = line.PadLeft(padding + lineLength, filler);
                line += new string(' ', padding);

            }
            else if (padding % 2 != 0)
            {
                padding = padding / 2;
                line = line.PadLeft(1 + padding + lineLength, filler);
                line += new string(' ', padding);
            }
            return line;
        }

        /// <summary>
        /// Returns the binary digits without leading zeros. For example, "1A" becomes "11010".
        /// Input that is not hex throws FormatException.
        /// </summary>
        public String hex2Binary(String hexvalue) //Convert HEX to Binary
        {
            return Convert.ToString(Convert.ToInt32(hexvalue, 16), 2);
        }
    }
}
