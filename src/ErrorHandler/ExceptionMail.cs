/*
 * Extension method that writes an exception to Trace and then mails it, using the type name as the
 * subject and the full text as the body, with the server, port and addresses from
 * Settings.Default.
 */
using System;
using System.Diagnostics;
using System.Net.Mail;
using JalvaVan.Properties;

namespace JalvaVan.ErrorHandler
{
    /// <summary>
    /// 例外をトレースに書き、設定のメールサーバへ送る
    /// </summary>
    static class ExceptionMail
    {
        /// <summary>
        /// 送信に失敗してもトレースに書くだけで、呼び出し元は処理を続ける
        /// </summary>
        public static void exceptionMail(this Exception ex)
        {
            Trace.WriteLine("exception : " + ex);

            try
            {
                using (var client = new SmtpClient(Settings.Default.MailServer, Settings.Default.MailPort))
                {
                    // The subject prefix "JalvaVan error" is what the DB test looks for in the
                    // SMTP server's output.
                    client.Send(Settings.Default.MailFrom, Settings.Default.MailTo, "JalvaVan error : " + ex.GetType().Name, ex.ToString());
                }
            }
            catch (Exception mailEx)
            {
                Trace.WriteLine("exception mail failed : " + mailEx.Message);
            }
        }
    }
}
