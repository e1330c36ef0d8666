/*
 * Carries the single parsed frame that SerialCommandServer hands to OnReceiveMessgaeEvent
 * handlers. Command is set only by the constructor.
 */
using JalvaVan.Class.Commands;

namespace JalvaVan.Class.SerialPortServer
{
    /// <summary>
    /// 機体からの応答。正しい応答がなかった時は Command が null
    /// </summary>
    class RecieveMessageEvent
    {
        public RecieveMessageEvent(Command command)
        {
            Command = command;
        }

        public Command Command { get; private set; }
    }
}
