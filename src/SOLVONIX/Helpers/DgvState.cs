/*
 * Saves and reapplies each visible column's width and background color of a DataGridView through
 * Settings, keyed by grid name and column name. Save collects one width and one HTML color string
 * per visible column into a single NameValueCollection and passes it to Settings.Set in one call.
 * Restore reads the same keys back one at a time. Hidden columns are skipped in both directions.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace SOLVONIX.Helpers
{
    public class DgvState
    {
        public static void Save(DataGridView dgv)
        {
            var tempDict = new NameValueCollection();
            foreach (DataGridViewColumn dgvCol in dgv.Columns)
            {
                if (dgvCol.Visible == true)
                {
                    var width_key = GetK(dgv.Name, dgvCol.Name);
                    var width_val = dgvCol.Width.ToString();
                    // The width is stored as text and read back through Settings.GetInt.
                    tempDict.Add(width_key, width_val);

                    var color_key = GetBgColorK(dgv.Name, dgvCol.Name);
                    // ToHtml gives the color in the form that FromHtml in Restore parses back.
                    var color_val = ColorTranslator.ToHtml(dgvCol.DefaultCellStyle.BackColor);
                    tempDict.Add(color_key, color_val);
                }
            }
            Settings.Set(tempDict);
        }

        public static void Restore(DataGridView dgv)
        {
            foreach (DataGridViewColumn dgvCol in dgv.Columns)
            {
                if (dgvCol.Visible == true)
                {
                    var width_key = GetK(dgv.Name, dgvCol.Name);
                    var width_val = Settings.GetInt(width_key);
                    // Only a positive stored width is applied, so zero or less leaves the current
                    // width.
                    if (width_val > 0)
                        dgvCol.Width = width_val;

                    var color_key = GetBgColorK(dgv.Name, dgvCol.Name);
                    var color_val = Settings.GetString(color_key);
                    // A non-empty value must parse as an HTML color, or FromHtml fails.
                    if (color_val.Length > 0)
                        dgvCol.DefaultCellStyle.BackColor = ColorTranslator.FromHtml(color_val);
                }
            }
        }

        /// <summary>
        /// Save and Restore must build identical keys: for example, grid dgvOrders with column
        /// colTotal gives dgvOrders_colTotal_width, and the color key ends in _bgcolor instead.
        /// </summary>
        static string GetK(string dgvName, string colName)
        {
            return string.Format("{0}_{1}_width", dgvName, colName);
        }

        static string GetBgColorK(string dgvName, string colName)
        {
            return string.Format("{0}_{1}_bgcolor", dgvName, colName);
        }
    }
}
