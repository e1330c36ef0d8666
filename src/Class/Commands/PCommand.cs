using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;
using JalvaVan.Class.Commands.Commands.Utility;
using JalvaVan.Class;

namespace JalvaVan.Class.Commands
{
    /// <summary>
    /// Management number command, mapped from the QuadaRaCmd kind.
    /// </summary>
    class PCommand : Command
    {
        public PCommand()
            : base()
        {

        }

        public PCommand(string payload)
            : base(payload)
        {
        }

        public override string getCommandKindChar() { return Settings.Default.QuadaRaCmd; }
    }
}
