/*
 * Talks to a device over one serial port with an ENQ/ACK handshake and STX/ETX framing, and
 * reports its replies. After openCom, a caller sets packet and calls sendPacket, which appends
 * '/', computes a two-digit checksum, sends ENQ, waits in waitForAck for an ACK, then writes STX,
 * data, checksum and ETX and calls receivePacket. receivePacket gathers the reply into inData
 * until ETX and hands over to parseData, which splits inData on '/' into line and, unless silent,
 * reports the error code in field 0 and the status bits in fields 1 and 2. inData, line and
 * deviceNotResponding carry state between these steps, and errorFlagRaised stays set until
 * closeCom.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Text;

namespace MicroTool
{
    class comFuncs
    {
        /// <summary>
        /// Raw reply text decoded with windows-1253: waitForAck overwrites it with each read,
        /// receivePacket appends to it, and parseData splits it and then empties it.
        /// </summary>
        public string inData { get; set; }
        /// <summary>
        /// Command text to send, without the trailing '/' that sendPacket adds; sendPacket empties
        /// it once the reply has been handled.
        /// </summary>
        public string packet { get; set; }
        /// <summary>
        /// Reply fields after the split on '/'. parseData sets it last, from raw inData, so field 0
        /// may begin with control characters and the last field keeps whatever follows the final
        /// '/', ETX included.
        /// </summary>
        public string[] line { get; set; }
        /// <summary>
        /// Set by parseData whenever it shows an error or status message and cleared only by
        /// closeCom, so it reports any problem since the port was last closed, not just the latest
        /// reply.
        /// </summary>
        public bool errorFlagRaised;

        /// <summary>
        /// Set by waitForAck after about 2000 polls without an ACK, or by receivePacket when a reply
        /// stops before its ETX. waitForAck clears it at the start of each send and resend.
        /// </summary>
        public bool deviceNotResponding;
        /// <summary>
        /// The single port used by every exchange; openCom must configure and open it before any
        /// send.
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Set to null in receivePacket; parseData creates its own local supportFuncs instead of
        /// using this field.
        /// </summary>
        supportFuncs func = new supportFuncs();
        /// <summary>
        /// Encoded bytes, trailing '/' included, of the last command sendPacket wrote after an ACK;
        /// null until then.
        /// </summary>
        private byte[] lastCommand;
        /// <summary>
        /// One-byte buffers so that each control code can be written with Write(byte[], int, int);
        /// the constructor fills them with the ASCII STX, ETX, ENQ, ACK and NAK codes.
        /// </summary>
        private byte[] nack = new byte[1];
        private byte[] enq = new byte[1];
        private byte[] ack = new byte[1];
        private byte[] stx = new byte[1];
        private byte[] etx = new byte[1];

        public comFuncs()
        {
            stx[0] = 0x02;
            etx[0] = 0x03;
            enq[0] = 0x05;
            ack[0] = 0x06;
            nack[0] = 0x15;
            // The port encoding governs Write(string), used for the checksum digits, and
            // ReadExisting, so sent and received text both use windows-1253.
            serialPort.Encoding = Encoding.GetEncoding("windows-1253");
        }

        /// <summary>
        /// Sets 8 data bits, no parity, one stop bit, DTR and RTS on, and 1000 ms read and write
        /// timeouts; if Open fails, the exception reaches the caller, since nothing here catches
        /// it.
        /// </summary>
        public void openCom(string com, int baudrate)//Open Port
        {
            serialPort.PortName = com;
            serialPort.BaudRate = baudrate;
            serialPort.DataBits = 8;
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = true;
            serialPort.ReadTimeout = 1000;
            serialPort.WriteTimeout = 1000;
            serialPort.Open();
            // Drops any bytes buffered before this session, so waitForAck cannot take a stale ACK
            // for a new one.
            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();
        }

        public void closeCom() //Close Port
        {
            // Closing also clears errorFlagRaised, the only place where it is reset.
            serialPort.Close();
            errorFlagRaised=false;
        }

        /// <summary>
        /// silent only decides whether parseData decodes the error code and status bits; the reply
        /// is split into line either way.
        /// </summary>
        public void sendPacket(bool silent) //Send Data to Fiscal Device
        {
            try
            {
                byte[] data;
                string packetToSend;
                string sendData;
                // The '/' ends the last field and is counted in the checksum and sent. For
                // example, packet "AB" becomes "AB/", with bytes 65+66+47=178, checksum "78", and
                // the frame STX, "AB/", "78", ETX.
                sendData = packet + '/';
                Encoding windows1253 = Encoding.GetEncoding("windows-1253");
                data = windows1253.GetBytes(sendData);
                // Decoding the encoded bytes back gives text that matches the bytes written, so
                // the checksum covers exactly what goes out, even if a character had no
                // windows-1253 byte.
                packetToSend = windows1253.GetString(data);

                checkSum chk = new checkSum();
                string checksum = string.Empty;
                checksum = chk.calcChecksumSend(packetToSend);
                chk = null;

                // The frame is written only if waitForAck sees an ACK to this ENQ; otherwise
                // waitForAck sets deviceNotResponding.
                serialPort.Write(enq, 0, 1);
                waitForAck();

                if (deviceNotResponding == false)
                {
                    serialPort.Write(stx, 0, 1);
                    serialPort.Write(data, 0, data.Length);
                    // Written through the port encoding as two ASCII digits.
                    serialPort.Write(checksum);
                    serialPort.Write(etx, 0, 1);

                    if (silent)
                    {
                        receivePacket(true);
                    }
                    else
                    {
                        receivePacket(false);
                    }
                    
                    // Saved after receivePacket returns, even when it timed out. packet is
                    // emptied, so each send needs packet set again.
                    lastCommand = data;
                    packet = string.Empty;
                    // Pumps pending window messages and pauses briefly before the next command.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                else
                {
                    MessageBox.Show("Η συσκευή δεν ανταποκρίνεται.");
                }
            }
            catch (TimeoutException)
            {

            }
            catch (Exception ex)
            {
                // Other failures, such as writing to a port that is not open, are shown with their
                // full text.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Polls the port every 10 ms and collects reply characters, dropping STX and ACK, until
        /// ETX arrives. ETX is acknowledged immediately. The loop continues only while an ACK has
        /// been seen and ETX has not, so a reply without a leading ACK is read once and then parsed
        /// as it stands. A reply that stops before ETX times out after about 2000 polls (under Mono,
        /// after ReadTimeout without data) and is shown as the device not responding.
        /// </summary>
        public void receivePacket(bool silent) //Receive Data from Fiscal Device
        {
            bool endOfData = false;
            bool isAck = false;
            string packetData ="";
            byte asciiCode;
            int counter = 0;
            
            try{
            do
            {
                // Each poll waits 10 ms, so the 2000-poll limit below amounts to at least about 20
                // seconds.
                Thread.Sleep(10);
                // inData still holds the read in which waitForAck found its ACK, so isAck can be
                // true from the first pass; new text is appended to it, not put in its place.
                inData += serialPort.ReadExisting();
                Application.DoEvents();
                // The whole of inData is rescanned on every poll, so earlier characters are
                // appended to packetData again; packetData only feeds line, which parseData later
                // replaces from inData.
                foreach (char z in inData)
                {
                    // The cast keeps the low byte of the decoded character; the control codes
                    // 0x02, 0x03 and 0x06 decode to themselves under windows-1253.
                    asciiCode = (byte)z;

                    if (asciiCode == 0x06)
                    {
                        isAck = true;
                    }
                    else if (asciiCode == 0x03)
                    {
                        endOfData = true;
                        serialPort.Write(ack, 0, 1);
                        // The scan stops at the first ETX; anything after it stays in inData but
                        // is not added to packetData.
                        break;
                    }
                    else if (asciiCode != 0x02)
                    {
                        packetData += (char)asciiCode;
                    }
                }
                
                checkSum chk = new checkSum();
                chk.calcChecksumReceive(packetData);
                line = packetData.Split('/');
                chk = null;
                func = null;
                Application.DoEvents();
                counter ++;
                // The exception is thrown on the 2001st poll and caught below, where
                // deviceNotResponding is set.
                if (counter > 2000)
                {
                    throw new TimeoutException();
                }
            } while ((isAck == true) && (endOfData == false));

            if (silent)
            {
                parseData(true);
            }
            else
            {
                parseData(false);
            }

            endOfData = false;
            isAck = false;}
            catch (TimeoutException)
            {
                // Because the timeout is handled here, receivePacket returns normally and
                // sendPacket then saves lastCommand and clears packet as it does after a full
                // reply.
                deviceNotResponding=true;
                MessageBox.Show("Η συσκευή δεν ανταποκρίνεται.");
            }
            catch (Exception ex)
            {
                // Exceptions from parseData, such as a reply with fewer than three fields or a
                // status field that is not hex, end up here.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Repeats the last command with the same ENQ, ACK, STX, data, checksum and ETX sequence as
        /// sendPacket, and always parses the reply non-silently. It needs an earlier sendPacket
        /// that got an ACK, because lastCommand is null before that. It has no catch of its own, so
        /// exceptions from the port reach its caller.
        /// </summary>
        private void resendLastCommand()
        {
            Encoding windows1253 = Encoding.GetEncoding("windows-1253");
            // lastCommand already ends with '/', so the checksum is recomputed over the same text
            // without appending another one.
            string lastPacket = windows1253.GetString(lastCommand);

            checkSum chk = new checkSum();
            string checksum = chk.calcChecksumSend(lastPacket);
            chk = null;

            serialPort.Write(enq, 0, 1);
            waitForAck();

            if (deviceNotResponding == false)
            {
                serialPort.Write(stx, 0, 1);
                serialPort.Write(lastCommand, 0, lastCommand.Length);
                serialPort.Write(checksum);
                serialPort.Write(etx, 0, 1);
                receivePacket(false);
                Thread.Sleep(10);
            }
            else
            {
                MessageBox.Show("Η συσκευή δεν ανταποκρίνεται.");
            }
        }

        /// <summary>
        /// Polls ReadExisting about every millisecond for up to 2000 tries, so the wait is roughly
        /// 2 s or longer given timer resolution. It overwrites inData, which discards anything that
        /// arrived before the ACK. Under Mono, ReadExisting waits ReadTimeout when nothing has
        /// arrived and then throws TimeoutException, which counts as no answer too.
        /// </summary>
        private void waitForAck()
        {
            bool ackReceived = false;
            int counter = 0;
            byte asciiCode;
            // Cleared before each wait, so the flag describes only this ENQ.
            deviceNotResponding=false;
            try
            {
            do
            {
                    inData = serialPort.ReadExisting();
                    // Only 0x06 matters here; any other byte in the read is ignored.
                    foreach (char z in inData)
                    {
                        asciiCode = (byte)z;

                        if (asciiCode == 0x06)
                        {
                            ackReceived = true;
                            break;
                        }
                    }
                    // The 1 ms pause and the count also run on the pass that finds the ACK.
                    Thread.Sleep(1);
                    counter ++;
                    // After 2001 polls without an ACK, the flag is set and the loop ends with no
                    // message; sendPacket and resendLastCommand show the message instead.
                    if (counter > 2000)
                    {
                       deviceNotResponding=true;
                       break;
                    }
            }while (ackReceived == false);
            }
            catch (TimeoutException)
            {
                deviceNotResponding=true;
            }
            catch (Exception ex)
            {
                // Other errors, such as a closed port, are shown but leave deviceNotResponding
                // false, so the caller goes on to write the frame.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Turns inData into line and, when not silent, reports on the reply: field 0 is a
        /// two-character error code, and fields 1 and 2 are hex status values whose low six bits
        /// each map to a message. Every message it shows also sets errorFlagRaised. The non-silent
        /// path needs at least three fields, or indexing line throws; when called from
        /// receivePacket, that exception goes to its catch.
        /// </summary>
        public void parseData(bool silent) //Parse Data received from Fiscal Device
        {
            supportFuncs func = new supportFuncs();
            String bin = "";

            if (silent == false)
            {
                // The split uses raw inData, not the filtered packetData, so control characters
                // read with the reply stay in the fields.
                line = inData.Split('/');
                char[] charBin;
                Int32 binPos = 0;
                Int32 bitIndex = 0;
                Int32 finallength;

                int count = 0;
                count = line[0].Length;
                if (count >= 3)
                {
                    // Keeps only the last two characters. For example, "\x0600" becomes "00",
                    // which strips leading ACK or STX residue.
                    line[0] = line[0].Remove(0, count - 2); //Remove extra gaps
                }
                // Codes match only as exact two-character upper-case strings; "00" and any code
                // not listed show no message and leave errorFlagRaised as it was.
                switch (line[0])
                {
                    case "00":
                        break;
                    case "01":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αριθμός πεδίων.");
                        break;
                    case "02":
                        errorFlagRaised = true;
                        MessageBox.Show("Μέγεθος πεδίου μεγαλύτερο του επιτρεπτού.");
                        break;
                    case "03":
                        errorFlagRaised = true;
                        MessageBox.Show("Μέγεθος πεδίου μικρότερο του επιτρεπτού.");
                        break;
                    case "04":
                        errorFlagRaised = true;
                        MessageBox.Show("Λανθασμένο μέγεθος πεδίου.");
                        break;
                    case "05":
                        errorFlagRaised = true;
                        MessageBox.Show("Ελένξτε το πεδίο.");
                        break;
                        case "06":
                        errorFlagRaised = true;
                        MessageBox.Show("Bad request.");
                        break;
                        case "07":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμηση προϊόντος.");
                        break;
                        case "08":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμηση τμήματος.");
                        break;
                        case "09":
                        errorFlagRaised = true;
                        MessageBox.Show("Κωδικός Φ.Π.Α. εκτός ορίων.");
                        break;
                        case "0A":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμηση χειριστή.");
                        break;
                        case "0C":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμηση πώλησης.");
                        break;
                        case "0D":
                        errorFlagRaised = true;
                        MessageBox.Show("Αναζήτηση Φ.Μ. εκτός ορίων.");
                        break;
                        case "0E":
                        errorFlagRaised = true;
                        MessageBox.Show("Σφάλμα Φ.Μ.");
                        break;
                        case "0F":
                        errorFlagRaised = true;
                        MessageBox.Show("CMDERR_PRNTYPE");
                        break;
                        case "10":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανοιχτή ημέρα. Εκδώστε Ζ ή Μηδενισμό Αρχείων.");
                        break;
                        case "12":
                        errorFlagRaised = true;
                        MessageBox.Show("Αναφορά εκτός ορίων.");
                        break;
                        case "14":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανοιχτή συναλλαγή.");
                        break;
                        case "15":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανοιχτή απόδειξη.");
                        break;
                        case "17":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος Φ.Π.Α.");
                        break;
                        case "1A":
                        errorFlagRaised = true;
                        MessageBox.Show("Η συσκευή είναι απασχολημένη.");
                        break;
                        case "1B":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος τύπος πώλησης.");
                        break;
                        case "1C":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος τύπος flag.");
                        break;
                        case "1D":
                        errorFlagRaised = true;
                        MessageBox.Show("Όχι άλλα λεκτικά.");
                        break;
                        case "20":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανάγνωση Φ.Μ. εκτός ορίων.");
                        break;
                        case "21":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμησης αύξησης/έκπτωσης.");
                        break;
                        case "25":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος αρίθμηση κατηογορίας.");
                        break;
                        case "2B":
                        errorFlagRaised = true;
                        MessageBox.Show("Σφάλμα μπαταρίας.");
                        break;
                        case "2C":
                        errorFlagRaised = true;
                        MessageBox.Show("Σφάλμα μνήμης Flash.");
                        break;
                        case "37":
                        errorFlagRaised = true;
                        MessageBox.Show("Σφάλμα αρχικοποίησης Φ.Μ.");
                        break;
                        case "38":
                        errorFlagRaised = true;
                        MessageBox.Show("Τέλος χαρτιού.");
                        break;
                        case "3A":
                        errorFlagRaised = true;
                        MessageBox.Show("Αποσύνδεση εκτυπωτή.");
                        break;
                        case "3C":
                        errorFlagRaised = true;
                        MessageBox.Show("Αποσύνδεση Φ.Μ.");
                        break;
                        case "3D":
                        errorFlagRaised = true;
                        MessageBox.Show("Fatal Error.");
                        break;
                        case "3E":
                        errorFlagRaised = true;
                        MessageBox.Show("Αφαιρέστε Jumper.");
                        break;
                        case "40":
                        errorFlagRaised = true;
                        MessageBox.Show("Αρίθμηση κατηγορίας εκτός ορίων.");
                        break;
                        case "41":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος στις flags.");
                        break;
                        case "44":
                        errorFlagRaised = true;
                        MessageBox.Show("Δεν έχουν περαστεί σχόλια στις αποδείξεις.");
                        break;
                        case "45":
                        errorFlagRaised = true;
                        MessageBox.Show("Όχι άλλους Φ.Π.Α.");
                        break;
                        case "46":
                        errorFlagRaised = true;
                        MessageBox.Show("Πρέπει να γίνει καθαρισμός δεδομένων.");
                        break;
                        case "68":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανοιχτή απόδειξη.");
                        break;
                        case "6C":
                        errorFlagRaised = true;
                        MessageBox.Show("Δεν υπάρχουν συναλλαγές.");
                        break;
                        case "74":
                        errorFlagRaised = true;
                        MessageBox.Show("Ανοιχτή είσπραξη ή πληρωμή.");
                        break;
                        case "81":
                        errorFlagRaised = true;
                        MessageBox.Show("Λάθος ημερομηνίας ή ώρας.");
                        break;
                        case "86":
                        errorFlagRaised = true;
                        MessageBox.Show("Γεμάτη Φ.Μ.");
                        break;
                        case "87":
                        errorFlagRaised = true;
                        MessageBox.Show("Δεν υπάρχουν κινήσεις ημέρας.");
                        break;
                        case "96":
                        errorFlagRaised = true;
                        MessageBox.Show("Σφάλμα εσωτερικής SD.");
                        break;
                        case "97":
                        errorFlagRaised = true;
                        MessageBox.Show("H εσωτερική SD είναι γεμάτη.");
                        break;
                        case "98":
                        errorFlagRaised = true;
                        MessageBox.Show("Πρέπει να γίνει μεταφορά αρχείων.");
                        break;
                        case "AD":
                        errorFlagRaised = true;
                        MessageBox.Show("Εξωτερική μνήμη εκτός.");
                        break;
                        case "AE":
                        errorFlagRaised = true;
                        MessageBox.Show("Γεμάτη εξωτερική μνήμη.");
                        break;
                }

                bin = string.Empty;
                // Status fields are hex. For example, "05" becomes binary "101", which sets bits 0
                // and 2. Bits are counted from the rightmost character, and bits from 6 upward are
                // ignored.
                bin = func.hex2Binary(line[1]);
                
                // Status 0 sets no bit and is skipped.
                if (bin != "0")
                {
                    charBin = bin.ToCharArray();
                    binPos = 0;
                    bitIndex = 0;
                    finallength = bin.Length;

                    for (binPos = finallength - 1; binPos >= 0; --binPos)
                    {
                        if (charBin[binPos] == '1')
                        {
                            if (bitIndex == 0)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Η Συσκευή είναι απασχολημένη.");
                            }
                            else if (bitIndex == 1)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Fatal Error.");
                            }
                            else if (bitIndex == 2)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Τέλος Χαρτιού");
                            }
                            else if (bitIndex == 3)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Σφάλμα μπαταρίας");
                            }
                            else if (bitIndex == 4)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Αποσύνδεση εκτυπωτή");
                            }
                            else if (bitIndex == 5)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Αποσύνδεση Φ.Μ.");
                            }
                        }
                        ++bitIndex;
                    }
                }

                bin = string.Empty;
                // The second status field is decoded the same way. For example, "1A" is 26, binary
                // "11010", so bits 1, 3 and 4 each show their own message.
                bin = func.hex2Binary(line[2]);
               

                if (bin != "0")
                {
                    charBin = bin.ToCharArray();
                    binPos = 0;
                    bitIndex = 0;
                    finallength = bin.Length;

                    // Several set bits give several message boxes, one after another, lowest bit
                    // first.
                    for (binPos = finallength - 1; binPos >= 0; --binPos)
                    {
                        if (charBin[binPos] == '1')
                        {
                            if (bitIndex == 0)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Ανοιχτή απόδειξη.");
                            }
                            else if (bitIndex == 1)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Ανοιχτή ημέρα.");
                            }
                            else if (bitIndex == 2)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Ανοιχτή ημέρα και απόδειξη.");
                            }
                            else if (bitIndex == 3)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Σε πληρωμή");
                            }
                            else if (bitIndex == 4)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Απομένουν ελάχιστα Ζ");
                            }
                            else if (bitIndex == 5)
                            {
                                errorFlagRaised = true;
                                MessageBox.Show("Flag Warning.");
                            }
                        }
                        ++bitIndex;
                    }
                }
            }
            else
            {
                // Silent mode splits the reply without looking at any field; callers read line
                // themselves.
                line = inData.Split('/');
            }

            // Emptied once the reply is parsed; waitForAck overwrites it again at the next
            // handshake, before receivePacket appends to it.
            inData = string.Empty;
        }
    }
}
