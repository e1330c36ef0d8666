using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;
using JalvaVan.Class;
using System.Windows.Forms;

namespace JalvaVan.Class.Commands
{
    /// <summary>
    /// Initialize command; its kind character comes from settings.
    /// </summary>
    class QCommand : Command
    {
        public QCommand()
            : base()
        {

        }

        public QCommand(string payload)
            : base(payload)
        {

        }

        public override string getCommandKindChar() { return Settings.Default.InitializeCmd; }
    }
}
