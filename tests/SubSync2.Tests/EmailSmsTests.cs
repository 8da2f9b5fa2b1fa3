using App.Resources2;
using LorbeTor;
using SmsGateway;
using SOLVONIX;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// E-mail through SOLVONIX.EmailClient to a real SMTP server (Debian's python3-aiosmtpd on
    /// 127.0.0.1, saving each message to a maildir), and SMS through SmsApiHelper and the SMS
    /// library's replacement (stubs/SMSApi) to the gateway stand-in (stubs/SmsGateway). The
    /// settings come from a temporary config, as the program reads them.
    /// </summary>
    [Collection("Settings")]
    public sealed class EmailSmsTests : IDisposable
    {
        private const string SmsLogin = "sklep";
        private const string SmsPassword = "tajne-haslo";
        private readonly string config = Path.Combine(Path.GetTempPath(), "email-sms-" + Guid.NewGuid().ToString("N") + ".config");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "email-sms-" + Guid.NewGuid().ToString("N"));
        private readonly SmsGatewayServer gateway;

        public EmailSmsTests()
        {
            Directory.CreateDirectory(folder);
            gateway = new SmsGatewayServer(FreePort(), SmsLogin, SmsPassword);
            SMSApi.Api.Client.Address = gateway.BaseAddress;
        }

        public void Dispose()
        {
            gateway.Dispose();
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            Settings.ClearCache();
            File.Delete(config);
            Directory.Delete(folder, true);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void UseSettings(params (string key, string value)[] values)
        {
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                string.Concat(values.Select(v => $"<add key=\"{SecurityElement.Escape(v.key)}\" value=\"{SecurityElement.Escape(v.value)}\"/>")) +
                "</appSettings></configuration>");
            // the program's own way to point Settings at another config file
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            Settings.ClearCache();
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void Email_PdfToTwoReceiversReachesTheSmtpServer()
        {
            int port = FreePort();
            string maildir = Path.Combine(folder, "maildir");
            var smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox {maildir}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            try
            {
                for (int i = 0; ; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", port)) break;
                    }
                    catch (SocketException) when (i < 100)
                    {
                        Thread.Sleep(100);
                    }
                }

                // as the configuration form saves the account
                UseSettings(("email_smtp", "127.0.0.1"), ("email_port", port.ToString()), ("email_adres", "sklep@example.com"),
                    ("email_login", ""), ("email_ssl", "0"), ("email_testmode", "0"));
                string pdf = Path.Combine(folder, "FV_12_2024.pdf");
                byte[] content = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj << /Type /Catalog >> endobj\ntrailer << /Root 1 0 R >>\n%%EOF\n");
                File.WriteAllBytes(pdf, content);

                EmailClient.SendMessage(new[] { "jan.kowalski@example.com", "biuro@example.com" }, "Faktura FV 12/2024", "W załączeniu faktura do zamówienia.", new[] { pdf });

                string saved = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
                string[] lines = saved.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                Assert.Contains("X-RcptTo: jan.kowalski@example.com, biuro@example.com", lines);
                Assert.Contains("X-MailFrom: sklep@example.com", lines);
                Assert.Contains("Subject: Faktura FV 12/2024", lines);
                Assert.Contains("FV_12_2024.pdf", saved);
                Assert.Contains(Convert.ToBase64String(content), string.Concat(lines));
            }
            finally
            {
                smtp.Kill();
                smtp.WaitForExit();
            }
        }

        [Fact]
        public void Sms_ReachesTheGatewayAndItsPointsComeBack()
        {
            UseSettings();
            // non-GSM letters and over 70 characters: two parts
            string text = "Twoje zamówienie nr 1234 zostało przyjęte do realizacji. Dziękujemy za zakupy!";

            decimal points = SmsApiHelper.SendMessage("500100200", text, SmsLogin, Md5(SmsPassword), "Sklep", true);

            Assert.Equal(2 * SmsGatewayServer.DefaultPointsPerPart, points);
            var sent = Assert.Single(gateway.Messages);
            Assert.Equal("500100200", sent.To);
            Assert.Equal("Sklep", sent.Sender);
            Assert.Equal(text, sent.Text);
            Assert.Equal(StringTable.SmsPartnerId(), sent.Partner);
        }

        [Fact]
        public void Sms_TestModeSendsToTheTestReceiverWithTheAccountFromSettings()
        {
            UseSettings((StringTable.SmsLoginKey(), SmsLogin), (StringTable.SmsPasswordKey(), Md5(SmsPassword).MaskString(Settings.XorKey)),
                (StringTable.SmsSenderKey(), "Sklep"), (StringTable.SmsEnabledKey(), "1"),
                (StringTable.SmsTestModeKey(), "1"), (StringTable.SmsTestReceiverKey(), "600700800"));

            SmsApiHelper.SendMessage("500100200", "Zamowienie 1234 wyslane.");

            var sent = Assert.Single(gateway.Messages);
            Assert.Equal("600700800", sent.To);
            Assert.Equal(SmsLogin, sent.Login);
        }

        [Fact]
        public void Sms_EmptyReceiverIsRefused()
        {
            // an empty test-receiver setting in test mode counts as a missing receiver too
            UseSettings((StringTable.SmsTestModeKey(), "1"), (StringTable.SmsTestReceiverKey(), ""));

            var given = Assert.Throws<ArgumentException>(() => SmsApiHelper.SendMessage("", "Tekst", SmsLogin, Md5(SmsPassword), "Sklep", true, overrideTestMode: true));
            var replaced = Assert.Throws<ArgumentException>(() => SmsApiHelper.SendMessage("500100200", "Tekst", SmsLogin, Md5(SmsPassword), "Sklep", true));

            Assert.Equal(StringTable.MissingReceiverMessage(), given.Message);
            Assert.Equal(StringTable.MissingReceiverMessage(), replaced.Message);
            Assert.Empty(gateway.Messages);
        }
    }
}
