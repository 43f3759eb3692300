/*
 * Adapts System.Net.Mail.SmtpClient to ISmtpClient. Connection settings pass straight through to
 * the wrapped client. Each Message becomes a MailMessage whose blocking Send runs on the thread
 * pool, one message at a time. Dispose releases the wrapped client only once.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;

namespace Selvelix.Common.Net.Mail;

public sealed class ClassicSmtpClient : ISmtpClient
{
    private readonly SmtpClient _smtpClient;
    private bool _disposedValue;

    public ClassicSmtpClient()
    {
        _smtpClient = new SmtpClient();
    }

    public string Host
    {
        // An unset host reads as an empty string, never null.
        get => _smtpClient.Host ?? string.Empty;
        set => _smtpClient.Host = value;
    }

    public int Port
    {
        get => _smtpClient.Port;
        set => _smtpClient.Port = value;
    }

    public bool EnableSsl
    {
        get => _smtpClient.EnableSsl;
        set => _smtpClient.EnableSsl = value;
    }

    public ICredentialsByHost Credentials
    {
        get => _smtpClient.Credentials;
        set => _smtpClient.Credentials = value;
    }

    /// <summary>
    /// Sends the messages one after another and awaits them all. An empty array completes at once.
    /// If sends fail, the await rethrows the first failure after every send has finished.
    /// </summary>
    public async Task SendAsync(params Message[] messages)
    {
        var sends = new List<Task>();
        foreach (var m in messages)
        {
            // A single Message binds to the private overload, because the normal form wins over
            // the params form.
            sends.Add(SendAsync(m));
            // WhenAny waits for this send to finish without rethrowing its failure, so sends never
            // overlap on the one SmtpClient and a failed send does not stop the rest.
            await Task.WhenAny(sends[^1]).ConfigureAwait(false);
        }
        await Task.WhenAll(sends).ConfigureAwait(false);
    }

    public void Dispose()
    {
        Dispose(disposing: true);
    }

    private async Task SendAsync(Message message)
    {
        Guard.IsNotNull(message);
        // Only From is checked; a malformed address makes MailAddress throw FormatException.
        Guard.IsNotNull(message.From);

        using var mailMessage = new MailMessage();
        mailMessage.IsBodyHtml = true;
        mailMessage.Subject = message.Subject;
        mailMessage.SubjectEncoding = Encoding.UTF8;
        mailMessage.Body = message.Body;
        mailMessage.From = new MailAddress(message.From);

        // Each entry may hold several comma-separated addresses, because MailAddressCollection.Add
        // parses the string.
        foreach (var cc in message.Cc)
        {
            mailMessage.CC.Add(cc);
        }

        foreach (var bcc in message.Bcc)
        {
            mailMessage.Bcc.Add(bcc);
        }

        foreach (var to in message.To)
        {
            mailMessage.To.Add(to);
        }

        // The using declaration keeps mailMessage alive until this awaited send ends.
        await Task.Run(() => _smtpClient.Send(mailMessage)).ConfigureAwait(false);
    }

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                _smtpClient.Dispose();
            }

            _disposedValue = true;
        }
    }
}
