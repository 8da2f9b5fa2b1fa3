namespace SubSync2.Forms
{
    partial class StockMappingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockMappingForm));
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.storeCmb = new System.Windows.Forms.ComboBox();
            this.storeLbl = new System.Windows.Forms.Label();
            this.stocksList = new System.Windows.Forms.CheckedListBox();
            this.stocksLbl = new System.Windows.Forms.Label();
            this.moveStockDown = new System.Windows.Forms.Button();
            this.moveUpStock = new System.Windows.Forms.Button();
            this.infoLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(242, 235);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(323, 235);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Anuluj";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // storeCmb
            // 
            this.storeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.storeCmb.FormattingEnabled = true;
            this.storeCmb.Location = new System.Drawing.Point(98, 12);
            this.storeCmb.Name = "storeCmb";
            this.storeCmb.Size = new System.Drawing.Size(300, 21);
            this.storeCmb.TabIndex = 2;
            // 
            // storeLbl
            // 
            this.storeLbl.AutoSize = true;
            this.storeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.storeLbl.Location = new System.Drawing.Point(12, 15);
            this.storeLbl.Name = "storeLbl";
            this.storeLbl.Size = new System.Drawing.Size(34, 13);
            this.storeLbl.TabIndex = 3;
            this.storeLbl.Text = "Sklep:";
            // 
            // stocksList
            // 
            this.stocksList.CheckOnClick = true;
            this.stocksList.FormattingEnabled = true;
            this.stocksList.Location = new System.Drawing.Point(98, 39);
            this.stocksList.Name = "stocksList";
            this.stocksList.Size = new System.Drawing.Size(264, 124);
            this.stocksList.TabIndex = 4;
            // 
            // stocksLbl
            // 
            this.stocksLbl.AutoSize = true;
            this.stocksLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.stocksLbl.Location = new System.Drawing.Point(12, 39);
            this.stocksLbl.Name = "stocksLbl";
            this.stocksLbl.Size = new System.Drawing.Size(55, 13);
            this.stocksLbl.TabIndex = 5;
            this.stocksLbl.Text = "Magazyny:";
            // 
            // moveDownStock
            // 
            this.moveStockDown.Image = ((System.Drawing.Image)(resources.GetObject("moveDownStock.Image")));
            this.moveStockDown.Location = new System.Drawing.Point(368, 69);
            this.moveStockDown.Name = "moveDownStock";
            this.moveStockDown.Size = new System.Drawing.Size(30, 24);
            this.moveStockDown.TabIndex = 6;
            this.moveStockDown.UseVisualStyleBackColor = true;
            this.moveStockDown.Click += new System.EventHandler(this.moveDownStock_Click);
            // 
            // moveUpStock
            // 
            this.moveUpStock.Image = ((System.Drawing.Image)(resources.GetObject("moveUpStock.Image")));
            this.moveUpStock.Location = new System.Drawing.Point(368, 39);
            this.moveUpStock.Name = "moveUpStock";
            this.moveUpStock.Size = new System.Drawing.Size(30, 24);
            this.moveUpStock.TabIndex = 7;
            this.moveUpStock.UseVisualStyleBackColor = true;
            this.moveUpStock.Click += new System.EventHandler(this.moveUpStock_Click);
            // 
            // infoLbl
            // 
            this.infoLbl.Location = new System.Drawing.Point(12, 172);
            this.infoLbl.Name = "infoLbl";
            this.infoLbl.Size = new System.Drawing.Size(386, 47);
            this.infoLbl.TabIndex = 8;
            this.infoLbl.Text = resources.GetString("infoLbl.Text");
            // 
            // StockMappingForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(410, 270);
            this.Controls.Add(this.infoLbl);
            this.Controls.Add(this.moveUpStock);
            this.Controls.Add(this.moveStockDown);
            this.Controls.Add(this.stocksLbl);
            this.Controls.Add(this.stocksList);
            this.Controls.Add(this.storeLbl);
            this.Controls.Add(this.storeCmb);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StockMappingForm";
            this.Text = "Przypisz magazyny do sklepu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.ComboBox storeCmb;
        private System.Windows.Forms.Label storeLbl;
        private System.Windows.Forms.CheckedListBox stocksList;
        private System.Windows.Forms.Label stocksLbl;
        private System.Windows.Forms.Button moveStockDown;
        private System.Windows.Forms.Button moveUpStock;
        private System.Windows.Forms.Label infoLbl;
    }
}
