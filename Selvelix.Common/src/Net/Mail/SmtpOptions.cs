/*
 * Plain settings for an SMTP connection: host, port, SSL flag and login credentials.
 */
namespace Selvelix.Common.Net.Mail;

public class SmtpOptions
{
    public string? Host { get; set; }
    public int Port { get; set; }
    public bool EnableSsl { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
}
