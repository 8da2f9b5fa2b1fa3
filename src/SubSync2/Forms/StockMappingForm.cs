/*
 * Edits one store-to-stocks mapping in a dialog. The constructor fills the store combo and the
 * checked stock list, starting fresh or from an existing StockMappingItem. okBtn_Click validates
 * the choices and builds a new StockMappingItem in the public field, which the caller reads after
 * a DialogResult of OK. The up and down buttons reorder the list through
 * ChangeSelectedStockPosition, and that order becomes the order of the saved stocks.
 */
namespace SubSync2.Forms
{
    using SOLVONIX;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class StockMappingForm : Form
    {
        /// <summary>
        /// Holds the item being edited until OK replaces it with a new object built from the form;
        /// after Cancel it still refers to the item passed in, or to a blank one.
        /// </summary>
        public StockMappingItem stockMappingItem;

        public StockMappingForm(StockMappingItem stockMappingItem, List<IdNamePair> stores, List<IdNamePair> stocks)
        {
            InitializeComponent();

            if (stockMappingItem == null)
            {
                this.stockMappingItem = new StockMappingItem();
            }
            else
            {
                this.stockMappingItem = stockMappingItem;
            }

            this.storeCmb.Items.AddRange(stores.ToArray());

            // Tests the parameter, not the field, so this branch runs only when an existing
            // mapping was passed in; the store cannot be changed in that case.
            if (stockMappingItem != null)
            {
                storeCmb.Enabled = false;
                // wybierz zapisany sklep
                for (int i = 0; i < storeCmb.Items.Count; i++)
                {
                    if (((IdNamePair)storeCmb.Items[i]).id == stockMappingItem.store.id)
                    {
                        storeCmb.SelectedIndex = i;
                    }
                }

                // przenies na poczatek zapisane magazyny
                for (int i = 0; i < stockMappingItem.stocks.Count; i++)
                {
                    // Saved stocks go first, checked and in their saved order; a saved id that is
                    // no longer in stocks is dropped.
                    IdNamePair st = stocks.Where(s => s.id == stockMappingItem.stocks[i].id).FirstOrDefault();
                    if (st != null)
                    {
                        stocksList.Items.Add(st);
                        stocksList.SetItemChecked(stocksList.Items.Count - 1, true);
                    }
                }

                // przenies na koniec magazyny ktorych nie zapisano
                IEnumerable<IdNamePair> allExcept = stocks.Except(stocksList.Items.Cast<global::IdNamePair>());
                // The list holds the same instances taken from stocks, so Except removes them even
                // under reference equality; the rest are appended unchecked, each once, since
                // Except also drops duplicates.
                stocksList.Items.AddRange(allExcept.ToArray());
            }
            else
            {
                stocksList.Items.AddRange(stocks.ToArray());
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            if (storeCmb.SelectedItem == null)
            {
                Helper.MessageBox(this, "Nie wybrano sklepu", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            if (stocksList.CheckedItems.Count < 1)
            {
                Helper.MessageBox(this, "Nie wybrano magazynu. Wybierz przynajmniej 1 magazyn", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            // Builds a fresh object instead of changing the one passed in. CheckedItems is in list
            // order, so stocks are saved in the order shown; for example, checked rows 2 and 0
            // come out as row 0 then row 2.
            stockMappingItem = new StockMappingItem();
            stockMappingItem.store = (IdNamePair)storeCmb.SelectedItem;
            stockMappingItem.stocks = stocksList.CheckedItems.Cast<global::IdNamePair>().ToList();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Moves the selected stock by direction, -1 for up and 1 for down, keeping its check state
        /// and selection; for example, index 0 with -1 gives -1, and the call does nothing.
        /// </summary>
        private void ChangeSelectedStockPosition(int direction)
        {
            if (stocksList.SelectedIndex < 0)
                return;

            int new_index = stocksList.SelectedIndex + direction;

            if (new_index < 0 || new_index >= stocksList.Items.Count)
                return;

            var item = stocksList.SelectedItem;
            // Read before removal, because removing the item loses its check state.
            var isChecked = stocksList.GetItemChecked(stocksList.SelectedIndex);

            stocksList.Items.Remove(item);
            stocksList.Items.Insert(new_index, item);

            // Reselecting the moved item lets repeated clicks keep moving the same stock.
            stocksList.SelectedIndex = new_index;
            stocksList.SetItemChecked(new_index, isChecked);
        }

        private void moveUpStock_Click(object sender, EventArgs e)
        {
            ChangeSelectedStockPosition(-1);
        }

        private void moveDownStock_Click(object sender, EventArgs e)
        {
            ChangeSelectedStockPosition(1);
        }
    }
}
