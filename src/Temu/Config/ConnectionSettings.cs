/*
 * Settings page that gathers the shop API endpoint, app key, app secret and auth code, plus the
 * invoice payer data, checks them and lets the user test the connection. Every action that talks
 * to the API or the token file builds a fresh broker Context from the current text boxes through
 * GetBrokerContext, which can be called from any thread. When the token-file checkbox is on,
 * tokens are read from the shared file once settings are loaded and written back when the page's
 * handle is destroyed. buttonBrowse picks that file, and Helper shows messages and errors owned by
 * the parent form.
 */
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Temu.Config
{
    public partial class ConnectionSettings : ConfigPage
    {
        public ConnectionSettings()
        {
            InitializeComponent();
            // Both handlers act only while the token-file checkbox is checked, so loading and
            // teardown leave the file alone otherwise.
            this.HandleDestroyed += ConnectionSettings_HandleDestroyed;
            this.SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            // Reapplies the enabled state and export tags for the loaded checkbox value before any
            // token read.
            checkBoxMellenexUseTokenFile_CheckedChanged(sender, e);
            if (checkBoxMellenexUseTokenFile.Checked == true)
            {
                // Read errors are swallowed, so a missing or unreachable token file does not stop
                // the page from loading.
                try
                {
                    Context context = GetBrokerContext();
                    context.ReadTokensFromTokenFile();
                } catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes tokens back to the shared file when the page's handle goes away. Write errors
        /// are swallowed, so an unreachable token file does not break closing.
        /// </summary>
        private void ConnectionSettings_HandleDestroyed(object sender, EventArgs e)
        {
            if (checkBoxMellenexUseTokenFile.Checked == true)
            {
                try
                {
                    Context context = GetBrokerContext();
                    context.SaveTokensToTokenFile();
                } catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Control text must be read on the UI thread, so off-thread callers go through Invoke. It
        /// runs _GetBrokerContext synchronously on the form's thread, and the lambda assigns the
        /// captured local. ParentForm must be set, so the page has to be hosted in a form before
        /// this is called.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context brokerContext = null;
            if (this.ParentForm.InvokeRequired == true)
            {
                this.ParentForm.Invoke(new Action(() =>
                {
                    brokerContext = _GetBrokerContext();
                }));
            }
            else
            {
                brokerContext = _GetBrokerContext();
            }
            return brokerContext;
        }
        private Context _GetBrokerContext()
        {
            // Nothing is cached: each call copies the boxes' current text, so edits apply on the
            // next call without saving first.
            Context context = new Context(StorePlatform.Temu, false)
            {
                storePlatform = StorePlatform.Temu,
                shop_url = textBoxTemuApiBaseEndpoint.Text,
                app_key = textBoxTemuAppKey.Text,
                app_secret = textBoxTemuAppSecret.Text,
                auth_code=textBoxTemuAuthCode.Text,
            };
            return context;
        }

        /// <summary>
        /// Returns one "tab &gt; field" label per empty required field, and an empty list means all
        /// are filled. IsNullOrEmpty lets whitespace-only values pass.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(this.textBoxTemuApiBaseEndpoint.Text))
                list.Add("Połączenie ze sklepem > Adres API (endpoint)");
            if (string.IsNullOrEmpty(this.textBoxTemuAppKey.Text))
                list.Add("Połączenie ze sklepem > Refresh Token");
            if (string.IsNullOrEmpty(this.textBoxTemuInvoiceCustomerNip.Text)) list.Add("Parametry Temu > NIP");
            if (string.IsNullOrEmpty(this.textBoxTemuInvoiceCustomerName.Text)) list.Add("Parametry Temu > Nazwa");
            if (string.IsNullOrEmpty(this.textBoxTemuInvoiceCustomerCountryCodeIso.Text)) list.Add("Parametry Temu > Kod kraju");

            return list;
        }

        private void buttonTest_Click_1(object sender, EventArgs ea)
        {
            try
            {
                Context context = GetBrokerContext();
                // The using block disposes the client even when Test throws. The success box
                // appears only if Test returns, and any exception's message goes to ErrorBox.
                using (Client.TemuClient apiloClient = new Client.TemuClient(context))
                {
                    apiloClient.Test();
                }
                Helper.MessageBox(this.ParentForm, "Połączenie ze sklepem poprawne!", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
            }

            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void checkBoxMellenexUseTokenFile_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, both token boxes get the "DoNotExport" tag, and unchecking clears the
            // tag to null.
            textBoxMellenexTokenFilePath.Enabled = checkBoxMellenexUseTokenFile.Checked;
            buttonBrowse.Enabled = checkBoxMellenexUseTokenFile.Checked;
            textBoxMellenexAccessToken.Tag = checkBoxMellenexUseTokenFile.Checked == true ? "DoNotExport" : null;
            textBoxMellenexRefreshToken.Tag = checkBoxMellenexUseTokenFile.Checked == true ? "DoNotExport" : null;
        }
        private void buttonBrowse_Click(object sender, EventArgs ea)
        {
            // An existing path is offered as the start file, otherwise the default name is used.
            // OverwritePrompt is off in the designer, so picking an existing file gives no
            // warning.
            if (!string.IsNullOrWhiteSpace(textBoxMellenexTokenFilePath.Text) && System.IO.File.Exists(textBoxMellenexTokenFilePath.Text))
            {
                saveFileDialog1.FileName = textBoxMellenexTokenFilePath.Text;
            }
            else
            {
                saveFileDialog1.FileName = "apilo.token";
            }
            DialogResult result = saveFileDialog1.ShowDialog(this.ParentForm);
            if (result == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    // The path is stored before any file I/O, so it stays set even if the save or
                    // read below fails.
                    textBoxMellenexTokenFilePath.Text = saveFileDialog1.FileName;
                    try
                    {
                        // A new file is created from the current tokens. An existing file is read
                        // so its shared tokens are picked up.
                        if (!System.IO.File.Exists(saveFileDialog1.FileName))
                        {
                            Context context = GetBrokerContext();
                            context.SaveTokensToTokenFile();
                        }
                        else
                        {
                            Context context = GetBrokerContext();
                            context.ReadTokensFromTokenFile();
                        }
                    }
                    catch (Exception e)
                    {
                        Helper.ErrorBox(this.ParentForm, e);
                    }
                }
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this.ParentForm, "Plik tokenów umożliwia wymianę informacji o tokenach pomiędzy użytkownikami w ramach firmy.\r\nNależy wskazać plik, który dostępny jest dla wszystkich użytkowników pracujących z integratorem - np. na dysku sieciowym.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void ConnectionSettings_Load(object sender, EventArgs e)
        {
        }

        private void textBoxMellenexAccessToken_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on either token box unlocks both for editing, and they stay editable
            // afterwards.
            textBoxMellenexAccessToken.ReadOnly = false;
            textBoxMellenexRefreshToken.ReadOnly = false;
        }

        private void textBoxMellenexRefreshToken_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            textBoxMellenexAccessToken_MouseDoubleClick(sender, e);
        }
    }

    internal class Helper
    {
        public static DialogResult MessageBox(System.Windows.Forms.Form owner, string text, string caption = null, System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK)
        {
            DialogResult result = System.Windows.Forms.DialogResult.None;
            // With no caption given, the owner's title is used, so owner must not be null in that
            // case.
            if (caption == null)
            {
                caption = owner.Text;
            }
            result = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

            return result;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult result = System.Windows.Forms.DialogResult.OK;
            // Only the exception's Message is shown, under the fixed caption "Błąd", with no inner
            // exception or stack trace.
            result = MessageBox(owner, e.Message, "Błąd", icon: System.Windows.Forms.MessageBoxIcon.Error, buttons: System.Windows.Forms.MessageBoxButtons.OK);

            return result;
        }
    }
}
