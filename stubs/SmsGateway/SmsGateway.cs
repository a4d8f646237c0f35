// Stand-in for the SMS gateway (短信网关), a server that cannot be had here: instead of sending, it records each
// message as one line of a text file (SentFile: time, phone and content, tab-separated) and answers the balance
// from that record (Credit minus the messages recorded). It never reaches the network.
using System;
using System.IO;
using System.Linq;

namespace Sms
{
    public static class SmsGateway
    {
        /// <summary>
        /// 短信条数：the messages the stand-in account may send in all.
        /// </summary>
        public const int Credit = 1000;

        private static readonly object s_objLock = new object();

        /// <summary>
        /// The record of sent messages, one line each: "yyyy-MM-dd HH:mm:ss\tphone\tcontent".
        /// </summary>
        public static string SentFile { get; set; } = Path.Combine(AppContext.BaseDirectory, "SmsGateway", "sent.txt");

        /// <summary>
        /// Sends one message: records it and returns "", or returns why it was not sent (no balance left).
        /// </summary>
        public static string Send(string strPhone, string strContent)
        {
            lock (s_objLock)
            {
                if (Balance() <= 0)
                {
                    return "短信余额不足";
                }
                Directory.CreateDirectory(Path.GetDirectoryName(SentFile));
                string strLine = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", DateTime.Now, OneLine(strPhone), OneLine(strContent));
                File.AppendAllLines(SentFile, new[] { strLine });
                return "";
            }
        }

        /// <summary>
        /// 余额：the messages the account can still send. The stand-in keeps one account, so the user name and
        /// password are taken as the real gateway takes them but not checked.
        /// </summary>
        public static int QueryBalance(string strUserName, string strPwd)
        {
            lock (s_objLock)
            {
                return Balance();
            }
        }

        private static int Balance()
        {
            int intSent = File.Exists(SentFile) ? File.ReadLines(SentFile).Count(c => c.Length > 0) : 0;
            return Math.Max(0, Credit - intSent);
        }

        private static string OneLine(string strText)
        {
            return (strText ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
