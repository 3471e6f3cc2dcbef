using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;

namespace PELNODEX.Common
{
    /// <summary>
    /// 邮件发送, 使用配置文件system.net/mailSettings的设置
    /// </summary>
    public class MailHelper
    {
        public void SendMail(string to, string subject, StringBuilder body)
        {
            SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (MailMessage message = new MailMessage(settings.From, to))
            {
                message.Subject = subject;
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = body.ToString();
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = true;
                using (SmtpClient client = new SmtpClient())
                {
                    // Mono's SmtpClient does not take these from the configuration under ASP.NET.
                    client.DeliveryMethod = settings.DeliveryMethod;
                    client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    if (!string.IsNullOrEmpty(settings.Network.Host))
                    {
                        client.Host = settings.Network.Host;
                        client.Port = settings.Network.Port;
                    }
                    client.Send(message);
                }
            }
        }
    }
}
