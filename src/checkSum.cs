/*
 * Computes a two-digit decimal check value for text: the windows-1253 bytes are summed into a
 * byte, which wraps modulo 256, and the sum is then reduced modulo 100 and zero-padded.
 * calcChecksumSend covers the whole text, while calcChecksumReceive leaves out the last two
 * characters.
 */
using System;
using System.Text;

namespace MicroTool
{
    class checkSum
    {
        public string calcChecksumSend(string packet)//Calculate outgoing packet's checksum.
        {
            byte checksum = 0;
            Int32 i = 0;

            byte[] data;
            Encoding windows1253 = Encoding.GetEncoding("windows-1253");
            data = windows1253.GetBytes(packet);

            for (i = 0; i < packet.Length; ++i)
            {
                // The byte sum wraps, so bytes totalling 300 leave 44, which gives "44"; "AB/"
                // sums to 65+66+47=178, which gives "78".
                checksum += data[i];
            }

            checksum %= 100;

            if (checksum < 10)
            {
                return "0" + checksum.ToString();
            }
            else
            {
                return checksum.ToString();
            }
        }

        public string calcChecksumReceive(string packet)//Calculate Array's Checksum
        {
            byte checksum = 0;
            Int32 i = 0;

            byte[] data;
            Encoding windows1253 = Encoding.GetEncoding("windows-1253");
            data = windows1253.GetBytes(packet);

            // Text shorter than two characters skips the loop and yields "00".
            for (i = 0; i < packet.Length-2; ++i)
            {
                checksum += data[i];
            }

            checksum %= 100;

            if (checksum < 10)
            {
                return "0" + checksum.ToString();
            }
            else
            {
                return checksum.ToString();
            }
        }
    }
}
