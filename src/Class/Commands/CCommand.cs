/*
 * Command carrying the CustomerCmd prefix; framing, checksum and hex value handling all come
 * unchanged from Command, which creates it for that frame kind.
 */
using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;
using JalvaVan.Class.Commands.Commands.Utility;
using JalvaVan.Class;

namespace JalvaVan.Class.Commands
{
    class CCommand : Command
    {
        public CCommand()
            : base()
        {
        }

        public CCommand(string payload)
            : base(payload)
        {
        }

        public override string getCommandKindChar() { return Settings.Default.CustomerCmd; }
    }
}
