/*
 * Decrypts a string whose first 32 characters are the IV and whose rest is Base64 ciphertext. It
 * also closes a Windows Forms application once a license date has passed. The date check runs once
 * at start and then hourly, on a form timer that lives as long as the given form.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace A
{
    internal static class C
    {
        /// <summary>
        /// A 256-bit block needs a 32-byte IV, which is why IvLength is 32.
        /// </summary>
        private const int BlockSizeBits = 256;

        const int IvLength = 32;

        // PasswordExamples:
        // 
        // AES-128 = 16 znaków.
        // AES-192 = 24 znaków.
        // AES-256 = 32 znaków.
        internal static string A(string cipherText, string password)
        {
            var cipher = new PaddedBufferedBlockCipher(
                new CbcBlockCipher(new RijndaelEngine(BlockSizeBits)), new ZeroBytePadding());

            // Each password character becomes one key byte, so a 16-character password gives a
            // 128-bit key.
            byte[] keyBytes = Encoding.ASCII.GetBytes(password);
            // A cipherText shorter than 32 characters makes Substring throw here. This happens
            // outside the try, so such errors are not wrapped in CryptographicException, and
            // neither are bad Base64 errors.
            string iv = cipherText.Substring(0, IvLength);
            byte[] ivBytes = Encoding.ASCII.GetBytes(iv);
            cipher.Init(false, new ParametersWithIV(new KeyParameter(keyBytes), ivBytes));

            string text = cipherText.Substring(IvLength);

            byte[] input = Convert.FromBase64String(text);

            try
            {
                // Zero-byte padding makes DoFinal drop trailing zero bytes, so only length plus
                // finalLength bytes are copied out.
                byte[] output = new byte[cipher.GetOutputSize(input.Length)];
                int length = cipher.ProcessBytes(input, 0, input.Length, output, 0);
                int finalLength = cipher.DoFinal(output, length);

                int totalLength = length + finalLength;
                byte[] result = new byte[totalLength];

                Array.Copy(output, 0, result, 0, totalLength);

                return Encoding.UTF8.GetString(result);
            }
            catch (Exception ex)
            {
                throw new CryptographicException("Decryption failed. Possibly wrong password or corrupted data.", ex);
            }
        }
    }
    public class c
    {
        private static readonly string LicenseExpiredMessage = "Licencja wygasła";

        private static readonly int CheckIntervalMs = 3600000;

        private readonly DateTime? expirationDate;

        private c(DateTime? expirationDate)
        {
            this.expirationDate = expirationDate;
        }

        public static void A(DateTime? expirationDate, bool checkEnabled, System.Windows.Forms.Form form)
        {
            StartExpirationCheck(expirationDate, checkEnabled, form);
        }

        private static void StartExpirationCheck(DateTime? expirationDate, bool checkEnabled, System.Windows.Forms.Form form)
        {
            // No timer or check is created unless checking is enabled and a date is given.
            if (!checkEnabled || !expirationDate.HasValue)

            {
                return;
            }

            c checker = new c(expirationDate);

            System.Windows.Forms.Timer timer = checker.CreateTimer();

            // Stops and disposes the timer with the form, which ends the hourly checks.
            form.Disposed += delegate
            {
                timer.Stop();
                timer.Dispose();
            };

            // Checks at once so that a date already past is caught before the first tick, one hour
            // later.
            checker.CheckExpiration(null, EventArgs.Empty);
        }

        private System.Windows.Forms.Timer CreateTimer()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = CheckIntervalMs };

            timer.Tick += new EventHandler(CheckExpiration);

            timer.Enabled = true;

            return timer;
        }

        private void CheckExpiration(object sender, EventArgs e)
        {
            DateTime? expiration = expirationDate;
            DateTime now = DateTime.Now;

            // Goes on only when the date is at or before the current local time; a date one second
            // in the past triggers the exit.
            if (!(expiration.HasValue && expiration.GetValueOrDefault() <= now))

            {
                return;
            }

            // Needs ApplicationHelper.Init to have set Logger first.
            LorbeTor.Helpers.ApplicationHelper.Logger.Error(new Exception(LicenseExpiredMessage));

            System.Windows.Forms.MessageBox.Show(LicenseExpiredMessage);

            System.Windows.Forms.Application.Exit();
        }
    }
}
