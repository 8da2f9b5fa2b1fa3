/*
 * Lets the user edit a set of times of day. The constructor shows the given times without
 * duplicates. The add button inserts the picker's hour and minute unless that time is already
 * listed, and the context menu removes the selected entries. The hours property keeps the caller's
 * sequence until OK replaces it; Cancel leaves it as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SubSync2.Scheduler
{
	public partial class HourInputform : Form
	{
		public IEnumerable<TimeSpan> hours { get; private set; }

		public HourInputform(IEnumerable<TimeSpan> hours)
		{
			InitializeComponent();
			this.hours = hours;
			lbHours.Items.AddRange(hours.Distinct().Select(i => new TimeSpanTS(i)).ToArray());
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			bDelete.Enabled = lbHours.SelectedIndices.Count > 0;
		}

		private void bDelete_Click(object sender, EventArgs e)
		{
			// Indices are removed from highest to lowest so that earlier removals don't shift
			// later ones. For example, with 1 and 3 selected, removing 1 first would move item 3
			// to index 2.
			var indexes = lbHours.SelectedIndices.Cast<int>().OrderByDescending(i => i).ToArray();
			foreach (var i in indexes)
			{
				lbHours.Items.RemoveAt(i);
			}
			this.SortList();
		}

		private void SortList()
		{
			// Only the first selected item is remembered. Clearing the list drops every selection,
			// so afterwards only the entry with that time is reselected.
			var selectedTS = lbHours.SelectedItem as TimeSpanTS;

			var items = new List<TimeSpanTS>(lbHours.Items.Cast<TimeSpanTS>()).OrderBy(i => i.Time);
			lbHours.Items.Clear();
			lbHours.Items.AddRange(items.ToArray());

			if (selectedTS != null)
			{
				for (int i = 0; i < lbHours.Items.Count; i++)
				{
					if ((lbHours.Items[i] as TimeSpanTS).Time == selectedTS.Time)
					{
						lbHours.SelectedIndex = i;
						break;
					}
				}
			}
		}

		private void btnAddHour_Click(object sender, EventArgs e)
		{
			// Seconds are dropped so the value matches the hh:mm display and the duplicate check.
			var hour = new TimeSpanTS(new TimeSpan(dtpNewHour.Value.Hour, dtpNewHour.Value.Minute, 0));
			
			lbHours.ClearSelected();
			for (int i = 0; i < lbHours.Items.Count; i++)
			{
				if ((lbHours.Items[i] as TimeSpanTS).Time == hour.Time)
				{
					lbHours.SelectedIndex = i;
					break;
				}
			}

			// No match means the time is new. It is selected before sorting so that SortList
			// reselects it at its sorted position.
			if (lbHours.SelectedIndex < 0)
			{
				lbHours.SelectedIndex = lbHours.Items.Add(hour);
				this.SortList();
			}
			dtpNewHour.Focus();
		}


		private void FrmInputHour_Load(object sender, EventArgs e)
		{
			dtpNewHour.Focus();
		}


		private void btnOk_Click(object sender, EventArgs e)
		{
			// The query is deferred: it reads lbHours.Items when the caller enumerates hours, not
			// here.
			hours = lbHours.Items.Cast<TimeSpanTS>().Select(i => i.Time);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
