/*
 * Splits one received byte frame into parts: the first byte, a command kind at index 1, an ASCII
 * payload, a two-byte ASCII checksum, and the final byte.
 */
using System;
using System.Text;
using System.Linq;

namespace JalvaVan.Class.Commands.Commands.Utility
{
    class ReceiveCommand
    {
        private Byte[] _receivedCommand;

        public ReceiveCommand(Byte[] receivedCommand)
        {
            _receivedCommand = receivedCommand;
        }

        public Byte First
        {
            get { return _receivedCommand.First(); }
        }

        public Byte Last
        {
            get { return _receivedCommand.Last(); }
        }

        public Byte[] BytesToPayLoad
        {
            // Keeps every byte before the checksum, including the first and kind bytes, so a
            // 10-byte frame yields indices 0 to 6.
            get { return _receivedCommand.ToList().GetRange(0, _receivedCommand.Length - 3).ToArray(); }
        }

        public String CommandKind
        {
            get { return Encoding.ASCII.GetString(_receivedCommand.ToList().GetRange(1, 1).ToArray()); }
        }

        public String PayLoad
        {
            // The payload runs from index 2 up to the checksum, so the frame needs at least 5
            // bytes.
            get { return Encoding.ASCII.GetString(_receivedCommand.ToList().GetRange(2, _receivedCommand.Length - 5).ToArray()); }
        }

        public String CheckSum
        {
            get { return Encoding.ASCII.GetString(_receivedCommand.ToList().GetRange(_receivedCommand.Length - 3, 2).ToArray()); }
        }
    }
}
