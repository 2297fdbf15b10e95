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
            Int32 globalPosition = 0;
            Int32 total;
            Int32 fromWhere;
            char filler;

            fromWhere = line.Length;

            filler = ' ';
            switch (type)
            {
                case 0:
                    total = 32;
                    globalPosition = total - fromWhere;
                    if (globalPosition <= 0)
                    {
                        return line;
                    }
                    break;
                case 1:
                    total = 24;
                    globalPosition = total - fromWhere;
                    if (globalPosition <= 0)
                    {
                        return line;
                    }
                    break;
                default:
                    total = 32;
                    globalPosition = total - fromWhere;
                    if (globalPosition <= 0)
                    {
                        return line;
                    }
                    break;
            }


            if (globalPosition % 2 == 0)
            {
                globalPosition = globalPosition / 2;
                line = line.PadLeft(globalPosition + fromWhere, filler);
                line += new string(' ', globalPosition);

            }
            else if (globalPosition % 2 != 0)
            {
                globalPosition = globalPosition / 2;
                line = line.PadLeft(1 + globalPosition + fromWhere, filler);
                line += new string(' ', globalPosition);
            }
            return line;
        }

        /// <summary>
        /// Returns the binary digits without leading zeros. For example, "1A" becomes "11010".
        /// Input that is not hex throws FormatException.
        /// </summary>
        public String hex2Binary(String hexvalue) //Convert HEX to Binary
        {
            String binaryval = "";
            binaryval = Convert.ToString(Convert.ToInt32(hexvalue, 16), 2);
            return binaryval;
        }
    }
}
