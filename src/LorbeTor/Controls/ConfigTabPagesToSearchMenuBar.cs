/*
 * Builds a side menu listing the pages of a settings TabControl, plus a text search over the
 * captioned controls on those pages. The first time the control becomes visible, it walks every
 * page recursively. For each Label, ComboBox, LinkLabel, CheckBox, Button, GroupBox or TabPage it
 * finds, it records the normalized Text or string Tag together with the page index, and it adds
 * one list view item per page. Pressing Enter filters those records by substring, tints the
 * matching controls, stores their previous colors for the next search to restore, and lists only
 * the pages holding a match. Picking a menu item calls the changePage callback, while the tab
 * control's SelectedIndexChanged moves the menu selection back, with _fireSelectionChangedEvent
 * stopping the echo.
 */
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Linq;
using ControlsControllerCoreNamespace;
using ControlsControllerCoreNamespace.SolvonixSettingsPopupForm;
using LorbeTor.Controls.Extensions;

namespace LorbeTor.Controls
{
	public class ConfigTabPagesToSearchMenuBar : UserControl, IDisposable
	{
		/// <summary>
		/// Compared with the search box text to tell the cue from a real query; both reset and
		/// search skip work when the box still shows it.
		/// </summary>
		private const string SearchSettingsCue = "Szukaj ustawień";
		/// <summary>
		/// Receives the page index; invoked only from the list view selection handler.
		/// </summary>
		private event EventHandler<int> _changePage;
		private readonly Type[] _findSearchControlsByType;
		/// <summary>
		/// The main tab control is found again by this name at search time, and pages of a tab
		/// control with this name are flagged as menu pages.
		/// </summary>
		private readonly string _menuTabControleName;
		//css style
		private readonly Color _hoverBackgroundColor = Color.LightSkyBlue;
		private readonly Color _selectedBackgroundColor = Color.FromArgb(53, 148, 242);
		/// <summary>
		/// A single shared instance, compared by reference; it has no Tag, so handlers must skip it
		/// before casting Tag to int.
		/// </summary>
		private readonly ListViewItem _noSearchResultsLvItem = new ListViewItem() { Text = "Brak wyników" };
		//end css 

		private int _parentModuleTabId;
		/// <summary>
		/// Cleared after the first load, so later visibility changes do not scan again.
		/// </summary>
		private TabControl _activeTabControlPage;
		/// <summary>
		/// Index of the list item under the mouse, or -1 when there is none.
		/// </summary>
		private int _selectedItemWhenMouseHover = -1;
		private List<SearchControlMapDto> _searchControl = new List<SearchControlMapDto>();
		/// <summary>
		/// One item per page, kept so the full menu can be restored when a search is cleared.
		/// </summary>
		private List<ListViewItem> _moduleItemsCollection = new List<ListViewItem>();
		private UnfocusMessageFilter _unfocusMessageFilter;
		/// <summary>
		/// Each control tinted by the last search, paired with the color it had before tinting.
		/// </summary>
		private List<(SearchControlMapDto SearchControlMap, Color BackgroundColor)> _highlightedControls = new List<(SearchControlMapDto, Color)>();
		/// <summary>
		/// Last text searched; pressing Enter again with the same text does nothing.
		/// </summary>
		private string _searchPhrase = string.Empty;

		private IContainer components;
		private ListView listViewMenu;
		private Panel panelSearchInput;
		private TextBoxWithPlaceholder textBoxSearch;
		private Button buttonRemoveSearch;
		private Panel panelHideTopInputBorder;
		private Panel panelHideLeftInputBorder;
		private ToolTip toolTip1;

