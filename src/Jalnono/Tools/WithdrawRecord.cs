/*
 * Plain classes that Newtonsoft.Json fills from the JSON replies. The property names mirror the
 * JSON keys, and Json.NET matches keys to names without regard to case. Each reply class carries
 * an ec code, and Data, WithdrawConfigItem and WithdrawRecordDItem are its nested entries.
 */
using System.Collections.Generic;

namespace Jalnono.Tools
{

    public class Data
    {
        public int videonum { get; set; }
        public float totalcash { get; set; }
        public int maxlevel { get; set; }
    }

    public class PlayerData
    {
        public int ec { get; set; }
        public Data data { get; set; }
    }

    public class WithdrawConfig
    {
        public int ec { get; set; }
        public List<WithdrawConfigItem> withdrawConfig { get; set; }
    }

    public class WithdrawConfigItem
    {
        public int degree { get; set; }
        /// <summary>
        /// cash is a whole number here, while record entries store it as a double, as in the sample
        /// value 0.3 in PCHandler.
        /// </summary>
        public int cash { get; set; }
        public int logindaylimit { get; set; }
        public int videonumlimiit { get; set; }
        public int levellimit { get; set; }

        public override string ToString()
        {
            return "degree: " + degree + "  cash:  " + cash + "   logindaylimit: " + logindaylimit + "  videonumlimit: " + videonumlimiit + "    levellimit: " + levellimit;
        }
    }





    public class WithdrawRecord
    {
        public int ec { get; set; }
        public List<WithdrawRecordDItem> data { get; set; }
    }

    public class WithdrawRecordDItem
    {
        public string insertTime { get; set; }
        public double cash { get; set; }
        public int status { get; set; }
        public string type { get; set; }

        /// <summary>
        /// The record JSON also has a degree field, but this class has no matching property, so
        /// Json.NET skips that field by default.
        /// </summary>
        public override string ToString()
        {
            return insertTime + "  " + cash + " " + status + " " + type;
        }
    }
}
