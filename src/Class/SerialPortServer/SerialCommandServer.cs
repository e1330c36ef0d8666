/*
 * Keeps one open SerialPort per port name (9600 baud, 8 data bits, no parity, one stop bit) and
 * runs each exchange synchronously on the calling thread. SendCommand writes the command's frame,
 * reads bytes until the end byte or the command's timeout, and then raises OnReceiveMessgaeEvent
 * with the parsed command or null. Connect must succeed for a name before SendCommand does
 * anything for it; for an unconnected name SendCommand returns without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using JalvaVan.Class.Commands;

namespace JalvaVan.Class.SerialPortServer
{
    /// <summary>
    /// シリアルポートごとにコマンドを送り、機体の応答を OnReceiveMessgaeEvent で知らせる
    /// </summary>
    class SerialCommandServer
    {
        private const int BaudRate = 9600;
        private const int DataBits = 8;
        private const byte EndByte = 0x03;

        private Dictionary<string, SerialPort> _ports = new Dictionary<string, SerialPort>();

        /// <summary>
        /// 応答を受け取った時（タイムアウト時は Command が null）
        /// </summary>
        public event Action<RecieveMessageEvent> OnReceiveMessgaeEvent;

        /// <summary>
        /// この PC のシリアルポート名の一覧
        /// </summary>
        public List<string> GetEnableSerialPort()
        {
            return SerialPort.GetPortNames().ToList();
        }

        /// <summary>
        /// ポートを開く。開けない時は false
        /// </summary>
        public bool Connect(string portName)
        {
            var port = new SerialPort(portName, BaudRate, Parity.None, DataBits, StopBits.One);
            try
            {
                port.Open();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("connect error : " + portName + " : " + ex.Message);
                // A port that fails to open is not stored, so IsConnected stays false for that
                // name.
                return false;
            }

            _ports[portName] = port;
            return true;
        }

        public bool IsConnected(string portName)
        {
            return _ports.ContainsKey(portName) && _ports[portName].IsOpen;
        }

        public bool Disconnect(string portName)
        {
            if (!_ports.ContainsKey(portName))
            {
                return false;
            }

            _ports[portName].Close();
            _ports.Remove(portName);
            return true;
        }

        /// <summary>
        /// コマンドを送り、終端バイトまでの応答を最大 command.Timeout ミリ秒待って知らせる
        /// （Mono の SerialPort は DataReceived を起こさないので、ここで読む）
        /// </summary>
        public void SendCommand(string portName, Command command)
        {
            if (!IsConnected(portName))
            {
                return;
            }

            var port = _ports[portName];
            var bytes = command.getCommandBytes();
            // Drops bytes left over from an earlier exchange, so the answer read below belongs to
            // this command.
            port.DiscardInBuffer();
            port.Write(bytes, 0, bytes.Length);

            var answer = new List<byte>();
            var watch = Stopwatch.StartNew();
            try
            {
                // LastOrDefault gives 0 for the empty list, so the loop always starts; it stops
                // once the last byte is 0x03 or the time is used up.
                while (answer.LastOrDefault() != EndByte && watch.ElapsedMilliseconds < command.Timeout)
                {
                    // Each read may wait only for the time left, at least 1 ms. For example, with
                    // Timeout 1000 and 700 ms gone, the next byte may wait 300 ms. Running out
                    // throws TimeoutException, which is caught below.
                    port.ReadTimeout = Math.Max(1, command.Timeout - (int)watch.ElapsedMilliseconds);
                    answer.Add((byte)port.ReadByte());
                }
            }
            catch (TimeoutException)
            {
                Trace.WriteLine("receive timeout : " + command.getCommand());
            }

            Command received = null;
            // 開始・種別・チェックサム・終端の 5 バイトに満たないものは応答ではない
            if (answer.Count >= 5 && answer.Last() == EndByte)
            {
                received = Command.getCommand(answer.ToArray());
            }

            // Raised once for each call that gets this far, with null when a partial or malformed
            // answer came back.
            OnReceiveMessgaeEvent?.Invoke(new RecieveMessageEvent(received));
        }
    }
}