		/// <summary>
		/// The tab control must already sit on a form, because the constructor subscribes to
		/// FormClosed on the result of FindForm.
		/// </summary>
		public ConfigTabPagesToSearchMenuBar(TabControl menuTabControlConifgPages, EventHandler<int> changePage)
		{
			InitializeComponent();
			_highlightedControls = new List<(SearchControlMapDto, Color)>();
			this.textBoxSearch.SetCue(SearchSettingsCue);
			_findSearchControlsByType = GetTypesThatSearchloopCanSearchFor();
			_menuTabControleName = menuTabControlConifgPages.Name;
			this._changePage += changePage;
			_activeTabControlPage = menuTabControlConifgPages;
			InitListView();
			// DoubleBuffered is a protected Control property, so it is set through reflection;
			// this limits flicker when the owner-drawn tiles repaint on hover.
			this.listViewMenu.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.listViewMenu, true, null);
			RegisterUnfocusMessageFilter(menuTabControlConifgPages);
		}

		private void RegisterUnfocusMessageFilter(TabControl menuTabControl)
		{
			Form ownerForm = menuTabControl.FindForm();
			_unfocusMessageFilter = new UnfocusMessageFilter(ownerForm, textBoxSearch);
			Application.AddMessageFilter(_unfocusMessageFilter);
			ownerForm.FormClosed += new FormClosedEventHandler(OwnerForm_FormClosed);
		}

		private void OwnerForm_FormClosed(object sender, EventArgs e)
		{
			// Without this, the filter stays registered with the application after its form is
			// gone.
			Application.RemoveMessageFilter(_unfocusMessageFilter);
		}

