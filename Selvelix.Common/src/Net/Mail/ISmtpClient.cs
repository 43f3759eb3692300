/*
 * Abstracts a disposable SMTP client that holds host, port, SSL and credential settings and sends
 * one or more messages asynchronously.
 */
namespace Selvelix.Common.Net.Mail;
public interface ISmtpClient : IDisposable
{
    string Host { get; set; }
    int Port { get; set; }
    bool EnableSsl { get; set; }
    ICredentialsByHost Credentials { get; set; }
    Task SendAsync(params Message[] messages);
}
