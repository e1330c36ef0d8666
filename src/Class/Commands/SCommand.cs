using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;
using JalvaVan.Class.Commands.Commands.Utility;
using JalvaVan.Class;

namespace JalvaVan.Class.Commands
{
    /// <summary>
    /// Serial number command; its kind character comes from settings.
    /// </summary>
    class SCommand : Command
    {
        public SCommand()
            : base()
        {
        }

        public SCommand(string payload)
            : base(payload)
        {
        }

        public override string getCommandKindChar() { return Settings.Default.SerialNumCmd; }
    }
}
