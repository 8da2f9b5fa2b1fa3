/*
 * Shows and changes two default printers: the current user's, and the one stored under the
 * .DEFAULT user in HKEY_USERS. RefreshAll fills both drop-downs with the installed print queues
 * after a blank first entry. It then selects the queue named in each hive's Device value. Apply
 * writes the current user's choice straight to the registry. For the .DEFAULT value it starts
 * reg.exe elevated, waits for it to exit, then reloads both lists. Printers are matched by name
 * alone, ignoring case.
 */
using Microsoft.Win32;
using LorbeTor.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Printing;
using System.Windows.Forms;

namespace LorbeTor
{
   public class DefaultPrinterForm : Form
   {
      private System.ComponentModel.IContainer components = null;
      private Label label1;
      private ComboBox comboBoxDefaultPrinter;
      private ComboBox comboBoxDefaultSystemPrinter;
      private Label label2;
      private Button buttonApply;
      private Button buttonCancel;

      public DefaultPrinterForm()
      {
         InitializeComponent();
      }

      private void DefaultPrinterForm_Load(object sender, EventArgs e)
      {
         RefreshAll();
      }

      private void RefreshAll()
      {
         try
         {
            comboBoxDefaultPrinter.Items.Clear();
            comboBoxDefaultSystemPrinter.Items.Clear();
            // Clearing the text as well as the items resets both boxes before any selection is
            // restored.
            comboBoxDefaultPrinter.Text = "";
            comboBoxDefaultSystemPrinter.Text = "";

            List<PrinterInfo> printers = GetPrinters();

            // The blank item is a string, not a PrinterInfo, so choosing it makes Apply skip that
            // printer.
            comboBoxDefaultPrinter.Items.Add("");
            comboBoxDefaultSystemPrinter.Items.Add("");

            comboBoxDefaultPrinter.Items.AddRange(printers.ToArray());
            comboBoxDefaultSystemPrinter.Items.AddRange(printers.ToArray());

            // The key is opened read-only. If it is missing, the box stays unselected.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
            {
               using (RegistryKey defaultPrinterKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows", false))
               {
                  if (defaultPrinterKey != null)
                  {
                     ReadDefaultPrinter(defaultPrinterKey, comboBoxDefaultPrinter);
                  }
               }

            }

            // Same read as above, but from the .DEFAULT user's hive under HKEY_USERS.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Registry64))
            {
               using (RegistryKey defaultSystemPrinterKey = baseKey.OpenSubKey(@".DEFAULT\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows", false))
               {
                  if (defaultSystemPrinterKey != null)
                  {
                     ReadDefaultPrinter(defaultSystemPrinterKey, comboBoxDefaultSystemPrinter);
                  }
               }
            }

         }
         catch (Exception e)
         {
            MsgBox.Show(this, e.Message, "Błąd pobierania listy drukarek", MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// The installed print queues. A method of its own, so that where System.Printing cannot be
      /// loaded the failure lands in RefreshAll's catch.
      /// </summary>
      private static List<PrinterInfo> GetPrinters()
      {
         List<PrinterInfo> printers = new List<PrinterInfo>();
         using (LocalPrintServer localPrintServer = new LocalPrintServer())
         {
            using (PrintQueueCollection printQueueCollection = localPrintServer.GetPrintQueues())
            {
               foreach (PrintQueue printer in printQueueCollection)
               {
                  // A queue with no driver or port gives null for that part instead of throwing.
                  var info = new PrinterInfo(printer.Name, printer.QueueDriver?.Name, printer.QueuePort?.Name);
                  printers.Add(info);
               }
            }
         }
         return printers;
      }

      internal static void ReadDefaultPrinter(RegistryKey printerKey, ComboBox comboBox)
      {
         // The Device value is read as a comma-separated string such as "Printer A,drv,port". A
         // non-string or missing value becomes null and nothing is selected.
         string defaultPrinter = printerKey.GetValue("Device") as string;
         if (!string.IsNullOrEmpty(defaultPrinter))
         {
            PrinterInfo defaultPrinterInfo = new PrinterInfo(defaultPrinter);
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
               PrinterInfo item = comboBox.Items[i] as PrinterInfo;
               // The null check skips the blank string item. The first case-insensitive name match
               // wins, and with no match the box keeps no selection.
               if (item != null && item.CompareTo(defaultPrinterInfo) == 0)
               {
                  comboBox.SelectedIndex = i;
                  break;
               }
            }
         }
      }

      internal class PrinterInfo : IComparable<PrinterInfo>
      {
         public PrinterInfo(string comma_separated)
         {
            // Missing parts become null through ElementAtOrDefault. For example, "Printer A" alone
            // gives name "Printer A" with null driver and port.
            var tmp = comma_separated.Split(',');
            this.name = tmp.ElementAtOrDefault(0);
            this.driver_name = tmp.ElementAtOrDefault(1);
            this.port = tmp.ElementAtOrDefault(2);
         }

         public PrinterInfo(string name, string driver_name, string port)
         {
            this.name = name;
            this.driver_name = driver_name;
            this.port = port;
         }

         public string name { get; set; }
         public string driver_name { get; set; }
         public string port { get; set; }

         public int CompareTo(PrinterInfo other)
         {
            // Only the names are compared, ignoring case, so driver and port never affect
            // matching.
            return string.Compare(name, other.name, true);
         }

         public override string ToString()
         {
            // The ComboBox shows each item through ToString, so only the name appears.
            return name;
         }
      }

      private void buttonApply_Click(object sender, EventArgs e)
      {
         try
         {
            PrinterInfo normalSelected = comboBoxDefaultPrinter.SelectedItem as PrinterInfo;
            PrinterInfo systemSelected = comboBoxDefaultSystemPrinter.SelectedItem as PrinterInfo;

            if (!string.IsNullOrEmpty(normalSelected?.name))
            {
               using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
               {
                  using (RegistryKey defaultPrinterKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows", true))
                  {
                     defaultPrinterKey.SetValue("Device", normalSelected.name);
                  }
               }

            }

            if (!string.IsNullOrEmpty(systemSelected?.name))
            {
               // Escapes embedded double quotes so a quote inside the name does not end the quoted
               // /d argument early.
               string printerName = systemSelected.name.Replace("\"", "\\\"");
               // The leading quote is added on the next line. The full argument is: add
               // "HKEY_USERS\...\Windows" /v Device /t REG_SZ /d "name" /f, and /f overwrites
               // without asking.
               string cmd = $@"HKEY_USERS\.DEFAULT\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows"" /v Device /t REG_SZ /d ""{printerName}" + @""" /f";
               // Waiting blocks the form until reg exits, so the RefreshAll below reads the value
               // just written. If the elevation prompt is declined, Process.Start throws and the
               // catch reports it.
               StartProcessAsAdmin("reg",  $@"add ""{cmd}", true, true).WaitForExit();
            }

            // Reloads both lists so they show what the registry now holds.
            RefreshAll();
         }
         catch (Exception ex)
         {
            MsgBox.Show(this, ex.Message, "Błąd zapisywania parametrów drukarki", MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// The runas verb only takes effect with shell execute. Output can be redirected only without
      /// it, so redirection follows the opposite of useShellExecute. Hiding uses WindowStyle or
      /// CreateNoWindow, because each applies in only one of the two modes.
      /// </summary>
      private static Process StartProcessAsAdmin(string processName, string arguments = "", bool useShellExecute = true, bool hidden = false)
      {
         var info = new ProcessStartInfo(processName);
         info.UseShellExecute = useShellExecute;
         info.Verb = "runas";
         info.Arguments = arguments;
         info.RedirectStandardError = !useShellExecute;
         info.RedirectStandardOutput = !useShellExecute;
         if (hidden)
         {
            if (useShellExecute)
            {
               info.WindowStyle = ProcessWindowStyle.Hidden;
            }
            else
            {
               info.CreateNoWindow = true;
            }
         }
         return Process.Start(info);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.comboBoxDefaultPrinter = new System.Windows.Forms.ComboBox();
         this.comboBoxDefaultSystemPrinter = new System.Windows.Forms.ComboBox();
         this.label2 = new System.Windows.Forms.Label();
         this.buttonApply = new System.Windows.Forms.Button();
         this.buttonCancel = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(12, 15);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(101, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Domyślna drukarka:";
         // 
         // comboBoxDefaultPrinter
         // 
         this.comboBoxDefaultPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxDefaultPrinter.FormattingEnabled = true;
         this.comboBoxDefaultPrinter.Location = new System.Drawing.Point(211, 12);
         this.comboBoxDefaultPrinter.Name = "comboBoxDefaultPrinter";
         this.comboBoxDefaultPrinter.Size = new System.Drawing.Size(398, 21);
         this.comboBoxDefaultPrinter.TabIndex = 1;
         // 
         // comboBoxDefaultSystemPrinter
         // 
         this.comboBoxDefaultSystemPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxDefaultSystemPrinter.FormattingEnabled = true;
         this.comboBoxDefaultSystemPrinter.Location = new System.Drawing.Point(211, 39);
         this.comboBoxDefaultSystemPrinter.Name = "comboBoxDefaultSystemPrinter";
         this.comboBoxDefaultSystemPrinter.Size = new System.Drawing.Size(398, 21);
         this.comboBoxDefaultSystemPrinter.TabIndex = 3;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(12, 42);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(156, 13);
         this.label2.TabIndex = 2;
         this.label2.Text = "Domyślna drukarka systemowa:";
         // 
         // buttonApply
         // 
         this.buttonApply.Location = new System.Drawing.Point(453, 149);
         this.buttonApply.Name = "buttonApply";
         this.buttonApply.Size = new System.Drawing.Size(75, 23);
         this.buttonApply.TabIndex = 4;
         this.buttonApply.Text = "Zastosuj";
         this.buttonApply.UseVisualStyleBackColor = true;
         this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
         // 
         // buttonCancel
         // 
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Location = new System.Drawing.Point(534, 149);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size(75, 23);
         this.buttonCancel.TabIndex = 5;
         this.buttonCancel.Text = "Zamknij";
         this.buttonCancel.UseVisualStyleBackColor = true;
         // 
         // DefaultPrinterForm
         // 
         this.AcceptButton = this.buttonApply;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new System.Drawing.Size(621, 184);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.buttonApply);
         this.Controls.Add(this.comboBoxDefaultSystemPrinter);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.comboBoxDefaultPrinter);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = LorbeTor.Properties.Resources.solvonix;
         this.MaximizeBox = false;
         this.Name = "DefaultPrinterForm";
         this.Text = "Domyślna drukarka";
         this.Load += new System.EventHandler(this.DefaultPrinterForm_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
