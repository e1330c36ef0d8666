/*
 * Encodes and decodes framed ASCII commands. Outgoing, a subclass supplies its kind prefix,
 * getCommand puts it before PayLoad, and getCommandBytes wraps the text in STX (0x02), a
 * two-hex-digit checksum and ETX (0x03). Incoming, getCommand(byte[]) parses with ReceiveCommand,
 * checks frame and checksum, then picks the subclass by comparing the kind against the kind
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;
using System.Diagnostics;

namespace JalvaVan.Class.Commands
{
    abstract class Command
    {
        /// <summary>
        /// Each subclass returns its kind prefix here; it is placed before PayLoad in getCommand
        /// and matched in the factory.
        /// </summary>
        public abstract string getCommandKindChar();

        private string _payLoad = "";
        /// <summary>
        /// Defaults to 40; LCommand sets 15000 instead, and Command itself only stores it.
        /// </summary>
        private int _Timeout = 40;

        public Command()
        {
        }

        public Command(string payload)
        {
            PayLoad = payload;
        }

        /// <summary>
        /// Returns null when the frame or checksum is invalid or when the kind matches none of the
        /// settings; kinds are compared in order, so if two settings held the same text the earlier
        /// branch would win.
        /// </summary>
        public static Command getCommand(byte[] receivedBytes)
        {
            JalvaVan.Class.Commands.Commands.Utility.ReceiveCommand receive
                = new Commands.Utility.ReceiveCommand(receivedBytes);
            
            bool valid = validReceivedCommand(receive);

            if (!valid)
            {
                return null;
            }

            if (receive.CommandKind == Settings.Default.SerialNumCmd)
            {
                return new SCommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.AgencyCmd)
            {
                return new ACommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.CustomerCmd)
            {
                return new CCommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.QuadaRaCmd)
            {
                return new PCommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.InitializeCmd)
            {
                return new QCommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.LogCmd)
            {
                return new LCommand(receive.PayLoad);
            }
            else if (receive.CommandKind == Settings.Default.SettingTimeCmd)
            {
                return new TCommand(receive.PayLoad);
            }

            return null;
        }

        /// <summary>
        /// A frame is rejected when it does not start with STX (0x02) and end with ETX (0x03), or
        /// when its checksum field differs from the one recomputed over BytesToPayLoad; each
        /// rejection is traced.
        /// </summary>
        static private bool validReceivedCommand(JalvaVan.Class.Commands.Commands.Utility.ReceiveCommand receive)
        {
            if (receive.First != 0x02
                || receive.Last != 0x03)
            {
                Trace.WriteLine("illegal data : STX and ETX not Exist");

                return false;
            }

            if (receive.CheckSum != GetCheckSum(receive.BytesToPayLoad))
            {
                Trace.WriteLine("illegal data : check sum error");

                return false;
            }

            return true;
        }

        public byte[] getCommandBytes()
        {
            return CreateByteArrayOfCommand(getCommand());
        }

        public string getCommand()
        {
            return getCommandKindChar() + PayLoad;
        }

        public virtual string PayLoad 
        {
            get
            {
                return _payLoad;
            }
            set
            {
                _payLoad = value;
            }
        }

        public int Timeout 
        { 
            get
            {
                return _Timeout;
            }
            set
            {
                _Timeout = value;
            }
        }

        public uint getValue() 
        { 
            return Convert.ToUInt32(PayLoad, 16);
        }

        public void setValue(uint value) 
        { 
            // Lowercase hex padded to eight digits, e.g. 255 becomes "000000ff", which getValue
            // parses back to 255.
            PayLoad = Convert.ToString(value, 16).PadLeft(8, '0');
        }

        public virtual string getViewString()
        {
            return getValue().ToString();
        }

        /// <summary>
        /// The checksum is computed after STX and the command text are added, so STX counts in the
        /// sum while the checksum text and ETX do not.
        /// </summary>
        private byte[] CreateByteArrayOfCommand(string command)
        {
            List<byte> sendCommand = new List<byte>();
            sendCommand.Add(0x02);

            byte[] commandBytes = Encoding.ASCII.GetBytes(command);

            sendCommand.AddRange(commandBytes);

            string checkSum = GetCheckSum(sendCommand.ToArray());

            sendCommand.AddRange(Encoding.ASCII.GetBytes(checkSum));
            sendCommand.Add(0x03);

            return sendCommand.ToArray();
        }

        /// <summary>
        /// Keeps the low eight bits of the byte sum as two uppercase hex digits: 0x02, 0x41, 0x42
        /// sum to 0x85, giving "85".
        /// </summary>
        private static string GetCheckSum(byte[] command)
        {
            int total = 0;
            foreach (byte data in command)
            {
                total += data;
            }

            total = total & 0xFF;
            return total.ToString("X2");
        }
    }
}