		private void ConfigTabPagesToSearchMenuBar_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible || _activeTabControlPage == null)
				return;

			// Subscribing after the load means the SelectedIndex changes made while scanning pages
			// never reach UpdateIndexOnTabPageChanged.
			LoadPagesArray(_activeTabControlPage);

			_activeTabControlPage.SelectedIndexChanged += new EventHandler(LocalController_SelectedIndexChanged);
			_activeTabControlPage = null;
			this.textBoxSearch.SetCue(null);
		}

		private void LocalController_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateIndexOnTabPageChanged(sender);
		}

		private void UpdateIndexOnTabPageChanged(object sender)
		{
			// Returns early when the menu already shows this page, for example when the change
			// started from a menu click that already updated _parentModuleTabId.
			var selectedIndex = (sender as TabControl).SelectedIndex;
			if (selectedIndex == _parentModuleTabId)
				return;
			// Selecting items from code raises ItemSelectionChanged; turning this off keeps that
			// from calling _changePage back.
			_fireSelectionChangedEvent = false;
			_moduleItemsCollection[_parentModuleTabId].Selected = false; //window flash the ctr since the mouse interupts the selection chaning as you change via object code
			_parentModuleTabId = selectedIndex;
			_moduleItemsCollection[_parentModuleTabId].Selected = true;
			_moduleItemsCollection[_parentModuleTabId].Focused = true;
			this.listViewMenu.EnsureVisible(0);
			this.listViewMenu.Select(); //if you dont call select then when a vlaue is highlghted in the controlPage and then the menutab is changed it stays highlighted
			this._fireSelectionChangedEvent = true;
		}

		bool _fireSelectionChangedEvent = true;

		/// <summary>
		/// Only Enter runs a search; typing alone does not filter.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
				return;

			SearchControlContents();
		}

		/// <summary>
		/// Wired to the X button, not the text box; it clears the query and shows every page again.
		/// </summary>
		private void textBoxSearch_Click(object sender, EventArgs e)
		{
			this.listViewMenu.Focus();
			ResetSearchboxOnClick();
		}

		private void ResetSearchboxOnClick()
		{
			if (this.textBoxSearch.Text == SearchSettingsCue)
				return;

			// An empty query makes SearchControlContents restore the tinted colors and the full
			// page list.
			this.textBoxSearch.Text = string.Empty;
			SearchControlContents();
			this.textBoxSearch.SetCue(null);
		}

		private void listViewMenu_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (e.Item == _noSearchResultsLvItem)
				return;

			// Raising the callback only when the page differs avoids reloading the current page on
			// reselection.
			var TabPageId = (int)e.Item.Tag;
			if (_parentModuleTabId != TabPageId
				&& _fireSelectionChangedEvent)
			{
				_parentModuleTabId = TabPageId;
				_changePage.Invoke(sender, _parentModuleTabId);
			}
		}

		private void listViewMenu_MouseMove(object sender, MouseEventArgs e)
		{
			HightlightMenuOnMouseOver(e);
		}

		private void listViewMenu_MouseLeave(object sender, EventArgs e)
		{
			HightlightMenuOnMouseOver();
		}

		/// <summary>
		/// Each TabPage is itself passed to FindSearchControl, so the page caption becomes a
		/// searchable entry flagged as a menu page.
		/// </summary>
		private void LoadPagesArray(TabControl activeModuleTabControl)
		{
			HashSet<string> namesHashMap = new HashSet<string>();

			int pageIndex = 0;
			foreach (TabPage roboczyModuleTabPage in activeModuleTabControl.TabPages)
			{
				FindSearchControl(pageIndex, roboczyModuleTabPage); //find tabPage controls

				namesHashMap.Add(roboczyModuleTabPage.Text);
				ListViewItem item = new ListViewItem(roboczyModuleTabPage.Text)
				{
					ForeColor = _selectedBackgroundColor,
					Tag = pageIndex,
					ToolTipText = roboczyModuleTabPage.ToolTipText
				};

				_moduleItemsCollection.Add(item);

				pageIndex++;
			}

			AddMenuItem(_moduleItemsCollection);
			// The scan switched the selected page for every page it visited, so this returns to
			// the first page, matching the initial _parentModuleTabId of 0.
			activeModuleTabControl.SelectedIndex = 0;
		}

		private void FindSearchControl(ControlCollection controls, int activePageIndex)
		{
			foreach (Control roboczyControl in controls)
			{
				FindSearchControl(activePageIndex, roboczyControl);
			}
		}

		private void FindSearchControl(int activePageIndex, Control roboczyControl)
		{
			// Selecting the page first matters because CanIgnoreControl tests Visible, which stays
			// false for controls on an unselected tab page.
			TabControl mainControlTabPage = GetControlParentPage(roboczyControl, out bool isMainMenuTabControl);
			List<(string controlText, string controlName)> controlToAdd = GetControlToAdd(roboczyControl);

			if (roboczyControl.HasChildren)
			{
				FindSearchControl(roboczyControl.Controls, activePageIndex);
			}

			if (controlToAdd.Count > 0)
			{
				foreach ((string controlText, string controlName) in controlToAdd)
				{
					var controlTextOrTag = controlText;
					var controlName1 = controlName;
					RemoveDuplicates(activePageIndex, controlTextOrTag, controlName1, isMainMenuTabControl);
				}
			}
			
			if(mainControlTabPage != null)
			{
				// Every nested tab control visited ends the scan on its first page, whatever page
				// it showed before.
				mainControlTabPage.SelectedIndex = 0; //restores index of parent tabcontrol after program completes searching
			}
		}

		private TabControl GetControlParentPage(Control roboczyControl, out bool isMainMenuTabControl)
		{
			TabControl mainControlTabPage = null;
			isMainMenuTabControl = false;

			if (roboczyControl is TabPage parentTabpage)
			{
				mainControlTabPage = roboczyControl.Parent as TabControl;
				isMainMenuTabControl = mainControlTabPage.Name == _menuTabControleName;
				mainControlTabPage.SelectedIndex = mainControlTabPage.TabPages.IndexOf(parentTabpage);
			}

			return mainControlTabPage;
		}

		/// <summary>
		/// Returns up to two entries per control, one for a string Tag and one for non-blank Text,
		/// each paired with the control name; ignored controls give an empty list.
		/// </summary>
		private List<(string, string)> GetControlToAdd(Control roboczyControl)
		{
			var controlToAdd = new List<(string, string)>();

			if (CanIgnoreControl(roboczyControl))
				return controlToAdd;

			if (roboczyControl.Tag != null && roboczyControl.Tag is string) //some controls will have the text from a .resx file saved into the Tag property
			{
				controlToAdd.Add((roboczyControl.Tag as string, roboczyControl.Name));
			}

			if (!String.IsNullOrWhiteSpace(roboczyControl.Text))
			{
				controlToAdd.Add((roboczyControl.Text, roboczyControl.Name));
			}

			return controlToAdd;
		}

		private void RemoveDuplicates(int activePageIndex, string controlTextOrTag, string controlName1, bool isMainMenuTabControl)
		{
			// Normalized with the same two steps as the query, so that Contains compares like with
			// like.
			var searchPhrase = controlTextOrTag.RemoveSpecialPolishCharachters().ToLower();
			// An entry is skipped only when all four fields match; for example, a Label whose Tag
			// equals its Text yields a single entry.
			if (_searchControl.Any(s => s.ControlName == controlName1
										&& s.MainControlTabPageId == activePageIndex
										&& s.SearchPhrase == searchPhrase
											&& s.IsMainMenuTabControl == isMainMenuTabControl))
				return;

			_searchControl.Add(new SearchControlMapDto()
			{
				ControlName = controlName1,
				MainControlTabPageId = activePageIndex,
				SearchPhrase = searchPhrase,
				IsMainMenuTabControl = isMainMenuTabControl
			});
		}

		private void SearchControlContents()
		{
			var searchPharse = textBoxSearch.Text;

			// Because _searchPhrase starts empty, clearing an already empty box does nothing.
			if (_searchPhrase == searchPharse)
				return;

			_searchPhrase = searchPharse;

			try
			{
				// Restoring first keeps the stored original colors real; otherwise a second tint
				// would record the first tint as the control's own color.
				RestoreControlsBackgroundColor();
				if (String.IsNullOrWhiteSpace(searchPharse)
					|| searchPharse == SearchSettingsCue)
				{
					AddMenuItem(_moduleItemsCollection);
					return;
				}
				searchPharse = searchPharse.RemoveSpecialPolishCharachters().ToLower(); //searchContext use the same logic
				// Plain substring match: the query "port" finds both "port" and "report".
				var searchedControl = _searchControl.Where(s => s.SearchPhrase.Contains(searchPharse));
				// Grouping by page means each page's TabPage is looked up once.
				var searchedTabPageSearchHashMap = searchedControl
										.GroupBy(sc => sc.MainControlTabPageId)
										.ToDictionary(sc => sc.Key, sc => sc.ToArray());
				HashSet<int> pagesToDisplay = new HashSet<int>();
				if (searchedTabPageSearchHashMap.Count > 0)
				{
					// If no control with that name exists, indexing [0] throws, and the catch
					// below reports it.
					var mainTabControl = (this.ParentForm.FindForm().Controls.Find(_menuTabControleName, true)[0] as TabControl);
					foreach (var searchedGroupedTabPageId in searchedTabPageSearchHashMap)
					{
						var parentModuleTabPage = mainTabControl.TabPages[searchedGroupedTabPageId.Key];
						foreach (SearchControlMapDto searchControlMap in searchedGroupedTabPageId.Value)
						{
							// Page captions of the main tab control get no tint, but their page is
							// still listed at the end of the loop.
							if (searchControlMap.IsMainMenuTabControl)
								continue;

							// Names can repeat across nested containers, so Find may return
							// several controls, and GetSearchedControl picks among them.
							var findControlTab = parentModuleTabPage.Controls.Find(searchControlMap.ControlName, true);
							var searchedControlTab = GetSearchedControl(searchPharse, findControlTab);

							_highlightedControls.Add((searchControlMap, searchedControlTab.BackColor));
							SetControlBackgroundColor(searchedControlTab, _hoverBackgroundColor);
						}

						pagesToDisplay.Add(searchedGroupedTabPageId.Key);
					}
				}
				// Filtering the saved collection keeps the original page order in the menu.
				var menuItemsToMenu = _moduleItemsCollection.Where(lv => pagesToDisplay.Contains((int)lv.Tag));

				AddMenuItem(menuItemsToMenu);
			}
			catch (Exception ex)
			{
				try
				{
					EventLog.WriteEntry("ConfigTabPagesToSearchMenuBar", "ConfigTabPagesToSearchMenuBar_KeyDown, search value: " + _searchPhrase + "\r\n" + ex.Message);
				}
				catch (Exception)
				{
					// Registering the event source needs administrator rights; the error is still shown below.
				}
				MessageBox.Show(this.ParentForm, ex.Message, "Błąd wyszukiwarki ustawień", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// A single match is returned without checking its text; with several, the first whose
		/// lowercased, normalized Text or string Tag contains the phrase is returned.
		/// </summary>
		private static Control GetSearchedControl(string searchPharse, Control[] findControlTab)
		{
			if (findControlTab.Length > 1)
			{
				return findControlTab.FirstOrDefault(x => x.Text.ToLower().RemoveSpecialPolishCharachters().Contains(searchPharse)
					|| (x.Tag is string tagText && tagText.ToLower().RemoveSpecialPolishCharachters().Contains(searchPharse)));
			}

			return findControlTab[0];
		}

		private void RestoreControlsBackgroundColor()
		{
			if (_highlightedControls.Count == 0)
				return;

			// Within each page the entries are replayed in reverse. If a control was tinted twice
			// in one search, its second record holds the tint, so replaying backwards leaves the
			// first record's original color in place.
			var searchedTabPageHashMap = _highlightedControls
											.GroupBy(sc => sc.SearchControlMap.MainControlTabPageId)
											.ToDictionary(sc => sc.Key, sc => sc.ToArray());
			var ownerForm = this.ParentForm.FindForm();
			var mainTabControl = (ownerForm.Controls.Find(_menuTabControleName, true)[0] as TabControl);

			foreach (var item in searchedTabPageHashMap)
			{
				var parentModuleTabPage = mainTabControl.TabPages[item.Key];
				foreach (var searchedTabPageHashMapItem in Enumerable.Reverse(item.Value))
				{
					var findControlTab = parentModuleTabPage.Controls.Find(searchedTabPageHashMapItem.SearchControlMap.ControlName, true);
					// The stored phrase is the control's whole normalized text, so it serves as
					// the query that picks the same control among same-named ones.
					var searchedControlTab = GetSearchedControl(searchedTabPageHashMapItem.SearchControlMap.SearchPhrase, findControlTab);
					SetControlBackgroundColor(searchedControlTab, searchedTabPageHashMapItem.BackgroundColor);
				}
			}

			_highlightedControls.Clear();
		}

		private void AddMenuItem(IEnumerable<ListViewItem> menuItems)
		{
			// Swapping items can change the selection; with this flag off, those changes do not
			// call _changePage.
			_fireSelectionChangedEvent = false;
			if (this.listViewMenu.Items.Count > 0)
			{
				this.listViewMenu.Items.Clear(); //change menu items
			}

			var resultsArray = menuItems.ToArray();
			if (resultsArray.Length == 0)
				this.listViewMenu.Items.Add(_noSearchResultsLvItem);
			else
				this.listViewMenu.Items.AddRange(resultsArray);
			_fireSelectionChangedEvent = true;
		}

		private void SetControlBackgroundColor(Control searchedControlTab, Color backgroundColor)
		{
			if (searchedControlTab is TabPage tabPage)
			{
				SetTabPageBackgroundColor(tabPage, backgroundColor);
			}
			else if (searchedControlTab is ComboBox menuCombobox && menuCombobox.DropDownStyle == ComboBoxStyle.DropDownList)//only dropDownList
			{
				SetComboboxBackgroundColor(menuCombobox, backgroundColor);
			}
			else
			{
				searchedControlTab.BackColor = backgroundColor;
			}

			searchedControlTab.Invalidate();
		}

		private void InitListView()
		{
			this.listViewMenu.OwnerDraw = true;
			this.listViewMenu.View = View.Tile;
			// Tiles 216 pixels wide in a 220-pixel list leave room for one tile per row.
			this.listViewMenu.TileSize = new Size(216, 26);
			this.listViewMenu.DrawItem += ListViewArchiwum_DrawItem;
		}
		private void SetComboboxBackgroundColor(ComboBox comboBox, Color backgroundColor)
		{
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;

			// Each call adds another handler; handlers run in the order added, so the fill from
			// the latest call is the one left visible.
			comboBox.DrawItem += (object sender, DrawItemEventArgs e) =>
			{
				if (e.Index < 0)
					return;
				// Transparent, the color saved for a combo with no prior color, falls back to the
				// default background.
				if (backgroundColor == Color.Transparent)
					e.DrawBackground();
				else
				{
					using (SolidBrush backGround = new SolidBrush(backgroundColor))
					{
						e.Graphics.FillRectangle(backGround, e.Bounds);
					}
				}

				var textToDraw = comboBox.Items[e.Index].ToString();

				using (SolidBrush solidBrush = new SolidBrush(comboBox.ForeColor))
					e.Graphics.DrawString(textToDraw, e.Font, solidBrush, e.Bounds.Left, e.Bounds.Top);

				e.DrawFocusRectangle();
			};
		}
		/// <summary>
		/// The lambda captures the page index, so only that tab's header gets the fill, and every
		/// other header is drawn with centered text.
		/// </summary>
		private void SetTabPageBackgroundColor(TabPage tabPage, Color backgroundColor)
		{
			TabControl tabControl = tabPage.Parent as TabControl;
			var tabPageIndex = tabControl.TabPages.IndexOf(tabPage);
			tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
			tabControl.DrawItem += (object sender, DrawItemEventArgs e) =>
			{
				TabPage currentpage = tabControl.TabPages[e.Index];
				Rectangle currentTabRect = e.Bounds;
				if (e.Index == tabPageIndex)
				{
					if (backgroundColor == Color.Transparent)
						backgroundColor = SystemColors.Control;
					using (SolidBrush hoverColor = new SolidBrush(backgroundColor))
					{
						e.Graphics.FillRectangle(hoverColor, currentTabRect);
					}
					TextRenderer.DrawText(e.Graphics, currentpage.Text, tabControl.Font, currentTabRect, Color.Black);
				}
				else
				{
					TextRenderer.DrawText(e.Graphics, currentpage.Text, currentpage.Font, currentTabRect, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
				}
			};

			tabControl.Invalidate();
		}

		/// <summary>
		/// A null argument means the mouse left the list: the tooltip is hidden and the hover index
		/// becomes -1.
		/// </summary>
		private void HightlightMenuOnMouseOver(MouseEventArgs e = null)
		{
			ListViewHitTestInfo hitTestInfo = null;
			if (e == null)
			{
				if (toolTip1.Active)
					toolTip1.Hide(this.listViewMenu);
			}
			else
			{
				hitTestInfo = this.listViewMenu.HitTest(e.Location);
			}

			int roboczyLvItemIndex = hitTestInfo?.Item?.Index ?? -1;
			// Work is done only when the hovered item changes, so moving within one item neither
			// repaints nor shows the tooltip again.
			if (roboczyLvItemIndex != _selectedItemWhenMouseHover)
			{
				_selectedItemWhenMouseHover = roboczyLvItemIndex;
				this.listViewMenu.Invalidate(); //redraw items
			}
			else 
				return;

			if (hitTestInfo?.Item != null)
			{
				this.listViewMenu.Cursor = Cursors.Hand;
				if (!string.IsNullOrWhiteSpace(hitTestInfo.Item.ToolTipText))
				{
					// The tooltip is placed 10 pixels right of and 30 pixels below the item's
					// top-left corner.
					toolTip1.Show(hitTestInfo.Item.ToolTipText, this.listViewMenu, new Point() { X = hitTestInfo.Item.Position.X + 10, Y = hitTestInfo.Item.Position.Y + 30 });
				}
				else
				{
					toolTip1.Hide(this.listViewMenu);
				}
			}
			else
			{
				toolTip1.Hide(this.listViewMenu);
				this.listViewMenu.Cursor = Cursors.Default;
			}
		}

		private bool CanIgnoreControl(Control roboczyControl)
		{
			// The type match is exact, so a class derived from Label is not searched; hidden
			// controls, or controls with a hidden parent, are skipped.
			return !roboczyControl.Visible || !roboczyControl.Parent.Visible || !_findSearchControlsByType.Contains(roboczyControl.GetType());
		}

		private Type[] GetTypesThatSearchloopCanSearchFor()
		{
			return new Type[]
			{
				typeof(Label),
				typeof(ComboBox),
				typeof(LinkLabel),
				typeof(CheckBox),
				typeof(Button),
				typeof(GroupBox),
				typeof(TabPage)
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// The container owns toolTip1; the message filter is removed separately, when the
				// form closes.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The View.List set here is replaced by Tile when the constructor calls InitListView
		/// afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listViewMenu = new System.Windows.Forms.ListView();
			this.panelSearchInput = new System.Windows.Forms.Panel();
			this.panelHideLeftInputBorder = new System.Windows.Forms.Panel();
			this.panelHideTopInputBorder = new System.Windows.Forms.Panel();
			this.buttonRemoveSearch = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.textBoxSearch = new ControlsControllerCoreNamespace.SolvonixSettingsPopupForm.TextBoxWithPlaceholder();
			this.panelSearchInput.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewMenu
			// 
			this.listViewMenu.BackColor = System.Drawing.Color.WhiteSmoke;
			this.listViewMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewMenu.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.listViewMenu.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.listViewMenu.Font = new System.Drawing.Font("Arial Narrow", 11.1F);
			this.listViewMenu.HideSelection = false;
			this.listViewMenu.Location = new System.Drawing.Point(0, 54);
			this.listViewMenu.Name = "listViewMenu";
			this.listViewMenu.Size = new System.Drawing.Size(220, 528);
			this.listViewMenu.TabIndex = 2;
			this.listViewMenu.UseCompatibleStateImageBehavior = false;
			this.listViewMenu.View = System.Windows.Forms.View.List;
			this.listViewMenu.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewMenu_ItemSelectionChanged);
			this.listViewMenu.MouseLeave += new System.EventHandler(this.listViewMenu_MouseLeave);
			this.listViewMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewMenu_MouseMove);
			// 
			// panelSearchInput
			// 
			this.panelSearchInput.BackColor = System.Drawing.Color.Gainsboro;
			this.panelSearchInput.Controls.Add(this.panelHideLeftInputBorder);
			this.panelSearchInput.Controls.Add(this.panelHideTopInputBorder);
			this.panelSearchInput.Controls.Add(this.buttonRemoveSearch);
			this.panelSearchInput.Controls.Add(this.textBoxSearch);
			this.panelSearchInput.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearchInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.panelSearchInput.Location = new System.Drawing.Point(0, 0);
			this.panelSearchInput.Name = "panelSearchInput";
			this.panelSearchInput.Padding = new System.Windows.Forms.Padding(11, 20, 11, 11);
			this.panelSearchInput.Size = new System.Drawing.Size(220, 54);
			this.panelSearchInput.TabIndex = 5;
			// 
			// panelHideLeftInputBorder
			// 
			this.panelHideLeftInputBorder.BackColor = System.Drawing.SystemColors.Control;
			this.panelHideLeftInputBorder.Location = new System.Drawing.Point(9, 15);
			this.panelHideLeftInputBorder.Margin = new System.Windows.Forms.Padding(0);
			this.panelHideLeftInputBorder.Name = "panelHideLeftInputBorder";
			this.panelHideLeftInputBorder.Size = new System.Drawing.Size(3, 27);
			this.panelHideLeftInputBorder.TabIndex = 7;
			// 
			// panelHideTopInputBorder
			// 
			this.panelHideTopInputBorder.BackColor = System.Drawing.SystemColors.Control;
			this.panelHideTopInputBorder.Location = new System.Drawing.Point(9, 15);
			this.panelHideTopInputBorder.Name = "panelHideTopInputBorder";
			this.panelHideTopInputBorder.Size = new System.Drawing.Size(167, 6);
			this.panelHideTopInputBorder.TabIndex = 6;
			// 
			// buttonRemoveSearch
			// 
			this.buttonRemoveSearch.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRemoveSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRemoveSearch.FlatAppearance.BorderSize = 0;
			this.buttonRemoveSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemoveSearch.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.buttonRemoveSearch.Location = new System.Drawing.Point(176, 15);
			this.buttonRemoveSearch.Name = "buttonRemoveSearch";
			this.buttonRemoveSearch.Size = new System.Drawing.Size(30, 27);
			this.buttonRemoveSearch.TabIndex = 5;
			this.buttonRemoveSearch.Text = "X";
			this.buttonRemoveSearch.UseVisualStyleBackColor = false;
			this.buttonRemoveSearch.Click += new System.EventHandler(this.textBoxSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSearch.Dock = System.Windows.Forms.DockStyle.Left;
			this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.3F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.textBoxSearch.ForeColor = System.Drawing.Color.Gray;
			this.textBoxSearch.Location = new System.Drawing.Point(11, 20);
			this.textBoxSearch.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
			this.textBoxSearch.Multiline = true;
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.PlaceHolder = null;
			this.textBoxSearch.PlaceholderText = "Szukaj ustawień";
			this.textBoxSearch.Size = new System.Drawing.Size(193, 23);
			this.textBoxSearch.TabIndex = 4;
			this.textBoxSearch.Tag = "DoNotExport";
			this.textBoxSearch.Text = "Szukaj ustawień";
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// ConfigTabPagesToSearchMenuBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.panelSearchInput);
			this.Controls.Add(this.listViewMenu);
			this.Name = "ConfigTabPagesToSearchMenuBar";
			this.Size = new System.Drawing.Size(220, 582);
			this.VisibleChanged += new System.EventHandler(this.ConfigTabPagesToSearchMenuBar_VisibleChanged);
			this.panelSearchInput.ResumeLayout(false);
			this.panelSearchInput.PerformLayout();
			this.ResumeLayout(false);

		}
		private void ListViewArchiwum_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			// Because && binds tighter than ||, an item is drawn plain when it is the no-results
			// item, or when it is neither hovered nor the current page. For example, with page 0
			// current and the mouse over item 2, items 0 and 2 are drawn blue.
			Color bgColor = e.Item == _noSearchResultsLvItem || e.Item.Index != _selectedItemWhenMouseHover && (int)e.Item.Tag != _parentModuleTabId ? e.Item.BackColor : _selectedBackgroundColor;
			Color foreGroundColor = e.Item == _noSearchResultsLvItem || e.Item.Index != _selectedItemWhenMouseHover && (int)e.Item.Tag != _parentModuleTabId ? e.Item.ForeColor : Color.White;
			using (SolidBrush backGround = new SolidBrush(bgColor))
			{
				e.Graphics.FillRectangle(backGround, e.Bounds);
			}
			Rectangle lvItemRect = e.Bounds;
			// For a 216×26 tile at X 0, the text box becomes X 6 to 220 and 22 pixels high.
			lvItemRect.Inflate(4, -2);
			lvItemRect.X += 10;
			lvItemRect.Width -= 10;
			TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font, lvItemRect, foreGroundColor, TextFormatFlags.VerticalCenter);
		}
	}
}
