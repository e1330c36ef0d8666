/*
 * Command carrying a time: a DateTime is stored as the payload through ToHexForVellara and shown
 * by decoding it back with ToDateForVellara, and its kind character comes from the SettingTimeCmd
 * setting.
 */
using System;
using JalvaVan.Properties;
using JalvaVan.Extension;

namespace JalvaVan.Class.Commands
{
    class TCommand : Command
    {
        public TCommand() { }
        public TCommand(String payload) : base(payload) { }

        public TCommand(DateTime payload)
        {
            setPayLoadByTime(payload);
        }

        public override String PayLoad
        {
            get { return base.PayLoad; }
            set { base.PayLoad = value; }
        }

        public void setPayLoadByTime(DateTime time)
        {
            PayLoad = time.ToHexForVellara();
        }

        public override String getViewString()
        {
            return getPayLoadByTime();
        }

        public String getPayLoadByTime()
        {
            // This display assumes the payload holds the encoded time form, whichever constructor
            // or setter filled it.
            return PayLoad.ToDateForVellara().ToString();
        }
        public override String getCommandKindChar()
        {
            return Settings.Default.SettingTimeCmd;
        }
    }
}
