/*
 * Command with the LogCmd prefix whose payload holds two eight-digit decimal counts followed by
 * eight-character log entries, which the getters cut out by position; it sets Timeout to 15000
 * instead of 40.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaVan.Class.Commands.Commands;
using JalvaVan.Properties;

namespace JalvaVan.Class.Commands
{
    class LCommand : Command
    {
        public LCommand()
            : base()
        {
            Timeout = 15000;
        }

        public LCommand(string payload)
            : base(payload)
        {
            Timeout = 15000;
        }

        public override string getCommandKindChar() { return Settings.Default.LogCmd; }

        public override string PayLoad 
        {
            get
            {
                return base.PayLoad;
            }
            set
            {
                base.PayLoad = value;
            }
        }

        /// <summary>
        /// Parsed as decimal, not hex like getValue: "00000012" gives 12; a payload shorter than
        /// eight characters makes Substring throw.
        /// </summary>
        public long getUseCount()
        {
            return Int64.Parse(PayLoad.Substring(0, 8));
        }

        public long getLogCount()
        {
            return Int64.Parse(PayLoad.Substring(8, 8));
        }

        /// <summary>
        /// Splits everything after the first sixteen characters into eight-character strings, so a
        /// 32-character payload yields two entries; that remainder must be a multiple of eight long
        /// or the inner index runs past its end.
        /// </summary>
        public List<string> getLogs()
        {
            List<string> list = new List<string>();
            string logPayload = PayLoad.Substring(16);

            for (int i = 0; i < logPayload.Length; i = i + 8)
            {
                List<char> data = new List<char>();

                for (int j = 0; j < 8; j++)
                {
                    data.Add(logPayload[i + j]);
                }

                list.Add(new string(data.ToArray()));
            }

            return list;
        }
    }
}
