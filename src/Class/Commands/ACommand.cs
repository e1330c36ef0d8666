/*
 * Command whose kind prefix is the AgencyCmd setting; Command.getCommand builds it, with the
 * received payload, for frames of that kind.
 */
using JalvaVan.Class.Commands.Commands;
using JalvaVan.Class.Commands.Commands.Utility;
using JalvaVan.Properties;

namespace JalvaVan.Class.Commands
{
    class ACommand : Command
    {
        public ACommand()
            : base()
        {

        }

        public ACommand(string payload)
            : base(payload)
        {

        }

        public override string getCommandKindChar() { return Settings.Default.AgencyCmd; }
    }
}
