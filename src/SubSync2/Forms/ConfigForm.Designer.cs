namespace SubSync2.Forms
{
    partial class ConfigForm
    {
        private System.Windows.Forms.ComboBox cbDatabase;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ComponentContainer = new System.ComponentModel.Container();
            this.MainContextMenu = new System.Windows.Forms.ContextMenuStrip(this.ComponentContainer);
            this.MainMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItemC = new System.Windows.Forms.ToolStripMenuItem();
            this.SecondaryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.ComponentContainer);
            this.SecondaryMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.SecondaryMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.SecondaryMenuItemC = new System.Windows.Forms.ToolStripMenuItem();
            this.TabPage22 = new System.Windows.Forms.TabPage();
            this.GroupBox23 = new System.Windows.Forms.GroupBox();
            this.MainTabControl24 = new System.Windows.Forms.TabControl();
            this.TabPage25 = new System.Windows.Forms.TabPage();
            this.CheckBox26 = new System.Windows.Forms.CheckBox();
            this.Panel27 = new System.Windows.Forms.Panel();
            this.Panel28 = new System.Windows.Forms.Panel();
            this.Label29 = new System.Windows.Forms.Label();
            this.TextBox30 = new System.Windows.Forms.TextBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.CheckBox32 = new System.Windows.Forms.CheckBox();
            this.Button33 = new System.Windows.Forms.Button();
            this.ComboBox34 = new System.Windows.Forms.ComboBox();
            this.Label35 = new System.Windows.Forms.Label();
            this.TextBox36 = new System.Windows.Forms.TextBox();
            this.TextBox37 = new System.Windows.Forms.TextBox();
            this.Label38 = new System.Windows.Forms.Label();
            this.Label39 = new System.Windows.Forms.Label();
            this.TabPage40 = new System.Windows.Forms.TabPage();
            this.Panel41 = new System.Windows.Forms.Panel();
            this.CheckBox42 = new System.Windows.Forms.CheckBox();
            this.LinkLabel43 = new System.Windows.Forms.LinkLabel();
            this.Label44 = new System.Windows.Forms.Label();
            this.TextBox45 = new System.Windows.Forms.TextBox();
            this.Label46 = new System.Windows.Forms.Label();
            this.CheckBox47 = new System.Windows.Forms.CheckBox();
            this.Button48 = new System.Windows.Forms.Button();
            this.GroupBox49 = new System.Windows.Forms.GroupBox();
            this.CheckBox50 = new System.Windows.Forms.CheckBox();
            this.LinkLabel51 = new System.Windows.Forms.LinkLabel();
            this.CheckBox52 = new System.Windows.Forms.CheckBox();
            this.CheckBox53 = new System.Windows.Forms.CheckBox();
            this.CheckBox54 = new System.Windows.Forms.CheckBox();
            this.GroupBox55 = new System.Windows.Forms.GroupBox();
            this.LinkLabel56 = new System.Windows.Forms.LinkLabel();
            this.CheckBox57 = new System.Windows.Forms.CheckBox();
            this.CheckBox58 = new System.Windows.Forms.CheckBox();
            this.TabPage59 = new System.Windows.Forms.TabPage();
            this.Button60 = new System.Windows.Forms.Button();
            this.additionalLocationsButton = new System.Windows.Forms.Button();
            this.GroupBox61 = new System.Windows.Forms.GroupBox();
            this.Button62 = new System.Windows.Forms.Button();
            this.Button63 = new System.Windows.Forms.Button();
            this.Button64 = new System.Windows.Forms.Button();
            this.Button65 = new System.Windows.Forms.Button();
            this.Label66 = new System.Windows.Forms.Label();
            this.TabPage67 = new System.Windows.Forms.TabPage();
            this.GroupBox68 = new System.Windows.Forms.GroupBox();
            this.LinkLabel69 = new System.Windows.Forms.LinkLabel();
            this.CheckBox70 = new System.Windows.Forms.CheckBox();
            this.GroupBox71 = new System.Windows.Forms.GroupBox();
            this.Panel72 = new System.Windows.Forms.Panel();
            this.ComboBox73 = new System.Windows.Forms.ComboBox();
            this.Label74 = new System.Windows.Forms.Label();
            this.CheckBox75 = new System.Windows.Forms.CheckBox();
            this.LinkLabel76 = new System.Windows.Forms.LinkLabel();
            this.Panel77 = new System.Windows.Forms.Panel();
            this.Label78 = new System.Windows.Forms.Label();
            this.ComboBox79 = new System.Windows.Forms.ComboBox();
            this.LinkLabel80 = new System.Windows.Forms.LinkLabel();
            this.TextBox81 = new System.Windows.Forms.TextBox();
            this.Label82 = new System.Windows.Forms.Label();
            this.CheckBox83 = new System.Windows.Forms.CheckBox();
            this.CheckBox84 = new System.Windows.Forms.CheckBox();
            this.GroupBox85 = new System.Windows.Forms.GroupBox();
            this.CheckBox86 = new System.Windows.Forms.CheckBox();
            this.LinkLabel87 = new System.Windows.Forms.LinkLabel();
            this.CheckBox88 = new System.Windows.Forms.CheckBox();
            this.TabPage89 = new System.Windows.Forms.TabPage();
            this.GroupBox90 = new System.Windows.Forms.GroupBox();
            this.Button91 = new System.Windows.Forms.Button();
            this.Button92 = new System.Windows.Forms.Button();
            this.Button93 = new System.Windows.Forms.Button();
            this.Button94 = new System.Windows.Forms.Button();
            this.GroupBox95 = new System.Windows.Forms.GroupBox();
            this.ComboBox96 = new System.Windows.Forms.ComboBox();
            this.Label97 = new System.Windows.Forms.Label();
            this.CheckBox98 = new System.Windows.Forms.CheckBox();
            this.GroupBox99 = new System.Windows.Forms.GroupBox();
            this.CheckBox100 = new System.Windows.Forms.CheckBox();
            this.LinkLabel101 = new System.Windows.Forms.LinkLabel();
            this.CheckBox102 = new System.Windows.Forms.CheckBox();
            this.CheckBox103 = new System.Windows.Forms.CheckBox();
            this.ComboBox104 = new System.Windows.Forms.ComboBox();
            this.Label105 = new System.Windows.Forms.Label();
            this.GroupBox106 = new System.Windows.Forms.GroupBox();
            this.Label107 = new System.Windows.Forms.Label();
            this.Label108 = new System.Windows.Forms.Label();
            this.ComboBox109 = new System.Windows.Forms.ComboBox();
            this.Label110 = new System.Windows.Forms.Label();
            this.ComboBox111 = new System.Windows.Forms.ComboBox();
            this.TabPage112 = new System.Windows.Forms.TabPage();
            this.ComboBox113 = new System.Windows.Forms.ComboBox();
            this.Label114 = new System.Windows.Forms.Label();
            this.GroupBox115 = new System.Windows.Forms.GroupBox();
            this.Panel116 = new System.Windows.Forms.Panel();
            this.ListBox117 = new System.Windows.Forms.ListBox();
            this.CheckBox118 = new System.Windows.Forms.CheckBox();
            this.ComboBox119 = new System.Windows.Forms.ComboBox();
            this.Label120 = new System.Windows.Forms.Label();
            this.Label121 = new System.Windows.Forms.Label();
            this.ComboBox122 = new System.Windows.Forms.ComboBox();
            this.CheckBox123 = new System.Windows.Forms.CheckBox();
            this.ComboBox124 = new System.Windows.Forms.ComboBox();
            this.Label125 = new System.Windows.Forms.Label();
            this.TabPage126 = new System.Windows.Forms.TabPage();
            this.CheckBox127 = new System.Windows.Forms.CheckBox();
            this.ComboBox128 = new System.Windows.Forms.ComboBox();
            this.Label129 = new System.Windows.Forms.Label();
            this.GroupBox130 = new System.Windows.Forms.GroupBox();
            this.CheckBox131 = new System.Windows.Forms.CheckBox();
            this.Panel132 = new System.Windows.Forms.Panel();
            this.Label133 = new System.Windows.Forms.Label();
            this.TabPage134 = new System.Windows.Forms.TabPage();
            this.LinkLabel135 = new System.Windows.Forms.LinkLabel();
            this.CheckBox136 = new System.Windows.Forms.CheckBox();
            this.GroupBox137 = new System.Windows.Forms.GroupBox();
            this.Label138 = new System.Windows.Forms.Label();
            this.GroupBox139 = new System.Windows.Forms.GroupBox();
            this.CheckBox140 = new System.Windows.Forms.CheckBox();
            this.TabPage141 = new System.Windows.Forms.TabPage();
            this.GroupBox142 = new System.Windows.Forms.GroupBox();
            this.CheckBox143 = new System.Windows.Forms.CheckBox();
            this.CheckBox144 = new System.Windows.Forms.CheckBox();
            this.CheckBox145 = new System.Windows.Forms.CheckBox();
            this.CheckBox146 = new System.Windows.Forms.CheckBox();
            this.GroupBox147 = new System.Windows.Forms.GroupBox();
            this.ComboBox148 = new System.Windows.Forms.ComboBox();
            this.Label149 = new System.Windows.Forms.Label();
            this.LinkLabel150 = new System.Windows.Forms.LinkLabel();
            this.TextBox151 = new System.Windows.Forms.TextBox();
            this.Label152 = new System.Windows.Forms.Label();
            this.CheckBox153 = new System.Windows.Forms.CheckBox();
            this.LinkLabel154 = new System.Windows.Forms.LinkLabel();
            this.TextBox155 = new System.Windows.Forms.TextBox();
            this.Label156 = new System.Windows.Forms.Label();
            this.LinkLabel157 = new System.Windows.Forms.LinkLabel();
            this.TextBox158 = new System.Windows.Forms.TextBox();
            this.Label159 = new System.Windows.Forms.Label();
            this.ComboBox160 = new System.Windows.Forms.ComboBox();
            this.Label161 = new System.Windows.Forms.Label();
            this.ComboBox162 = new System.Windows.Forms.ComboBox();
            this.Label163 = new System.Windows.Forms.Label();
            this.ComboBox164 = new System.Windows.Forms.ComboBox();
            this.Label165 = new System.Windows.Forms.Label();
            this.ComboBox166 = new System.Windows.Forms.ComboBox();
            this.Label167 = new System.Windows.Forms.Label();
            this.Label168 = new System.Windows.Forms.Label();
            this.ComboBox169 = new System.Windows.Forms.ComboBox();
            this.TabPage170 = new System.Windows.Forms.TabPage();
            this.GroupBox171 = new System.Windows.Forms.GroupBox();
            this.Label172 = new System.Windows.Forms.Label();
            this.Panel173 = new System.Windows.Forms.Panel();
            this.DataGridView174 = new System.Windows.Forms.DataGridView();
            this.DataGridViewTextBoxColumn175 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn176 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn177 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckBox178 = new System.Windows.Forms.CheckBox();
            this.TabPage179 = new System.Windows.Forms.TabPage();
            this.Panel180 = new System.Windows.Forms.Panel();
            this.Label181 = new System.Windows.Forms.Label();
            this.TextBox182 = new System.Windows.Forms.TextBox();
            this.LinkLabel183 = new System.Windows.Forms.LinkLabel();
            this.Panel184 = new System.Windows.Forms.Panel();
            this.TextBox185 = new System.Windows.Forms.TextBox();
            this.CheckedListBox186 = new System.Windows.Forms.CheckedListBox();
            this.Button187 = new System.Windows.Forms.Button();
            this.GroupBox188 = new System.Windows.Forms.GroupBox();
            this.CheckBox189 = new System.Windows.Forms.CheckBox();
            this.TabPage190 = new System.Windows.Forms.TabPage();
            this.TabPage191 = new System.Windows.Forms.TabPage();
            this.Button192 = new System.Windows.Forms.Button();
            this.GroupBox193 = new System.Windows.Forms.GroupBox();
            this.Panel194 = new System.Windows.Forms.Panel();
            this.Label195 = new System.Windows.Forms.Label();
            this.CheckBox196 = new System.Windows.Forms.CheckBox();
            this.ComboBox197 = new System.Windows.Forms.ComboBox();
            this.Label198 = new System.Windows.Forms.Label();
            this.TextBox199 = new System.Windows.Forms.TextBox();
            this.Panel200 = new System.Windows.Forms.Panel();
            this.Label201 = new System.Windows.Forms.Label();
            this.Label202 = new System.Windows.Forms.Label();
            this.ComboBox203 = new System.Windows.Forms.ComboBox();
            this.TextBox204 = new System.Windows.Forms.TextBox();
            this.GroupBox205 = new System.Windows.Forms.GroupBox();
            this.Label206 = new System.Windows.Forms.Label();
            this.ComboBox207 = new System.Windows.Forms.ComboBox();
            this.RadioButton208 = new System.Windows.Forms.RadioButton();
            this.RadioButton209 = new System.Windows.Forms.RadioButton();
            this.Panel210 = new System.Windows.Forms.Panel();
            this.TextBox211 = new System.Windows.Forms.TextBox();
            this.Label212 = new System.Windows.Forms.Label();
            this.TextBox213 = new System.Windows.Forms.TextBox();
            this.Label214 = new System.Windows.Forms.Label();
            this.Button215 = new System.Windows.Forms.Button();
            this.Button216 = new System.Windows.Forms.Button();
            this.TextBox217 = new System.Windows.Forms.TextBox();
            this.Label218 = new System.Windows.Forms.Label();
            this.CheckBox219 = new System.Windows.Forms.CheckBox();
            this.ComboBox220 = new System.Windows.Forms.ComboBox();
            this.Label221 = new System.Windows.Forms.Label();
            this.Button222 = new System.Windows.Forms.Button();
            this.CheckBox223 = new System.Windows.Forms.CheckBox();
            this.ComboBox224 = new System.Windows.Forms.ComboBox();
            this.Label225 = new System.Windows.Forms.Label();
            this.CheckBox226 = new System.Windows.Forms.CheckBox();
            this.LinkLabel227 = new System.Windows.Forms.LinkLabel();
            this.ComboBox228 = new System.Windows.Forms.ComboBox();
            this.CheckBox229 = new System.Windows.Forms.CheckBox();
            this.CheckBox230 = new System.Windows.Forms.CheckBox();
            this.GroupBox231 = new System.Windows.Forms.GroupBox();
            this.ComboBox232 = new System.Windows.Forms.ComboBox();
            this.Label233 = new System.Windows.Forms.Label();
            this.ComboBox234 = new System.Windows.Forms.ComboBox();
            this.Label235 = new System.Windows.Forms.Label();
            this.Panel236 = new System.Windows.Forms.Panel();
            this.GroupBox237 = new System.Windows.Forms.GroupBox();
            this.Panel238 = new System.Windows.Forms.Panel();
            this.PictureBox239 = new System.Windows.Forms.PictureBox();
            this.Label240 = new System.Windows.Forms.Label();
            this.TabPage241 = new System.Windows.Forms.TabPage();
            this.GroupBox242 = new System.Windows.Forms.GroupBox();
            this.CheckBox243 = new System.Windows.Forms.CheckBox();
            this.Panel244 = new System.Windows.Forms.Panel();
            this.Label245 = new System.Windows.Forms.Label();
            this.Label246 = new System.Windows.Forms.Label();
            this.PictureBox247 = new System.Windows.Forms.PictureBox();
            this.LinkLabel248 = new System.Windows.Forms.LinkLabel();
            this.ComboBox249 = new System.Windows.Forms.ComboBox();
            this.Label250 = new System.Windows.Forms.Label();
            this.LinkLabel251 = new System.Windows.Forms.LinkLabel();
            this.ComboBox252 = new System.Windows.Forms.ComboBox();
            this.Label253 = new System.Windows.Forms.Label();
            this.CheckBox254 = new System.Windows.Forms.CheckBox();
            this.CheckBox255 = new System.Windows.Forms.CheckBox();
            this.Panel256 = new System.Windows.Forms.Panel();
            this.CheckBox257 = new System.Windows.Forms.CheckBox();
            this.TextBox258 = new System.Windows.Forms.TextBox();
            this.Label259 = new System.Windows.Forms.Label();
            this.ComboBox260 = new System.Windows.Forms.ComboBox();
            this.Panel261 = new System.Windows.Forms.Panel();
            this.CheckBox262 = new System.Windows.Forms.CheckBox();
            this.Button263 = new System.Windows.Forms.Button();
            this.CheckBox264 = new System.Windows.Forms.CheckBox();
            this.CheckBox265 = new System.Windows.Forms.CheckBox();
            this.Button266 = new System.Windows.Forms.Button();
            this.LinkLabel267 = new System.Windows.Forms.LinkLabel();
            this.GroupBox268 = new System.Windows.Forms.GroupBox();
            this.Label269 = new System.Windows.Forms.Label();
            this.Label270 = new System.Windows.Forms.Label();
            this.TextBox271 = new System.Windows.Forms.TextBox();
            this.TextBox272 = new System.Windows.Forms.TextBox();
            this.CheckBox273 = new System.Windows.Forms.CheckBox();
            this.LinkLabel274 = new System.Windows.Forms.LinkLabel();
            this.CheckBox275 = new System.Windows.Forms.CheckBox();
            this.CheckBox276 = new System.Windows.Forms.CheckBox();
            this.CheckBox277 = new System.Windows.Forms.CheckBox();
            this.GroupBox278 = new System.Windows.Forms.GroupBox();
            this.CheckBox279 = new System.Windows.Forms.CheckBox();
            this.LinkLabel280 = new System.Windows.Forms.LinkLabel();
            this.Panel281 = new System.Windows.Forms.Panel();
            this.GroupBox282 = new System.Windows.Forms.GroupBox();
            this.Panel283 = new System.Windows.Forms.Panel();
            this.ComboBox284 = new System.Windows.Forms.ComboBox();
            this.Label285 = new System.Windows.Forms.Label();
            this.Label286 = new System.Windows.Forms.Label();
            this.LinkLabel287 = new System.Windows.Forms.LinkLabel();
            this.ComboBox288 = new System.Windows.Forms.ComboBox();
            this.Label289 = new System.Windows.Forms.Label();
            this.GroupBox290 = new System.Windows.Forms.GroupBox();
            this.CheckBox291 = new System.Windows.Forms.CheckBox();
            this.Label292 = new System.Windows.Forms.Label();
            this.ComboBox293 = new System.Windows.Forms.ComboBox();
            this.LinkLabel294 = new System.Windows.Forms.LinkLabel();
            this.GroupBox295 = new System.Windows.Forms.GroupBox();
            this.CheckBox296 = new System.Windows.Forms.CheckBox();
            this.CheckBox297 = new System.Windows.Forms.CheckBox();
            this.ComboBox298 = new System.Windows.Forms.ComboBox();
            this.Label299 = new System.Windows.Forms.Label();
            this.GroupBox300 = new System.Windows.Forms.GroupBox();
            this.Label301 = new System.Windows.Forms.Label();
            this.ComboBox302 = new System.Windows.Forms.ComboBox();
            this.Panel303 = new System.Windows.Forms.Panel();
            this.NumericUpDown304 = new System.Windows.Forms.NumericUpDown();
            this.Label305 = new System.Windows.Forms.Label();
            this.Label306 = new System.Windows.Forms.Label();
            this.Panel307 = new System.Windows.Forms.Panel();
            this.Label308 = new System.Windows.Forms.Label();
            this.TabPage309 = new System.Windows.Forms.TabPage();
            this.Label310 = new System.Windows.Forms.Label();
            this.ComboBox311 = new System.Windows.Forms.ComboBox();
            this.ComboBox312 = new System.Windows.Forms.ComboBox();
            this.Label313 = new System.Windows.Forms.Label();
            this.ComboBox314 = new System.Windows.Forms.ComboBox();
            this.Label315 = new System.Windows.Forms.Label();
            this.LinkLabel316 = new System.Windows.Forms.LinkLabel();
            this.ListBox317 = new System.Windows.Forms.ListBox();
            this.ContextMenuStrip318 = new System.Windows.Forms.ContextMenuStrip(this.ComponentContainer);
            this.ToolStripMenuItem319 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem320 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem321 = new System.Windows.Forms.ToolStripMenuItem();
            this.LinkLabel322 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel323 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel324 = new System.Windows.Forms.LinkLabel();
            this.GroupBox325 = new System.Windows.Forms.GroupBox();
            this.Label326 = new System.Windows.Forms.Label();
            this.ComboBox327 = new System.Windows.Forms.ComboBox();
            this.LinkLabel328 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel329 = new System.Windows.Forms.LinkLabel();
            this.Label330 = new System.Windows.Forms.Label();
            this.ComboBox331 = new System.Windows.Forms.ComboBox();
            this.Label332 = new System.Windows.Forms.Label();
            this.GroupBox333 = new System.Windows.Forms.GroupBox();
            this.ToolStripMenuItem334 = new System.Windows.Forms.ToolStripMenuItem();
            this.ComboBox335 = new System.Windows.Forms.ComboBox();
            this.Label336 = new System.Windows.Forms.Label();
            this.CheckBox337 = new System.Windows.Forms.CheckBox();
            this.Label338 = new System.Windows.Forms.Label();
            this.ComboBox339 = new System.Windows.Forms.ComboBox();
            this.ComboBox340 = new System.Windows.Forms.ComboBox();
            this.LinkLabel341 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel342 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel343 = new System.Windows.Forms.LinkLabel();
            this.CheckBox344 = new System.Windows.Forms.CheckBox();
            this.CheckBox345 = new System.Windows.Forms.CheckBox();
            this.TextBox346 = new System.Windows.Forms.TextBox();
            this.TextBox347 = new System.Windows.Forms.TextBox();
            this.LinkLabel348 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel349 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel350 = new System.Windows.Forms.LinkLabel();
            this.ComboBox351 = new System.Windows.Forms.ComboBox();
            this.Label352 = new System.Windows.Forms.Label();
            this.CheckBox353 = new System.Windows.Forms.CheckBox();
            this.LinkLabel354 = new System.Windows.Forms.LinkLabel();
            this.Label355 = new System.Windows.Forms.Label();
            this.CheckBox356 = new System.Windows.Forms.CheckBox();
            this.LinkLabel357 = new System.Windows.Forms.LinkLabel();
            this.CheckBox358 = new System.Windows.Forms.CheckBox();
            this.GroupBox359 = new System.Windows.Forms.GroupBox();
            this.FlowLayoutPanel360 = new System.Windows.Forms.FlowLayoutPanel();
            this.RequirementControl361 = new RequirementControl();
            this.Panel362 = new System.Windows.Forms.Panel();
            this.RequirementControl363 = new RequirementControl();
            this.Panel364 = new System.Windows.Forms.Panel();
            this.Label365 = new System.Windows.Forms.Label();
            this.LinkLabel366 = new System.Windows.Forms.LinkLabel();
            this.RequirementControl367 = new RequirementControl();
            this.Panel368 = new System.Windows.Forms.Panel();
            this.LinkLabel369 = new System.Windows.Forms.LinkLabel();
            this.Label370 = new System.Windows.Forms.Label();
            this.RequirementControl371 = new RequirementControl();
            this.Panel372 = new System.Windows.Forms.Panel();
            this.LinkLabel373 = new System.Windows.Forms.LinkLabel();
            this.Label374 = new System.Windows.Forms.Label();
            this.RequirementControl375 = new RequirementControl();
            this.PictureBox376 = new System.Windows.Forms.PictureBox();
            this.PictureBox377 = new System.Windows.Forms.PictureBox();
            this.RequirementControl378 = new RequirementControl();
            this.Label379 = new System.Windows.Forms.Label();
            this.TextBox380 = new System.Windows.Forms.TextBox();
            this.Label381 = new System.Windows.Forms.Label();
            this.TabPage382 = new System.Windows.Forms.TabPage();
            this.ContextMenuStrip383 = new System.Windows.Forms.ContextMenuStrip(this.ComponentContainer);
            this.ToolStripMenuItem384 = new System.Windows.Forms.ToolStripMenuItem();
            this.TabPage385 = new System.Windows.Forms.TabPage();
            this.Label386 = new System.Windows.Forms.Label();
            this.LinkLabel387 = new System.Windows.Forms.LinkLabel();
            this.Label388 = new System.Windows.Forms.Label();
            this.ComboBox389 = new System.Windows.Forms.ComboBox();
            this.ComboBox390 = new System.Windows.Forms.ComboBox();
            this.Label391 = new System.Windows.Forms.Label();
            this.Label392 = new System.Windows.Forms.Label();
            this.CheckBox393 = new System.Windows.Forms.CheckBox();
            this.GroupBox394 = new System.Windows.Forms.GroupBox();
            this.CheckBox395 = new System.Windows.Forms.CheckBox();
            this.LinkLabel396 = new System.Windows.Forms.LinkLabel();
            this.TablessControl397 = new TablessControl();
            this.TableLayoutPanel398 = new System.Windows.Forms.TableLayoutPanel();
            this.Panel399 = new System.Windows.Forms.Panel();
            this.Panel400 = new System.Windows.Forms.Panel();
            this.ProgressBar401 = new System.Windows.Forms.ProgressBar();
            this.Button402 = new System.Windows.Forms.Button();
            this.Button403 = new System.Windows.Forms.Button();
            this.LinkLabel404 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel405 = new System.Windows.Forms.LinkLabel();
            this.CheckBox406 = new System.Windows.Forms.CheckBox();
            this.NumericUpDown407 = new System.Windows.Forms.NumericUpDown();
            this.CheckBox408 = new System.Windows.Forms.CheckBox();
            this.CheckBox409 = new System.Windows.Forms.CheckBox();
            this.CheckBox410 = new System.Windows.Forms.CheckBox();
            this.GroupBox411 = new System.Windows.Forms.GroupBox();
            this.CheckBox412 = new System.Windows.Forms.CheckBox();
            this.CheckBox413 = new System.Windows.Forms.CheckBox();
            this.GroupBox414 = new System.Windows.Forms.GroupBox();
            this.CheckBox415 = new System.Windows.Forms.CheckBox();
            this.ComboBox416 = new System.Windows.Forms.ComboBox();
            this.Label417 = new System.Windows.Forms.Label();
            this.Panel418 = new System.Windows.Forms.Panel();
            this.CheckBox419 = new System.Windows.Forms.CheckBox();
            this.Button420 = new System.Windows.Forms.Button();
            this.CheckBox421 = new System.Windows.Forms.CheckBox();
            this.LinkLabel422 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel423 = new System.Windows.Forms.LinkLabel();
            this.LinkLabel424 = new System.Windows.Forms.LinkLabel();
            this.Label425 = new System.Windows.Forms.Label();
            this.LinkLabel426 = new System.Windows.Forms.LinkLabel();
            this.CheckBox427 = new System.Windows.Forms.CheckBox();
            this.CheckBox428 = new System.Windows.Forms.CheckBox();
            this.CheckBox429 = new System.Windows.Forms.CheckBox();
            this.cbDatabase = new System.Windows.Forms.ComboBox();
            this.MainContextMenu.SuspendLayout();
            this.SecondaryContextMenu.SuspendLayout();
            this.TabPage22.SuspendLayout();
            this.GroupBox23.SuspendLayout();
            this.MainTabControl24.SuspendLayout();
            this.TabPage25.SuspendLayout();
            this.Panel27.SuspendLayout();
            this.Panel28.SuspendLayout();
            this.TabPage40.SuspendLayout();
            this.Panel41.SuspendLayout();
            this.GroupBox49.SuspendLayout();
            this.GroupBox55.SuspendLayout();
            this.TabPage59.SuspendLayout();
            this.GroupBox61.SuspendLayout();
            this.TabPage67.SuspendLayout();
            this.GroupBox68.SuspendLayout();
            this.GroupBox71.SuspendLayout();
            this.Panel72.SuspendLayout();
            this.Panel77.SuspendLayout();
            this.GroupBox85.SuspendLayout();
            this.TabPage89.SuspendLayout();
            this.GroupBox90.SuspendLayout();
            this.GroupBox95.SuspendLayout();
            this.GroupBox99.SuspendLayout();
            this.GroupBox106.SuspendLayout();
            this.TabPage112.SuspendLayout();
            this.GroupBox115.SuspendLayout();
            this.Panel116.SuspendLayout();
            this.TabPage126.SuspendLayout();
            this.GroupBox130.SuspendLayout();
            this.Panel132.SuspendLayout();
            this.TabPage134.SuspendLayout();
            this.GroupBox137.SuspendLayout();
            this.GroupBox139.SuspendLayout();
            this.TabPage141.SuspendLayout();
            this.GroupBox142.SuspendLayout();
            this.GroupBox147.SuspendLayout();
            this.TabPage170.SuspendLayout();
            this.GroupBox171.SuspendLayout();
            this.Panel173.SuspendLayout();
            this.TabPage179.SuspendLayout();
            this.Panel180.SuspendLayout();
            this.Panel184.SuspendLayout();
            this.GroupBox188.SuspendLayout();
            this.TabPage190.SuspendLayout();
            this.TabPage191.SuspendLayout();
            this.GroupBox193.SuspendLayout();
            this.Panel194.SuspendLayout();
            this.Panel200.SuspendLayout();
            this.GroupBox205.SuspendLayout();
            this.Panel210.SuspendLayout();
            this.GroupBox231.SuspendLayout();
            this.Panel236.SuspendLayout();
            this.GroupBox237.SuspendLayout();
            this.Panel238.SuspendLayout();
            this.TabPage241.SuspendLayout();
            this.GroupBox242.SuspendLayout();
            this.Panel244.SuspendLayout();
            this.Panel256.SuspendLayout();
            this.Panel261.SuspendLayout();
            this.GroupBox268.SuspendLayout();
            this.GroupBox278.SuspendLayout();
            this.Panel281.SuspendLayout();
            this.GroupBox282.SuspendLayout();
            this.Panel283.SuspendLayout();
            this.GroupBox290.SuspendLayout();
            this.GroupBox295.SuspendLayout();
            this.GroupBox300.SuspendLayout();
            this.Panel303.SuspendLayout();
            this.Panel307.SuspendLayout();
            this.TabPage309.SuspendLayout();
            this.ContextMenuStrip318.SuspendLayout();
            this.GroupBox325.SuspendLayout();
            this.GroupBox333.SuspendLayout();
            this.GroupBox359.SuspendLayout();
            this.FlowLayoutPanel360.SuspendLayout();
            this.Panel362.SuspendLayout();
            this.Panel364.SuspendLayout();
            this.Panel368.SuspendLayout();
            this.Panel372.SuspendLayout();
            this.TabPage382.SuspendLayout();
            this.ContextMenuStrip383.SuspendLayout();
            this.TabPage385.SuspendLayout();
            this.GroupBox394.SuspendLayout();
            this.TablessControl397.SuspendLayout();
            this.TableLayoutPanel398.SuspendLayout();
            this.Panel399.SuspendLayout();
            this.Panel400.SuspendLayout();
            this.GroupBox411.SuspendLayout();
            this.GroupBox414.SuspendLayout();
            this.Panel418.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView174)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox239)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox247)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown304)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox376)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox377)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown407)).BeginInit();
            this.SuspendLayout();
            // 
            // MainContextMenu
            // 
            this.MainContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MainMenuItemA, this.MainMenuItemB, this.MainMenuItemC });
            this.MainContextMenu.Name = "MainContextMenu";
            this.MainContextMenu.Size = new System.Drawing.Size(130, 82);
            // 
            // MainMenuItemA
            // 
            this.MainMenuItemA.Name = "MainMenuItemA";
            this.MainMenuItemA.Size = new System.Drawing.Size(129, 22);
            this.MainMenuItemA.Text = "Dodaj";
            this.MainMenuItemA.Click += new System.EventHandler(this.AddStockMapping);
            // 
            // MainMenuItemB
            // 
            this.MainMenuItemB.Name = "MainMenuItemB";
            this.MainMenuItemB.Size = new System.Drawing.Size(129, 22);
            this.MainMenuItemB.Text = "Edytuj";
            this.MainMenuItemB.Click += new System.EventHandler(this.AddStockMapping);
            // 
            // MainMenuItemC
            // 
            this.MainMenuItemC.Name = "MainMenuItemC";
            this.MainMenuItemC.Size = new System.Drawing.Size(129, 22);
            this.MainMenuItemC.Text = "Usuń";
            this.MainMenuItemC.Click += new System.EventHandler(this.RemoveStockMapping);
            // 
            // SecondaryContextMenu
            // 
            this.SecondaryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.SecondaryMenuItemA, this.SecondaryMenuItemB, this.SecondaryMenuItemC });
            this.SecondaryContextMenu.Name = "SecondaryContextMenu";
            this.SecondaryContextMenu.Size = new System.Drawing.Size(130, 82);
            // 
            // SecondaryMenuItemA
            // 
            this.SecondaryMenuItemA.Name = "SecondaryMenuItemA";
            this.SecondaryMenuItemA.Size = new System.Drawing.Size(129, 22);
            this.SecondaryMenuItemA.Text = "SecondaryMenuItemA";
            // 
            // SecondaryMenuItemB
            // 
            this.SecondaryMenuItemB.Name = "SecondaryMenuItemB";
            this.SecondaryMenuItemB.Size = new System.Drawing.Size(129, 22);
            this.SecondaryMenuItemB.Text = "SecondaryMenuItemB";
            // 
            // SecondaryMenuItemC
            // 
            this.SecondaryMenuItemC.Name = "SecondaryMenuItemC";
            this.SecondaryMenuItemC.Size = new System.Drawing.Size(129, 22);
            this.SecondaryMenuItemC.Text = "SecondaryMenuItemC";
            // 
            // TabPage22
            // 
            this.TabPage22.Controls.Add(this.GroupBox23);
            this.TabPage22.Controls.Add(this.GroupBox414);
            this.TabPage22.AutoScroll = true;
            this.TabPage22.Name = "TabPage22";
            this.TabPage22.TabIndex = 4;
            this.TabPage22.Text = "TabPage22";
            // 
            // GroupBox23
            // 
            this.GroupBox23.Controls.Add(this.MainTabControl24);
            this.GroupBox23.Location = new System.Drawing.Point(6, 6);
            this.GroupBox23.Name = "GroupBox23";
            this.GroupBox23.Size = new System.Drawing.Size(548, 592);
            this.GroupBox23.TabIndex = 0;
            this.GroupBox23.Text = "GroupBox23";
            // 
            // MainTabControl24
            // 
            this.MainTabControl24.Controls.Add(this.TabPage25);
            this.MainTabControl24.Controls.Add(this.TabPage40);
            this.MainTabControl24.Location = new System.Drawing.Point(6, 20);
            this.MainTabControl24.Name = "MainTabControl24";
            this.MainTabControl24.Size = new System.Drawing.Size(536, 563);
            this.MainTabControl24.TabIndex = 0;
            this.MainTabControl24.SelectedIndex = 0;
            // 
            // TabPage25
            // 
            this.TabPage25.Controls.Add(this.CheckBox26);
            this.TabPage25.Controls.Add(this.Panel27);
            this.TabPage25.Controls.Add(this.Panel28);
            this.TabPage25.AutoScroll = true;
            this.TabPage25.Name = "TabPage25";
            this.TabPage25.TabIndex = 0;
            this.TabPage25.Text = "TabPage25";
            this.TabPage25.UseVisualStyleBackColor = true;
            // 
            // CheckBox26
            // 
            this.CheckBox26.Location = new System.Drawing.Point(6, 6);
            this.CheckBox26.Name = "CheckBox26";
            this.CheckBox26.Size = new System.Drawing.Size(516, 21);
            this.CheckBox26.TabIndex = 0;
            this.CheckBox26.Text = "CheckBox26";
            this.CheckBox26.UseVisualStyleBackColor = true;
            // 
            // Panel27
            // 
            this.Panel27.Location = new System.Drawing.Point(6, 30);
            this.Panel27.Name = "Panel27";
            this.Panel27.Size = new System.Drawing.Size(516, 6);
            this.Panel27.TabIndex = 1;
            // 
            // Panel28
            // 
            this.Panel28.Controls.Add(this.Label29);
            this.Panel28.Controls.Add(this.TextBox30);
            this.Panel28.Controls.Add(this.Label31);
            this.Panel28.Controls.Add(this.CheckBox32);
            this.Panel28.Controls.Add(this.Button33);
            this.Panel28.Controls.Add(this.ComboBox34);
            this.Panel28.Controls.Add(this.Label35);
            this.Panel28.Controls.Add(this.TextBox36);
            this.Panel28.Controls.Add(this.TextBox37);
            this.Panel28.Controls.Add(this.Label38);
            this.Panel28.Controls.Add(this.Label39);
            this.Panel28.Location = new System.Drawing.Point(6, 39);
            this.Panel28.Name = "Panel28";
            this.Panel28.Size = new System.Drawing.Size(516, 259);
            this.Panel28.TabIndex = 2;
            // 
            // Label29
            // 
            this.Label29.AutoSize = true;
            this.Label29.Location = new System.Drawing.Point(3, 3);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(400, 17);
            this.Label29.TabIndex = 0;
            this.Label29.Text = "Label29";
            // 
            // TextBox30
            // 
            this.TextBox30.Location = new System.Drawing.Point(3, 23);
            this.TextBox30.Name = "TextBox30";
            this.TextBox30.Size = new System.Drawing.Size(510, 22);
            this.TextBox30.TabIndex = 1;
            // 
            // Label31
            // 
            this.Label31.AutoSize = true;
            this.Label31.Location = new System.Drawing.Point(3, 48);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(400, 17);
            this.Label31.TabIndex = 2;
            this.Label31.Text = "Label31";
            // 
            // CheckBox32
            // 
            this.CheckBox32.Location = new System.Drawing.Point(3, 68);
            this.CheckBox32.Name = "CheckBox32";
            this.CheckBox32.Size = new System.Drawing.Size(510, 21);
            this.CheckBox32.TabIndex = 3;
            this.CheckBox32.Text = "CheckBox32";
            this.CheckBox32.UseVisualStyleBackColor = true;
            // 
            // Button33
            // 
            this.Button33.Location = new System.Drawing.Point(3, 92);
            this.Button33.Name = "Button33";
            this.Button33.Size = new System.Drawing.Size(160, 25);
            this.Button33.TabIndex = 4;
            this.Button33.Text = "Button33";
            this.Button33.UseVisualStyleBackColor = true;
            this.Button33.Click += new System.EventHandler(this.RefreshRequirementsOnEvent);
            // 
            // ComboBox34
            // 
            this.ComboBox34.FormattingEnabled = true;
            this.ComboBox34.Location = new System.Drawing.Point(3, 120);
            this.ComboBox34.Name = "ComboBox34";
            this.ComboBox34.Size = new System.Drawing.Size(510, 23);
            this.ComboBox34.TabIndex = 5;
            // 
            // Label35
            // 
            this.Label35.AutoSize = true;
            this.Label35.Location = new System.Drawing.Point(3, 146);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(400, 17);
            this.Label35.TabIndex = 6;
            this.Label35.Text = "Label35";
            // 
            // TextBox36
            // 
            this.TextBox36.Location = new System.Drawing.Point(3, 166);
            this.TextBox36.Name = "TextBox36";
            this.TextBox36.Size = new System.Drawing.Size(510, 22);
            this.TextBox36.TabIndex = 7;
            // 
            // TextBox37
            // 
            this.TextBox37.Location = new System.Drawing.Point(3, 191);
            this.TextBox37.Name = "TextBox37";
            this.TextBox37.Size = new System.Drawing.Size(510, 22);
            this.TextBox37.TabIndex = 8;
            // 
            // Label38
            // 
            this.Label38.AutoSize = true;
            this.Label38.Location = new System.Drawing.Point(3, 216);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(400, 17);
            this.Label38.TabIndex = 9;
            this.Label38.Text = "Label38";
            // 
            // Label39
            // 
            this.Label39.AutoSize = true;
            this.Label39.Location = new System.Drawing.Point(3, 236);
            this.Label39.Name = "Label39";
            this.Label39.Size = new System.Drawing.Size(400, 17);
            this.Label39.TabIndex = 10;
            this.Label39.Text = "Label39";
            // 
            // TabPage40
            // 
            this.TabPage40.Controls.Add(this.Panel41);
            this.TabPage40.Controls.Add(this.GroupBox49);
            this.TabPage40.Controls.Add(this.GroupBox55);
            this.TabPage40.AutoScroll = true;
            this.TabPage40.Name = "TabPage40";
            this.TabPage40.TabIndex = 1;
            this.TabPage40.Text = "TabPage40";
            this.TabPage40.UseVisualStyleBackColor = true;
            // 
            // Panel41
            // 
            this.Panel41.Controls.Add(this.CheckBox42);
            this.Panel41.Controls.Add(this.LinkLabel43);
            this.Panel41.Controls.Add(this.Label44);
            this.Panel41.Controls.Add(this.TextBox45);
            this.Panel41.Controls.Add(this.Label46);
            this.Panel41.Controls.Add(this.CheckBox47);
            this.Panel41.Controls.Add(this.Button48);
            this.Panel41.Controls.Add(this.Button420);
            this.Panel41.Controls.Add(this.CheckBox421);
            this.Panel41.Controls.Add(this.LinkLabel426);
            this.Panel41.Location = new System.Drawing.Point(6, 6);
            this.Panel41.Name = "Panel41";
            this.Panel41.Size = new System.Drawing.Size(516, 239);
            this.Panel41.TabIndex = 0;
            // 
            // CheckBox42
            // 
            this.CheckBox42.Location = new System.Drawing.Point(3, 3);
            this.CheckBox42.Name = "CheckBox42";
            this.CheckBox42.Size = new System.Drawing.Size(510, 21);
            this.CheckBox42.TabIndex = 0;
            this.CheckBox42.Text = "CheckBox42";
            this.CheckBox42.UseVisualStyleBackColor = true;
            // 
            // LinkLabel43
            // 
            this.LinkLabel43.AutoSize = true;
            this.LinkLabel43.Location = new System.Drawing.Point(3, 27);
            this.LinkLabel43.Name = "LinkLabel43";
            this.LinkLabel43.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel43.TabIndex = 1;
            this.LinkLabel43.TabStop = true;
            this.LinkLabel43.Text = "LinkLabel43";
            // 
            // Label44
            // 
            this.Label44.AutoSize = true;
            this.Label44.Location = new System.Drawing.Point(3, 47);
            this.Label44.Name = "Label44";
            this.Label44.Size = new System.Drawing.Size(400, 17);
            this.Label44.TabIndex = 2;
            this.Label44.Text = "Label44";
            // 
            // TextBox45
            // 
            this.TextBox45.Location = new System.Drawing.Point(3, 67);
            this.TextBox45.Name = "TextBox45";
            this.TextBox45.Size = new System.Drawing.Size(510, 22);
            this.TextBox45.TabIndex = 3;
            // 
            // Label46
            // 
            this.Label46.AutoSize = true;
            this.Label46.Location = new System.Drawing.Point(3, 92);
            this.Label46.Name = "Label46";
            this.Label46.Size = new System.Drawing.Size(400, 17);
            this.Label46.TabIndex = 4;
            this.Label46.Text = "Label46";
            // 
            // CheckBox47
            // 
            this.CheckBox47.Location = new System.Drawing.Point(3, 112);
            this.CheckBox47.Name = "CheckBox47";
            this.CheckBox47.Size = new System.Drawing.Size(510, 21);
            this.CheckBox47.TabIndex = 5;
            this.CheckBox47.Text = "CheckBox47";
            this.CheckBox47.UseVisualStyleBackColor = true;
            this.CheckBox47.CheckedChanged += new System.EventHandler(this.WarnEnvironmentUnchecked);
            // 
            // Button48
            // 
            this.Button48.Location = new System.Drawing.Point(3, 136);
            this.Button48.Name = "Button48";
            this.Button48.Size = new System.Drawing.Size(160, 25);
            this.Button48.TabIndex = 6;
            this.Button48.Text = "Button48";
            this.Button48.UseVisualStyleBackColor = true;
            this.Button48.Click += new System.EventHandler(this.ConfigureSmtp);
            // 
            // GroupBox49
            // 
            this.GroupBox49.Controls.Add(this.CheckBox50);
            this.GroupBox49.Controls.Add(this.LinkLabel51);
            this.GroupBox49.Controls.Add(this.CheckBox52);
            this.GroupBox49.Controls.Add(this.CheckBox53);
            this.GroupBox49.Controls.Add(this.CheckBox54);
            this.GroupBox49.Controls.Add(this.LinkLabel404);
            this.GroupBox49.Location = new System.Drawing.Point(6, 248);
            this.GroupBox49.Name = "GroupBox49";
            this.GroupBox49.Size = new System.Drawing.Size(516, 162);
            this.GroupBox49.TabIndex = 1;
            this.GroupBox49.Text = "GroupBox49";
            // 
            // CheckBox50
            // 
            this.CheckBox50.Location = new System.Drawing.Point(6, 20);
            this.CheckBox50.Name = "CheckBox50";
            this.CheckBox50.Size = new System.Drawing.Size(504, 21);
            this.CheckBox50.TabIndex = 0;
            this.CheckBox50.Text = "CheckBox50";
            this.CheckBox50.UseVisualStyleBackColor = true;
            // 
            // LinkLabel51
            // 
            this.LinkLabel51.AutoSize = true;
            this.LinkLabel51.Location = new System.Drawing.Point(6, 44);
            this.LinkLabel51.Name = "LinkLabel51";
            this.LinkLabel51.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel51.TabIndex = 1;
            this.LinkLabel51.TabStop = true;
            this.LinkLabel51.Text = "LinkLabel51";
            this.LinkLabel51.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowNotesHelp);
            // 
            // CheckBox52
            // 
            this.CheckBox52.Location = new System.Drawing.Point(6, 64);
            this.CheckBox52.Name = "CheckBox52";
            this.CheckBox52.Size = new System.Drawing.Size(504, 21);
            this.CheckBox52.TabIndex = 2;
            this.CheckBox52.Text = "CheckBox52";
            this.CheckBox52.UseVisualStyleBackColor = true;
            // 
            // CheckBox53
            // 
            this.CheckBox53.Location = new System.Drawing.Point(6, 88);
            this.CheckBox53.Name = "CheckBox53";
            this.CheckBox53.Size = new System.Drawing.Size(504, 21);
            this.CheckBox53.TabIndex = 3;
            this.CheckBox53.Text = "CheckBox53";
            this.CheckBox53.UseVisualStyleBackColor = true;
            this.CheckBox53.CheckedChanged += new System.EventHandler(this.OnOrdersNotesChecked);
            // 
            // CheckBox54
            // 
            this.CheckBox54.Location = new System.Drawing.Point(6, 112);
            this.CheckBox54.Name = "CheckBox54";
            this.CheckBox54.Size = new System.Drawing.Size(504, 21);
            this.CheckBox54.TabIndex = 4;
            this.CheckBox54.Text = "CheckBox54";
            this.CheckBox54.UseVisualStyleBackColor = true;
            // 
            // GroupBox55
            // 
            this.GroupBox55.Controls.Add(this.LinkLabel56);
            this.GroupBox55.Controls.Add(this.CheckBox57);
            this.GroupBox55.Controls.Add(this.CheckBox58);
            this.GroupBox55.Controls.Add(this.LinkLabel405);
            this.GroupBox55.Location = new System.Drawing.Point(6, 413);
            this.GroupBox55.Name = "GroupBox55";
            this.GroupBox55.Size = new System.Drawing.Size(516, 114);
            this.GroupBox55.TabIndex = 2;
            this.GroupBox55.Text = "GroupBox55";
            // 
            // LinkLabel56
            // 
            this.LinkLabel56.AutoSize = true;
            this.LinkLabel56.Location = new System.Drawing.Point(6, 20);
            this.LinkLabel56.Name = "LinkLabel56";
            this.LinkLabel56.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel56.TabIndex = 0;
            this.LinkLabel56.TabStop = true;
            this.LinkLabel56.Text = "LinkLabel56";
            this.LinkLabel56.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowStoreHelp);
            // 
            // CheckBox57
            // 
            this.CheckBox57.Location = new System.Drawing.Point(6, 40);
            this.CheckBox57.Name = "CheckBox57";
            this.CheckBox57.Size = new System.Drawing.Size(504, 21);
            this.CheckBox57.TabIndex = 1;
            this.CheckBox57.Text = "CheckBox57";
            this.CheckBox57.UseVisualStyleBackColor = true;
            // 
            // CheckBox58
            // 
            this.CheckBox58.Location = new System.Drawing.Point(6, 64);
            this.CheckBox58.Name = "CheckBox58";
            this.CheckBox58.Size = new System.Drawing.Size(504, 21);
            this.CheckBox58.TabIndex = 2;
            this.CheckBox58.Text = "CheckBox58";
            this.CheckBox58.UseVisualStyleBackColor = true;
            this.CheckBox58.CheckedChanged += new System.EventHandler(this.OnStockNotesChecked);
            // 
            // TabPage59
            // 
            this.TabPage59.Controls.Add(this.Button60);
            this.TabPage59.Controls.Add(this.additionalLocationsButton);
            this.TabPage59.Controls.Add(this.GroupBox61);
            this.TabPage59.Controls.Add(this.GroupBox359);
            this.TabPage59.AutoScroll = true;
            this.TabPage59.Name = "TabPage59";
            this.TabPage59.TabIndex = 5;
            this.TabPage59.Text = "TabPage59";
            // 
            // Button60
            // 
            this.Button60.Location = new System.Drawing.Point(6, 6);
            this.Button60.Name = "Button60";
            this.Button60.Size = new System.Drawing.Size(160, 25);
            this.Button60.TabIndex = 0;
            this.Button60.Text = "Button60";
            this.Button60.UseVisualStyleBackColor = true;
            this.Button60.Click += new System.EventHandler(this.OpenSchedulerClick);
            // 
            // additionalLocationsButton
            // 
            this.additionalLocationsButton.Location = new System.Drawing.Point(172, 6);
            this.additionalLocationsButton.Name = "additionalLocationsButton";
            this.additionalLocationsButton.Size = new System.Drawing.Size(160, 25);
            this.additionalLocationsButton.Text = "Dodatkowe lokalizacje";
            this.additionalLocationsButton.UseVisualStyleBackColor = true;
            this.additionalLocationsButton.Click += new System.EventHandler(this.OpenAdditionalLocationsClick);
            // 
            // GroupBox61
            // 
            this.GroupBox61.Controls.Add(this.Button62);
            this.GroupBox61.Controls.Add(this.Button63);
            this.GroupBox61.Controls.Add(this.Button64);
            this.GroupBox61.Controls.Add(this.Button65);
            this.GroupBox61.Controls.Add(this.Label66);
            this.GroupBox61.Controls.Add(this.Button263);
            this.GroupBox61.Location = new System.Drawing.Point(6, 34);
            this.GroupBox61.Name = "GroupBox61";
            this.GroupBox61.Size = new System.Drawing.Size(548, 186);
            this.GroupBox61.TabIndex = 1;
            this.GroupBox61.Text = "GroupBox61";
            // 
            // Button62
            // 
            this.Button62.Location = new System.Drawing.Point(6, 20);
            this.Button62.Name = "Button62";
            this.Button62.Size = new System.Drawing.Size(160, 25);
            this.Button62.TabIndex = 0;
            this.Button62.Text = "Button62";
            this.Button62.UseVisualStyleBackColor = true;
            this.Button62.Click += new System.EventHandler(this.ReinstallServiceClick);
            // 
            // Button63
            // 
            this.Button63.Location = new System.Drawing.Point(6, 48);
            this.Button63.Name = "Button63";
            this.Button63.Size = new System.Drawing.Size(160, 25);
            this.Button63.TabIndex = 1;
            this.Button63.Text = "Button63";
            this.Button63.UseVisualStyleBackColor = true;
            this.Button63.Click += new System.EventHandler(this.InstallServiceClick);
            // 
            // Button64
            // 
            this.Button64.Location = new System.Drawing.Point(6, 76);
            this.Button64.Name = "Button64";
            this.Button64.Size = new System.Drawing.Size(160, 25);
            this.Button64.TabIndex = 2;
            this.Button64.Text = "Button64";
            this.Button64.UseVisualStyleBackColor = true;
            this.Button64.Click += new System.EventHandler(this.StartServiceClick);
            // 
            // Button65
            // 
            this.Button65.Location = new System.Drawing.Point(6, 104);
            this.Button65.Name = "Button65";
            this.Button65.Size = new System.Drawing.Size(160, 25);
            this.Button65.TabIndex = 3;
            this.Button65.Text = "Button65";
            this.Button65.UseVisualStyleBackColor = true;
            this.Button65.Click += new System.EventHandler(this.StopServiceClick);
            // 
            // Label66
            // 
            this.Label66.AutoSize = true;
            this.Label66.Location = new System.Drawing.Point(6, 132);
            this.Label66.Name = "Label66";
            this.Label66.Size = new System.Drawing.Size(400, 17);
            this.Label66.TabIndex = 4;
            this.Label66.Text = "Label66";
            // 
            // TabPage67
            // 
            this.TabPage67.Controls.Add(this.GroupBox68);
            this.TabPage67.Controls.Add(this.GroupBox71);
            this.TabPage67.Controls.Add(this.GroupBox85);
            this.TabPage67.AutoScroll = true;
            this.TabPage67.Name = "TabPage67";
            this.TabPage67.TabIndex = 6;
            this.TabPage67.Text = "TabPage67";
            // 
            // GroupBox68
            // 
            this.GroupBox68.Controls.Add(this.LinkLabel69);
            this.GroupBox68.Controls.Add(this.CheckBox70);
            this.GroupBox68.Location = new System.Drawing.Point(6, 6);
            this.GroupBox68.Name = "GroupBox68";
            this.GroupBox68.Size = new System.Drawing.Size(548, 70);
            this.GroupBox68.TabIndex = 0;
            this.GroupBox68.Text = "GroupBox68";
            // 
            // LinkLabel69
            // 
            this.LinkLabel69.AutoSize = true;
            this.LinkLabel69.Location = new System.Drawing.Point(6, 20);
            this.LinkLabel69.Name = "LinkLabel69";
            this.LinkLabel69.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel69.TabIndex = 0;
            this.LinkLabel69.TabStop = true;
            this.LinkLabel69.Text = "LinkLabel69";
            this.LinkLabel69.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSyncHelp);
            // 
            // CheckBox70
            // 
            this.CheckBox70.Location = new System.Drawing.Point(6, 40);
            this.CheckBox70.Name = "CheckBox70";
            this.CheckBox70.Size = new System.Drawing.Size(536, 21);
            this.CheckBox70.TabIndex = 1;
            this.CheckBox70.Text = "CheckBox70";
            this.CheckBox70.UseVisualStyleBackColor = true;
            // 
            // GroupBox71
            // 
            this.GroupBox71.Controls.Add(this.Panel72);
            this.GroupBox71.Controls.Add(this.Panel77);
            this.GroupBox71.Location = new System.Drawing.Point(6, 79);
            this.GroupBox71.Name = "GroupBox71";
            this.GroupBox71.Size = new System.Drawing.Size(548, 293);
            this.GroupBox71.TabIndex = 1;
            this.GroupBox71.Text = "GroupBox71";
            // 
            // Panel72
            // 
            this.Panel72.Controls.Add(this.ComboBox73);
            this.Panel72.Controls.Add(this.Label74);
            this.Panel72.Controls.Add(this.CheckBox75);
            this.Panel72.Controls.Add(this.LinkLabel76);
            this.Panel72.Location = new System.Drawing.Point(6, 20);
            this.Panel72.Name = "Panel72";
            this.Panel72.Size = new System.Drawing.Size(536, 96);
            this.Panel72.TabIndex = 0;
            // 
            // ComboBox73
            // 
            this.ComboBox73.FormattingEnabled = true;
            this.ComboBox73.Location = new System.Drawing.Point(3, 3);
            this.ComboBox73.Name = "ComboBox73";
            this.ComboBox73.Size = new System.Drawing.Size(530, 23);
            this.ComboBox73.TabIndex = 0;
            // 
            // Label74
            // 
            this.Label74.AutoSize = true;
            this.Label74.Location = new System.Drawing.Point(3, 29);
            this.Label74.Name = "Label74";
            this.Label74.Size = new System.Drawing.Size(400, 17);
            this.Label74.TabIndex = 1;
            this.Label74.Text = "Label74";
            // 
            // CheckBox75
            // 
            this.CheckBox75.Location = new System.Drawing.Point(3, 49);
            this.CheckBox75.Name = "CheckBox75";
            this.CheckBox75.Size = new System.Drawing.Size(530, 21);
            this.CheckBox75.TabIndex = 2;
            this.CheckBox75.Text = "CheckBox75";
            this.CheckBox75.UseVisualStyleBackColor = true;
            // 
            // LinkLabel76
            // 
            this.LinkLabel76.AutoSize = true;
            this.LinkLabel76.Location = new System.Drawing.Point(3, 73);
            this.LinkLabel76.Name = "LinkLabel76";
            this.LinkLabel76.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel76.TabIndex = 3;
            this.LinkLabel76.TabStop = true;
            this.LinkLabel76.Text = "LinkLabel76";
            this.LinkLabel76.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowLinkHelp);
            // 
            // Panel77
            // 
            this.Panel77.Controls.Add(this.Label78);
            this.Panel77.Controls.Add(this.ComboBox79);
            this.Panel77.Controls.Add(this.LinkLabel80);
            this.Panel77.Controls.Add(this.TextBox81);
            this.Panel77.Controls.Add(this.Label82);
            this.Panel77.Controls.Add(this.CheckBox83);
            this.Panel77.Controls.Add(this.CheckBox84);
            this.Panel77.Location = new System.Drawing.Point(6, 119);
            this.Panel77.Name = "Panel77";
            this.Panel77.Size = new System.Drawing.Size(536, 165);
            this.Panel77.TabIndex = 1;
            // 
            // Label78
            // 
            this.Label78.AutoSize = true;
            this.Label78.Location = new System.Drawing.Point(3, 3);
            this.Label78.Name = "Label78";
            this.Label78.Size = new System.Drawing.Size(400, 17);
            this.Label78.TabIndex = 0;
            this.Label78.Text = "Label78";
            // 
            // ComboBox79
            // 
            this.ComboBox79.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox79.FormattingEnabled = true;
            this.ComboBox79.Location = new System.Drawing.Point(3, 23);
            this.ComboBox79.Name = "ComboBox79";
            this.ComboBox79.Size = new System.Drawing.Size(530, 23);
            this.ComboBox79.TabIndex = 1;
            this.ComboBox79.SelectedIndexChanged += new System.EventHandler(this.UpdateDefaultValueEnabled);
            // 
            // LinkLabel80
            // 
            this.LinkLabel80.AutoSize = true;
            this.LinkLabel80.Location = new System.Drawing.Point(3, 49);
            this.LinkLabel80.Name = "LinkLabel80";
            this.LinkLabel80.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel80.TabIndex = 2;
            this.LinkLabel80.TabStop = true;
            this.LinkLabel80.Text = "LinkLabel80";
            this.LinkLabel80.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowDefaultValueHelp);
            // 
            // TextBox81
            // 
            this.TextBox81.Location = new System.Drawing.Point(3, 69);
            this.TextBox81.Name = "TextBox81";
            this.TextBox81.Size = new System.Drawing.Size(530, 22);
            this.TextBox81.TabIndex = 3;
            // 
            // Label82
            // 
            this.Label82.AutoSize = true;
            this.Label82.Location = new System.Drawing.Point(3, 94);
            this.Label82.Name = "Label82";
            this.Label82.Size = new System.Drawing.Size(400, 17);
            this.Label82.TabIndex = 4;
            this.Label82.Text = "Label82";
            // 
            // CheckBox83
            // 
            this.CheckBox83.Location = new System.Drawing.Point(3, 114);
            this.CheckBox83.Name = "CheckBox83";
            this.CheckBox83.Size = new System.Drawing.Size(530, 21);
            this.CheckBox83.TabIndex = 5;
            this.CheckBox83.Text = "CheckBox83";
            this.CheckBox83.UseVisualStyleBackColor = true;
            this.CheckBox83.CheckedChanged += new System.EventHandler(this.UpdateNotesPanelVisibility);
            // 
            // CheckBox84
            // 
            this.CheckBox84.Location = new System.Drawing.Point(3, 138);
            this.CheckBox84.Name = "CheckBox84";
            this.CheckBox84.Size = new System.Drawing.Size(530, 21);
            this.CheckBox84.TabIndex = 6;
            this.CheckBox84.Text = "CheckBox84";
            this.CheckBox84.UseVisualStyleBackColor = true;
            // 
            // GroupBox85
            // 
            this.GroupBox85.Controls.Add(this.CheckBox86);
            this.GroupBox85.Controls.Add(this.LinkLabel87);
            this.GroupBox85.Controls.Add(this.CheckBox88);
            this.GroupBox85.Location = new System.Drawing.Point(6, 375);
            this.GroupBox85.Name = "GroupBox85";
            this.GroupBox85.Size = new System.Drawing.Size(548, 94);
            this.GroupBox85.TabIndex = 2;
            this.GroupBox85.Text = "GroupBox85";
            // 
            // CheckBox86
            // 
            this.CheckBox86.Location = new System.Drawing.Point(6, 20);
            this.CheckBox86.Name = "CheckBox86";
            this.CheckBox86.Size = new System.Drawing.Size(536, 21);
            this.CheckBox86.TabIndex = 0;
            this.CheckBox86.Text = "CheckBox86";
            this.CheckBox86.UseVisualStyleBackColor = true;
            this.CheckBox86.CheckedChanged += new System.EventHandler(this.OnAlternateOptionChanged);
            // 
            // LinkLabel87
            // 
            this.LinkLabel87.AutoSize = true;
            this.LinkLabel87.Location = new System.Drawing.Point(6, 44);
            this.LinkLabel87.Name = "LinkLabel87";
            this.LinkLabel87.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel87.TabIndex = 1;
            this.LinkLabel87.TabStop = true;
            this.LinkLabel87.Text = "LinkLabel87";
            this.LinkLabel87.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowTagHelp);
            // 
            // CheckBox88
            // 
            this.CheckBox88.Location = new System.Drawing.Point(6, 64);
            this.CheckBox88.Name = "CheckBox88";
            this.CheckBox88.Size = new System.Drawing.Size(536, 21);
            this.CheckBox88.TabIndex = 2;
            this.CheckBox88.Text = "CheckBox88";
            this.CheckBox88.UseVisualStyleBackColor = true;
            this.CheckBox88.CheckedChanged += new System.EventHandler(this.OnExclusiveOptionChanged);
            // 
            // TabPage89
            // 
            this.TabPage89.Controls.Add(this.GroupBox90);
            this.TabPage89.Controls.Add(this.GroupBox95);
            this.TabPage89.Controls.Add(this.GroupBox99);
            this.TabPage89.Controls.Add(this.GroupBox106);
            this.TabPage89.AutoScroll = true;
            this.TabPage89.Name = "TabPage89";
            this.TabPage89.TabIndex = 7;
            this.TabPage89.Text = "TabPage89";
            // 
            // GroupBox90
            // 
            this.GroupBox90.Controls.Add(this.Button91);
            this.GroupBox90.Controls.Add(this.Button92);
            this.GroupBox90.Controls.Add(this.Button93);
            this.GroupBox90.Controls.Add(this.Button94);
            this.GroupBox90.Location = new System.Drawing.Point(6, 6);
            this.GroupBox90.Name = "GroupBox90";
            this.GroupBox90.Size = new System.Drawing.Size(548, 138);
            this.GroupBox90.TabIndex = 0;
            this.GroupBox90.Text = "GroupBox90";
            // 
            // Button91
            // 
            this.Button91.Location = new System.Drawing.Point(6, 20);
            this.Button91.Name = "Button91";
            this.Button91.Size = new System.Drawing.Size(160, 25);
            this.Button91.TabIndex = 0;
            this.Button91.Text = "Button91";
            this.Button91.UseVisualStyleBackColor = true;
            this.Button91.Click += new System.EventHandler(this.OpenSyncModeForm);
            // 
            // Button92
            // 
            this.Button92.Location = new System.Drawing.Point(6, 48);
            this.Button92.Name = "Button92";
            this.Button92.Size = new System.Drawing.Size(160, 25);
            this.Button92.TabIndex = 1;
            this.Button92.Text = "Button92";
            this.Button92.UseVisualStyleBackColor = true;
            this.Button92.Click += new System.EventHandler(this.OpenSyncModeForm);
            // 
            // Button93
            // 
            this.Button93.Location = new System.Drawing.Point(6, 76);
            this.Button93.Name = "Button93";
            this.Button93.Size = new System.Drawing.Size(160, 25);
            this.Button93.TabIndex = 2;
            this.Button93.Text = "Button93";
            this.Button93.UseVisualStyleBackColor = true;
            this.Button93.Click += new System.EventHandler(this.OpenSyncModeForm);
            // 
            // Button94
            // 
            this.Button94.Location = new System.Drawing.Point(6, 104);
            this.Button94.Name = "Button94";
            this.Button94.Size = new System.Drawing.Size(160, 25);
            this.Button94.TabIndex = 3;
            this.Button94.Text = "Button94";
            this.Button94.UseVisualStyleBackColor = true;
            this.Button94.Click += new System.EventHandler(this.OpenSyncModeForm);
            // 
            // GroupBox95
            // 
            this.GroupBox95.Controls.Add(this.ComboBox96);
            this.GroupBox95.Controls.Add(this.Label97);
            this.GroupBox95.Controls.Add(this.CheckBox98);
            this.GroupBox95.Location = new System.Drawing.Point(6, 147);
            this.GroupBox95.Name = "GroupBox95";
            this.GroupBox95.Size = new System.Drawing.Size(548, 96);
            this.GroupBox95.TabIndex = 1;
            this.GroupBox95.Text = "GroupBox95";
            // 
            // ComboBox96
            // 
            this.ComboBox96.FormattingEnabled = true;
            this.ComboBox96.Location = new System.Drawing.Point(6, 20);
            this.ComboBox96.Name = "ComboBox96";
            this.ComboBox96.Size = new System.Drawing.Size(536, 23);
            this.ComboBox96.TabIndex = 0;
            // 
            // Label97
            // 
            this.Label97.AutoSize = true;
            this.Label97.Location = new System.Drawing.Point(6, 46);
            this.Label97.Name = "Label97";
            this.Label97.Size = new System.Drawing.Size(400, 17);
            this.Label97.TabIndex = 1;
            this.Label97.Text = "Label97";
            // 
            // CheckBox98
            // 
            this.CheckBox98.Location = new System.Drawing.Point(6, 66);
            this.CheckBox98.Name = "CheckBox98";
            this.CheckBox98.Size = new System.Drawing.Size(536, 21);
            this.CheckBox98.TabIndex = 2;
            this.CheckBox98.Text = "CheckBox98";
            this.CheckBox98.UseVisualStyleBackColor = true;
            // 
            // GroupBox99
            // 
            this.GroupBox99.Controls.Add(this.CheckBox100);
            this.GroupBox99.Controls.Add(this.LinkLabel101);
            this.GroupBox99.Controls.Add(this.CheckBox102);
            this.GroupBox99.Controls.Add(this.CheckBox103);
            this.GroupBox99.Controls.Add(this.ComboBox104);
            this.GroupBox99.Controls.Add(this.Label105);
            this.GroupBox99.Controls.Add(this.CheckBox412);
            this.GroupBox99.Controls.Add(this.CheckBox413);
            this.GroupBox99.Controls.Add(this.LinkLabel422);
            this.GroupBox99.Controls.Add(this.CheckBox427);
            this.GroupBox99.Controls.Add(this.CheckBox428);
            this.GroupBox99.Controls.Add(this.CheckBox429);
            this.GroupBox99.Location = new System.Drawing.Point(6, 246);
            this.GroupBox99.Name = "GroupBox99";
            this.GroupBox99.Size = new System.Drawing.Size(548, 304);
            this.GroupBox99.TabIndex = 2;
            this.GroupBox99.Text = "GroupBox99";
            // 
            // CheckBox100
            // 
            this.CheckBox100.Location = new System.Drawing.Point(6, 20);
            this.CheckBox100.Name = "CheckBox100";
            this.CheckBox100.Size = new System.Drawing.Size(536, 21);
            this.CheckBox100.TabIndex = 0;
            this.CheckBox100.Text = "CheckBox100";
            this.CheckBox100.UseVisualStyleBackColor = true;
            // 
            // LinkLabel101
            // 
            this.LinkLabel101.AutoSize = true;
            this.LinkLabel101.Location = new System.Drawing.Point(6, 44);
            this.LinkLabel101.Name = "LinkLabel101";
            this.LinkLabel101.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel101.TabIndex = 1;
            this.LinkLabel101.TabStop = true;
            this.LinkLabel101.Text = "LinkLabel101";
            this.LinkLabel101.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenBinariaNexoWebsite);
            // 
            // CheckBox102
            // 
            this.CheckBox102.Location = new System.Drawing.Point(6, 64);
            this.CheckBox102.Name = "CheckBox102";
            this.CheckBox102.Size = new System.Drawing.Size(536, 21);
            this.CheckBox102.TabIndex = 2;
            this.CheckBox102.Text = "CheckBox102";
            this.CheckBox102.UseVisualStyleBackColor = true;
            // 
            // CheckBox103
            // 
            this.CheckBox103.Location = new System.Drawing.Point(6, 88);
            this.CheckBox103.Name = "CheckBox103";
            this.CheckBox103.Size = new System.Drawing.Size(536, 21);
            this.CheckBox103.TabIndex = 3;
            this.CheckBox103.Text = "CheckBox103";
            this.CheckBox103.UseVisualStyleBackColor = true;
            // 
            // ComboBox104
            // 
            this.ComboBox104.FormattingEnabled = true;
            this.ComboBox104.Location = new System.Drawing.Point(6, 112);
            this.ComboBox104.Name = "ComboBox104";
            this.ComboBox104.Size = new System.Drawing.Size(536, 23);
            this.ComboBox104.TabIndex = 4;
            // 
            // Label105
            // 
            this.Label105.AutoSize = true;
            this.Label105.Location = new System.Drawing.Point(6, 138);
            this.Label105.Name = "Label105";
            this.Label105.Size = new System.Drawing.Size(400, 17);
            this.Label105.TabIndex = 5;
            this.Label105.Text = "Label105";
            // 
            // GroupBox106
            // 
            this.GroupBox106.Controls.Add(this.Label107);
            this.GroupBox106.Controls.Add(this.Label108);
            this.GroupBox106.Controls.Add(this.ComboBox109);
            this.GroupBox106.Controls.Add(this.Label110);
            this.GroupBox106.Controls.Add(this.ComboBox111);
            this.GroupBox106.Location = new System.Drawing.Point(6, 553);
            this.GroupBox106.Name = "GroupBox106";
            this.GroupBox106.Size = new System.Drawing.Size(548, 138);
            this.GroupBox106.TabIndex = 3;
            this.GroupBox106.Text = "GroupBox106";
            // 
            // Label107
            // 
            this.Label107.AutoSize = true;
            this.Label107.Location = new System.Drawing.Point(6, 20);
            this.Label107.Name = "Label107";
            this.Label107.Size = new System.Drawing.Size(400, 17);
            this.Label107.TabIndex = 0;
            this.Label107.Text = "Label107";
            // 
            // Label108
            // 
            this.Label108.AutoSize = true;
            this.Label108.Location = new System.Drawing.Point(6, 40);
            this.Label108.Name = "Label108";
            this.Label108.Size = new System.Drawing.Size(400, 17);
            this.Label108.TabIndex = 1;
            this.Label108.Text = "Label108";
            // 
            // ComboBox109
            // 
            this.ComboBox109.FormattingEnabled = true;
            this.ComboBox109.Location = new System.Drawing.Point(6, 60);
            this.ComboBox109.Name = "ComboBox109";
            this.ComboBox109.Size = new System.Drawing.Size(536, 23);
            this.ComboBox109.TabIndex = 2;
            // 
            // Label110
            // 
            this.Label110.AutoSize = true;
            this.Label110.Location = new System.Drawing.Point(6, 86);
            this.Label110.Name = "Label110";
            this.Label110.Size = new System.Drawing.Size(400, 17);
            this.Label110.TabIndex = 3;
            this.Label110.Text = "Label110";
            // 
            // ComboBox111
            // 
            this.ComboBox111.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox111.FormattingEnabled = true;
            this.ComboBox111.Location = new System.Drawing.Point(6, 106);
            this.ComboBox111.Name = "ComboBox111";
            this.ComboBox111.Size = new System.Drawing.Size(536, 23);
            this.ComboBox111.TabIndex = 4;
            this.ComboBox111.TextChanged += new System.EventHandler(this.SyncLinkedEnabledByText);
            // 
            // TabPage112
            // 
            this.TabPage112.Controls.Add(this.ComboBox113);
            this.TabPage112.Controls.Add(this.Label114);
            this.TabPage112.Controls.Add(this.GroupBox268);
            this.TabPage112.AutoScroll = true;
            this.TabPage112.Name = "TabPage112";
            this.TabPage112.TabIndex = 8;
            this.TabPage112.Text = "TabPage112";
            // 
            // ComboBox113
            // 
            this.ComboBox113.FormattingEnabled = true;
            this.ComboBox113.Location = new System.Drawing.Point(6, 6);
            this.ComboBox113.Name = "ComboBox113";
            this.ComboBox113.Size = new System.Drawing.Size(548, 23);
            this.ComboBox113.TabIndex = 0;
            // 
            // Label114
            // 
            this.Label114.AutoSize = true;
            this.Label114.Location = new System.Drawing.Point(6, 32);
            this.Label114.Name = "Label114";
            this.Label114.Size = new System.Drawing.Size(400, 17);
            this.Label114.TabIndex = 1;
            this.Label114.Text = "Label114";
            // 
            // GroupBox115
            // 
            this.GroupBox115.Controls.Add(this.Panel116);
            this.GroupBox115.Controls.Add(this.CheckBox409);
            this.GroupBox115.Controls.Add(this.CheckBox410);
            this.GroupBox115.Location = new System.Drawing.Point(6, 6);
            this.GroupBox115.Name = "GroupBox115";
            this.GroupBox115.Size = new System.Drawing.Size(548, 367);
            this.GroupBox115.TabIndex = 0;
            this.GroupBox115.Text = "GroupBox115";
            // 
            // Panel116
            // 
            this.Panel116.Controls.Add(this.ListBox117);
            this.Panel116.Controls.Add(this.CheckBox118);
            this.Panel116.Controls.Add(this.ComboBox119);
            this.Panel116.Controls.Add(this.Label120);
            this.Panel116.Controls.Add(this.Label121);
            this.Panel116.Controls.Add(this.ComboBox122);
            this.Panel116.Controls.Add(this.CheckBox123);
            this.Panel116.Controls.Add(this.ComboBox124);
            this.Panel116.Controls.Add(this.Label125);
            this.Panel116.Location = new System.Drawing.Point(6, 20);
            this.Panel116.Name = "Panel116";
            this.Panel116.Size = new System.Drawing.Size(536, 290);
            this.Panel116.TabIndex = 0;
            // 
            // ListBox117
            // 
            this.ListBox117.Location = new System.Drawing.Point(3, 3);
            this.ListBox117.Name = "ListBox117";
            this.ListBox117.Size = new System.Drawing.Size(530, 95);
            this.ListBox117.TabIndex = 0;
            // 
            // CheckBox118
            // 
            this.CheckBox118.Location = new System.Drawing.Point(3, 101);
            this.CheckBox118.Name = "CheckBox118";
            this.CheckBox118.Size = new System.Drawing.Size(530, 21);
            this.CheckBox118.TabIndex = 1;
            this.CheckBox118.Text = "CheckBox118";
            this.CheckBox118.UseVisualStyleBackColor = true;
            // 
            // ComboBox119
            // 
            this.ComboBox119.FormattingEnabled = true;
            this.ComboBox119.Location = new System.Drawing.Point(3, 125);
            this.ComboBox119.Name = "ComboBox119";
            this.ComboBox119.Size = new System.Drawing.Size(530, 23);
            this.ComboBox119.TabIndex = 2;
            // 
            // Label120
            // 
            this.Label120.AutoSize = true;
            this.Label120.Location = new System.Drawing.Point(3, 151);
            this.Label120.Name = "Label120";
            this.Label120.Size = new System.Drawing.Size(400, 17);
            this.Label120.TabIndex = 3;
            this.Label120.Text = "Label120";
            // 
            // Label121
            // 
            this.Label121.AutoSize = true;
            this.Label121.Location = new System.Drawing.Point(3, 171);
            this.Label121.Name = "Label121";
            this.Label121.Size = new System.Drawing.Size(400, 17);
            this.Label121.TabIndex = 4;
            this.Label121.Text = "Label121";
            // 
            // ComboBox122
            // 
            this.ComboBox122.FormattingEnabled = true;
            this.ComboBox122.Location = new System.Drawing.Point(3, 191);
            this.ComboBox122.Name = "ComboBox122";
            this.ComboBox122.Size = new System.Drawing.Size(530, 23);
            this.ComboBox122.TabIndex = 5;
            // 
            // CheckBox123
            // 
            this.CheckBox123.Location = new System.Drawing.Point(3, 217);
            this.CheckBox123.Name = "CheckBox123";
            this.CheckBox123.Size = new System.Drawing.Size(530, 21);
            this.CheckBox123.TabIndex = 6;
            this.CheckBox123.Text = "CheckBox123";
            this.CheckBox123.UseVisualStyleBackColor = true;
            this.CheckBox123.CheckedChanged += new System.EventHandler(this.UpdateStockControlsState);
            // 
            // ComboBox124
            // 
            this.ComboBox124.FormattingEnabled = true;
            this.ComboBox124.Location = new System.Drawing.Point(3, 241);
            this.ComboBox124.Name = "ComboBox124";
            this.ComboBox124.Size = new System.Drawing.Size(530, 23);
            this.ComboBox124.TabIndex = 7;
            this.ComboBox124.SelectedIndexChanged += new System.EventHandler(this.ReloadSettingsView);
            // 
            // Label125
            // 
            this.Label125.AutoSize = true;
            this.Label125.Location = new System.Drawing.Point(3, 267);
            this.Label125.Name = "Label125";
            this.Label125.Size = new System.Drawing.Size(400, 17);
            this.Label125.TabIndex = 8;
            this.Label125.Text = "Label125";
            // 
            // TabPage126
            // 
            this.TabPage126.Controls.Add(this.CheckBox127);
            this.TabPage126.Controls.Add(this.ComboBox128);
            this.TabPage126.Controls.Add(this.Label129);
            this.TabPage126.Controls.Add(this.GroupBox130);
            this.TabPage126.AutoScroll = true;
            this.TabPage126.Name = "TabPage126";
            this.TabPage126.TabIndex = 9;
            this.TabPage126.Text = "TabPage126";
            // 
            // CheckBox127
            // 
            this.CheckBox127.Location = new System.Drawing.Point(6, 6);
            this.CheckBox127.Name = "CheckBox127";
            this.CheckBox127.Size = new System.Drawing.Size(548, 21);
            this.CheckBox127.TabIndex = 0;
            this.CheckBox127.Text = "CheckBox127";
            this.CheckBox127.UseVisualStyleBackColor = true;
            // 
            // ComboBox128
            // 
            this.ComboBox128.FormattingEnabled = true;
            this.ComboBox128.Location = new System.Drawing.Point(6, 30);
            this.ComboBox128.Name = "ComboBox128";
            this.ComboBox128.Size = new System.Drawing.Size(548, 23);
            this.ComboBox128.TabIndex = 1;
            // 
            // Label129
            // 
            this.Label129.AutoSize = true;
            this.Label129.Location = new System.Drawing.Point(6, 56);
            this.Label129.Name = "Label129";
            this.Label129.Size = new System.Drawing.Size(400, 17);
            this.Label129.TabIndex = 2;
            this.Label129.Text = "Label129";
            // 
            // GroupBox130
            // 
            this.GroupBox130.Controls.Add(this.CheckBox131);
            this.GroupBox130.Controls.Add(this.Panel132);
            this.GroupBox130.Location = new System.Drawing.Point(6, 76);
            this.GroupBox130.Name = "GroupBox130";
            this.GroupBox130.Size = new System.Drawing.Size(548, 79);
            this.GroupBox130.TabIndex = 3;
            this.GroupBox130.Text = "GroupBox130";
            // 
            // CheckBox131
            // 
            this.CheckBox131.Location = new System.Drawing.Point(6, 20);
            this.CheckBox131.Name = "CheckBox131";
            this.CheckBox131.Size = new System.Drawing.Size(536, 21);
            this.CheckBox131.TabIndex = 0;
            this.CheckBox131.Text = "CheckBox131";
            this.CheckBox131.UseVisualStyleBackColor = true;
            // 
            // Panel132
            // 
            this.Panel132.Controls.Add(this.Label133);
            this.Panel132.Location = new System.Drawing.Point(6, 44);
            this.Panel132.Name = "Panel132";
            this.Panel132.Size = new System.Drawing.Size(536, 26);
            this.Panel132.TabIndex = 1;
            // 
            // Label133
            // 
            this.Label133.AutoSize = true;
            this.Label133.Location = new System.Drawing.Point(3, 3);
            this.Label133.Name = "Label133";
            this.Label133.Size = new System.Drawing.Size(400, 17);
            this.Label133.TabIndex = 0;
            this.Label133.Text = "Label133";
            // 
            // TabPage134
            // 
            this.TabPage134.Controls.Add(this.LinkLabel135);
            this.TabPage134.Controls.Add(this.CheckBox136);
            this.TabPage134.Controls.Add(this.GroupBox137);
            this.TabPage134.Controls.Add(this.GroupBox139);
            this.TabPage134.AutoScroll = true;
            this.TabPage134.Name = "TabPage134";
            this.TabPage134.TabIndex = 10;
            this.TabPage134.Text = "TabPage134";
            // 
            // LinkLabel135
            // 
            this.LinkLabel135.AutoSize = true;
            this.LinkLabel135.Location = new System.Drawing.Point(6, 6);
            this.LinkLabel135.Name = "LinkLabel135";
            this.LinkLabel135.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel135.TabIndex = 0;
            this.LinkLabel135.TabStop = true;
            this.LinkLabel135.Text = "LinkLabel135";
            this.LinkLabel135.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ConfigureIdMapping);
            // 
            // CheckBox136
            // 
            this.CheckBox136.Location = new System.Drawing.Point(6, 26);
            this.CheckBox136.Name = "CheckBox136";
            this.CheckBox136.Size = new System.Drawing.Size(548, 21);
            this.CheckBox136.TabIndex = 1;
            this.CheckBox136.Text = "CheckBox136";
            this.CheckBox136.UseVisualStyleBackColor = true;
            // 
            // GroupBox137
            // 
            this.GroupBox137.Controls.Add(this.Label138);
            this.GroupBox137.Location = new System.Drawing.Point(6, 50);
            this.GroupBox137.Name = "GroupBox137";
            this.GroupBox137.Size = new System.Drawing.Size(548, 46);
            this.GroupBox137.TabIndex = 2;
            this.GroupBox137.Text = "GroupBox137";
            // 
            // Label138
            // 
            this.Label138.AutoSize = true;
            this.Label138.Location = new System.Drawing.Point(6, 20);
            this.Label138.Name = "Label138";
            this.Label138.Size = new System.Drawing.Size(400, 17);
            this.Label138.TabIndex = 0;
            this.Label138.Text = "Label138";
            // 
            // GroupBox139
            // 
            this.GroupBox139.Controls.Add(this.CheckBox140);
            this.GroupBox139.Location = new System.Drawing.Point(6, 99);
            this.GroupBox139.Name = "GroupBox139";
            this.GroupBox139.Size = new System.Drawing.Size(548, 50);
            this.GroupBox139.TabIndex = 3;
            this.GroupBox139.Text = "GroupBox139";
            // 
            // CheckBox140
            // 
            this.CheckBox140.Location = new System.Drawing.Point(6, 20);
            this.CheckBox140.Name = "CheckBox140";
            this.CheckBox140.Size = new System.Drawing.Size(536, 21);
            this.CheckBox140.TabIndex = 0;
            this.CheckBox140.Text = "CheckBox140";
            this.CheckBox140.UseVisualStyleBackColor = true;
            // 
            // TabPage141
            // 
            this.TabPage141.Controls.Add(this.GroupBox142);
            this.TabPage141.Controls.Add(this.GroupBox147);
            this.TabPage141.AutoScroll = true;
            this.TabPage141.Name = "TabPage141";
            this.TabPage141.TabIndex = 11;
            this.TabPage141.Text = "TabPage141";
            // 
            // GroupBox142
            // 
            this.GroupBox142.Controls.Add(this.CheckBox143);
            this.GroupBox142.Controls.Add(this.CheckBox144);
            this.GroupBox142.Controls.Add(this.CheckBox145);
            this.GroupBox142.Controls.Add(this.CheckBox146);
            this.GroupBox142.Location = new System.Drawing.Point(6, 6);
            this.GroupBox142.Name = "GroupBox142";
            this.GroupBox142.Size = new System.Drawing.Size(548, 122);
            this.GroupBox142.TabIndex = 0;
            this.GroupBox142.Text = "GroupBox142";
            // 
            // CheckBox143
            // 
            this.CheckBox143.Location = new System.Drawing.Point(6, 20);
            this.CheckBox143.Name = "CheckBox143";
            this.CheckBox143.Size = new System.Drawing.Size(536, 21);
            this.CheckBox143.TabIndex = 0;
            this.CheckBox143.Text = "CheckBox143";
            this.CheckBox143.UseVisualStyleBackColor = true;
            this.CheckBox143.CheckedChanged += new System.EventHandler(this.chkSubSync2WebHookSecret_CheckedChanged);
            // 
            // CheckBox144
            // 
            this.CheckBox144.Location = new System.Drawing.Point(6, 44);
            this.CheckBox144.Name = "CheckBox144";
            this.CheckBox144.Size = new System.Drawing.Size(536, 21);
            this.CheckBox144.TabIndex = 1;
            this.CheckBox144.Text = "CheckBox144";
            this.CheckBox144.UseVisualStyleBackColor = true;
            this.CheckBox144.CheckedChanged += new System.EventHandler(this.cbAllegroWebHookSecret_CheckedChanged);
            // 
            // CheckBox145
            // 
            this.CheckBox145.Location = new System.Drawing.Point(6, 68);
            this.CheckBox145.Name = "CheckBox145";
            this.CheckBox145.Size = new System.Drawing.Size(536, 21);
            this.CheckBox145.TabIndex = 2;
            this.CheckBox145.Text = "CheckBox145";
            this.CheckBox145.UseVisualStyleBackColor = true;
            this.CheckBox145.CheckedChanged += new System.EventHandler(this.OnExclusiveCheckChanged);
            // 
            // CheckBox146
            // 
            this.CheckBox146.Location = new System.Drawing.Point(6, 92);
            this.CheckBox146.Name = "CheckBox146";
            this.CheckBox146.Size = new System.Drawing.Size(536, 21);
            this.CheckBox146.TabIndex = 3;
            this.CheckBox146.Text = "CheckBox146";
            this.CheckBox146.UseVisualStyleBackColor = true;
            this.CheckBox146.CheckedChanged += new System.EventHandler(this.OnExclusiveCheckChanged);
            // 
            // GroupBox147
            // 
            this.GroupBox147.Controls.Add(this.ComboBox148);
            this.GroupBox147.Controls.Add(this.Label149);
            this.GroupBox147.Controls.Add(this.LinkLabel150);
            this.GroupBox147.Controls.Add(this.TextBox151);
            this.GroupBox147.Controls.Add(this.Label152);
            this.GroupBox147.Controls.Add(this.CheckBox153);
            this.GroupBox147.Controls.Add(this.LinkLabel154);
            this.GroupBox147.Controls.Add(this.TextBox155);
            this.GroupBox147.Controls.Add(this.Label156);
            this.GroupBox147.Controls.Add(this.LinkLabel157);
            this.GroupBox147.Controls.Add(this.TextBox158);
            this.GroupBox147.Controls.Add(this.Label159);
            this.GroupBox147.Controls.Add(this.ComboBox160);
            this.GroupBox147.Controls.Add(this.Label161);
            this.GroupBox147.Controls.Add(this.ComboBox162);
            this.GroupBox147.Controls.Add(this.Label163);
            this.GroupBox147.Controls.Add(this.ComboBox164);
            this.GroupBox147.Controls.Add(this.Label165);
            this.GroupBox147.Controls.Add(this.ComboBox166);
            this.GroupBox147.Controls.Add(this.Label167);
            this.GroupBox147.Controls.Add(this.Label168);
            this.GroupBox147.Controls.Add(this.ComboBox169);
            this.GroupBox147.Controls.Add(this.CheckBox406);
            this.GroupBox147.Controls.Add(this.NumericUpDown407);
            this.GroupBox147.Controls.Add(this.CheckBox408);
            this.GroupBox147.Controls.Add(this.LinkLabel423);
            this.GroupBox147.Location = new System.Drawing.Point(6, 131);
            this.GroupBox147.Name = "GroupBox147";
            this.GroupBox147.Size = new System.Drawing.Size(548, 614);
            this.GroupBox147.TabIndex = 1;
            this.GroupBox147.Text = "GroupBox147";
            // 
            // ComboBox148
            // 
            this.ComboBox148.FormattingEnabled = true;
            this.ComboBox148.Location = new System.Drawing.Point(6, 20);
            this.ComboBox148.Name = "ComboBox148";
            this.ComboBox148.Size = new System.Drawing.Size(536, 23);
            this.ComboBox148.TabIndex = 0;
            // 
            // Label149
            // 
            this.Label149.AutoSize = true;
            this.Label149.Location = new System.Drawing.Point(6, 46);
            this.Label149.Name = "Label149";
            this.Label149.Size = new System.Drawing.Size(400, 17);
            this.Label149.TabIndex = 1;
            this.Label149.Text = "Label149";
            // 
            // LinkLabel150
            // 
            this.LinkLabel150.AutoSize = true;
            this.LinkLabel150.Location = new System.Drawing.Point(6, 66);
            this.LinkLabel150.Name = "LinkLabel150";
            this.LinkLabel150.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel150.TabIndex = 2;
            this.LinkLabel150.TabStop = true;
            this.LinkLabel150.Text = "LinkLabel150";
            this.LinkLabel150.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenNotesEditor);
            // 
            // TextBox151
            // 
            this.TextBox151.Location = new System.Drawing.Point(6, 86);
            this.TextBox151.Name = "TextBox151";
            this.TextBox151.Size = new System.Drawing.Size(536, 22);
            this.TextBox151.TabIndex = 3;
            // 
            // Label152
            // 
            this.Label152.AutoSize = true;
            this.Label152.Location = new System.Drawing.Point(6, 111);
            this.Label152.Name = "Label152";
            this.Label152.Size = new System.Drawing.Size(400, 17);
            this.Label152.TabIndex = 4;
            this.Label152.Text = "Label152";
            // 
            // CheckBox153
            // 
            this.CheckBox153.Location = new System.Drawing.Point(6, 131);
            this.CheckBox153.Name = "CheckBox153";
            this.CheckBox153.Size = new System.Drawing.Size(536, 21);
            this.CheckBox153.TabIndex = 5;
            this.CheckBox153.Text = "CheckBox153";
            this.CheckBox153.UseVisualStyleBackColor = true;
            // 
            // LinkLabel154
            // 
            this.LinkLabel154.AutoSize = true;
            this.LinkLabel154.Location = new System.Drawing.Point(6, 155);
            this.LinkLabel154.Name = "LinkLabel154";
            this.LinkLabel154.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel154.TabIndex = 6;
            this.LinkLabel154.TabStop = true;
            this.LinkLabel154.Text = "LinkLabel154";
            this.LinkLabel154.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenNotesEditor);
            // 
            // TextBox155
            // 
            this.TextBox155.Location = new System.Drawing.Point(6, 175);
            this.TextBox155.Name = "TextBox155";
            this.TextBox155.Size = new System.Drawing.Size(536, 22);
            this.TextBox155.TabIndex = 7;
            // 
            // Label156
            // 
            this.Label156.AutoSize = true;
            this.Label156.Location = new System.Drawing.Point(6, 200);
            this.Label156.Name = "Label156";
            this.Label156.Size = new System.Drawing.Size(400, 17);
            this.Label156.TabIndex = 8;
            this.Label156.Text = "Label156";
            // 
            // LinkLabel157
            // 
            this.LinkLabel157.AutoSize = true;
            this.LinkLabel157.Location = new System.Drawing.Point(6, 220);
            this.LinkLabel157.Name = "LinkLabel157";
            this.LinkLabel157.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel157.TabIndex = 9;
            this.LinkLabel157.TabStop = true;
            this.LinkLabel157.Text = "LinkLabel157";
            this.LinkLabel157.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenNotesEditor);
            // 
            // TextBox158
            // 
            this.TextBox158.Location = new System.Drawing.Point(6, 240);
            this.TextBox158.Name = "TextBox158";
            this.TextBox158.Size = new System.Drawing.Size(536, 22);
            this.TextBox158.TabIndex = 10;
            // 
            // Label159
            // 
            this.Label159.AutoSize = true;
            this.Label159.Location = new System.Drawing.Point(6, 265);
            this.Label159.Name = "Label159";
            this.Label159.Size = new System.Drawing.Size(400, 17);
            this.Label159.TabIndex = 11;
            this.Label159.Text = "Label159";
            // 
            // ComboBox160
            // 
            this.ComboBox160.FormattingEnabled = true;
            this.ComboBox160.Location = new System.Drawing.Point(6, 285);
            this.ComboBox160.Name = "ComboBox160";
            this.ComboBox160.Size = new System.Drawing.Size(536, 23);
            this.ComboBox160.TabIndex = 12;
            // 
            // Label161
            // 
            this.Label161.AutoSize = true;
            this.Label161.Location = new System.Drawing.Point(6, 311);
            this.Label161.Name = "Label161";
            this.Label161.Size = new System.Drawing.Size(400, 17);
            this.Label161.TabIndex = 13;
            this.Label161.Text = "Label161";
            // 
            // ComboBox162
            // 
            this.ComboBox162.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox162.FormattingEnabled = true;
            this.ComboBox162.Location = new System.Drawing.Point(6, 331);
            this.ComboBox162.Name = "ComboBox162";
            this.ComboBox162.Size = new System.Drawing.Size(536, 23);
            this.ComboBox162.TabIndex = 14;
            // 
            // Label163
            // 
            this.Label163.AutoSize = true;
            this.Label163.Location = new System.Drawing.Point(6, 357);
            this.Label163.Name = "Label163";
            this.Label163.Size = new System.Drawing.Size(400, 17);
            this.Label163.TabIndex = 15;
            this.Label163.Text = "Label163";
            // 
            // ComboBox164
            // 
            this.ComboBox164.FormattingEnabled = true;
            this.ComboBox164.Location = new System.Drawing.Point(6, 377);
            this.ComboBox164.Name = "ComboBox164";
            this.ComboBox164.Size = new System.Drawing.Size(536, 23);
            this.ComboBox164.TabIndex = 16;
            // 
            // Label165
            // 
            this.Label165.AutoSize = true;
            this.Label165.Location = new System.Drawing.Point(6, 403);
            this.Label165.Name = "Label165";
            this.Label165.Size = new System.Drawing.Size(400, 17);
            this.Label165.TabIndex = 17;
            this.Label165.Text = "Label165";
            // 
            // ComboBox166
            // 
            this.ComboBox166.FormattingEnabled = true;
            this.ComboBox166.Location = new System.Drawing.Point(6, 423);
            this.ComboBox166.Name = "ComboBox166";
            this.ComboBox166.Size = new System.Drawing.Size(536, 23);
            this.ComboBox166.TabIndex = 18;
            // 
            // Label167
            // 
            this.Label167.AutoSize = true;
            this.Label167.Location = new System.Drawing.Point(6, 449);
            this.Label167.Name = "Label167";
            this.Label167.Size = new System.Drawing.Size(400, 17);
            this.Label167.TabIndex = 19;
            this.Label167.Text = "Label167";
            // 
            // Label168
            // 
            this.Label168.AutoSize = true;
            this.Label168.Location = new System.Drawing.Point(6, 469);
            this.Label168.Name = "Label168";
            this.Label168.Size = new System.Drawing.Size(400, 17);
            this.Label168.TabIndex = 20;
            this.Label168.Text = "Label168";
            // 
            // ComboBox169
            // 
            this.ComboBox169.FormattingEnabled = true;
            this.ComboBox169.Location = new System.Drawing.Point(6, 489);
            this.ComboBox169.Name = "ComboBox169";
            this.ComboBox169.Size = new System.Drawing.Size(536, 23);
            this.ComboBox169.TabIndex = 21;
            // 
            // TabPage170
            // 
            this.TabPage170.Controls.Add(this.GroupBox171);
            this.TabPage170.AutoScroll = true;
            this.TabPage170.Name = "TabPage170";
            this.TabPage170.TabIndex = 2;
            this.TabPage170.Text = "TabPage170";
            // 
            // GroupBox171
            // 
            this.GroupBox171.Controls.Add(this.Label172);
            this.GroupBox171.Controls.Add(this.Panel173);
            this.GroupBox171.Controls.Add(this.CheckBox178);
            this.GroupBox171.Location = new System.Drawing.Point(6, 6);
            this.GroupBox171.Name = "GroupBox171";
            this.GroupBox171.Size = new System.Drawing.Size(548, 232);
            this.GroupBox171.TabIndex = 0;
            this.GroupBox171.Text = "GroupBox171";
            // 
            // Label172
            // 
            this.Label172.AutoSize = true;
            this.Label172.Location = new System.Drawing.Point(6, 20);
            this.Label172.Name = "Label172";
            this.Label172.Size = new System.Drawing.Size(400, 17);
            this.Label172.TabIndex = 0;
            this.Label172.Text = "Label172";
            // 
            // Panel173
            // 
            this.Panel173.Controls.Add(this.DataGridView174);
            this.Panel173.Location = new System.Drawing.Point(6, 40);
            this.Panel173.Name = "Panel173";
            this.Panel173.Size = new System.Drawing.Size(536, 159);
            this.Panel173.TabIndex = 1;
            // 
            // DataGridView174
            // 
            this.DataGridView174.AllowUserToAddRows = false;
            this.DataGridView174.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView174.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.DataGridViewTextBoxColumn175, this.DataGridViewTextBoxColumn176, this.DataGridViewTextBoxColumn177 });
            this.DataGridView174.ContextMenuStrip = this.MainContextMenu;
            this.DataGridView174.MultiSelect = false;
            this.DataGridView174.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView174.Location = new System.Drawing.Point(3, 3);
            this.DataGridView174.Name = "DataGridView174";
            this.DataGridView174.Size = new System.Drawing.Size(530, 150);
            this.DataGridView174.TabIndex = 0;
            this.DataGridView174.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnGridDataError);
            // 
            // DataGridViewTextBoxColumn175
            // 
            this.DataGridViewTextBoxColumn175.HeaderText = "DataGridViewTextBoxColumn175";
            this.DataGridViewTextBoxColumn175.Name = "DataGridViewTextBoxColumn175";
            this.DataGridViewTextBoxColumn175.ReadOnly = true;
            this.DataGridViewTextBoxColumn175.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // DataGridViewTextBoxColumn176
            // 
            this.DataGridViewTextBoxColumn176.HeaderText = "DataGridViewTextBoxColumn176";
            this.DataGridViewTextBoxColumn176.Name = "DataGridViewTextBoxColumn176";
            this.DataGridViewTextBoxColumn176.ReadOnly = true;
            this.DataGridViewTextBoxColumn176.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // DataGridViewTextBoxColumn177
            // 
            this.DataGridViewTextBoxColumn177.HeaderText = "DataGridViewTextBoxColumn177";
            this.DataGridViewTextBoxColumn177.Name = "bsMapping";
            this.DataGridViewTextBoxColumn177.ReadOnly = true;
            this.DataGridViewTextBoxColumn177.Visible = false;
            // 
            // CheckBox178
            // 
            this.CheckBox178.Location = new System.Drawing.Point(6, 202);
            this.CheckBox178.Name = "CheckBox178";
            this.CheckBox178.Size = new System.Drawing.Size(536, 21);
            this.CheckBox178.TabIndex = 2;
            this.CheckBox178.Text = "CheckBox178";
            this.CheckBox178.UseVisualStyleBackColor = true;
            this.CheckBox178.CheckedChanged += new System.EventHandler(this.UpdateStockPanelVisibility);
            // 
            // TabPage179
            // 
            this.TabPage179.Controls.Add(this.Panel180);
            this.TabPage179.Controls.Add(this.Panel184);
            this.TabPage179.Controls.Add(this.GroupBox188);
            this.TabPage179.AutoScroll = true;
            this.TabPage179.Name = "TabPage179";
            this.TabPage179.TabIndex = 3;
            this.TabPage179.Text = "TabPage179";
            // 
            // Panel180
            // 
            this.Panel180.Controls.Add(this.Label181);
            this.Panel180.Controls.Add(this.TextBox182);
            this.Panel180.Controls.Add(this.LinkLabel183);
            this.Panel180.Location = new System.Drawing.Point(6, 6);
            this.Panel180.Name = "Panel180";
            this.Panel180.Size = new System.Drawing.Size(548, 71);
            this.Panel180.TabIndex = 0;
            // 
            // Label181
            // 
            this.Label181.AutoSize = true;
            this.Label181.Location = new System.Drawing.Point(3, 3);
            this.Label181.Name = "Label181";
            this.Label181.Size = new System.Drawing.Size(400, 17);
            this.Label181.TabIndex = 0;
            this.Label181.Text = "Label181";
            // 
            // TextBox182
            // 
            this.TextBox182.Location = new System.Drawing.Point(3, 23);
            this.TextBox182.Name = "TextBox182";
            this.TextBox182.Size = new System.Drawing.Size(542, 22);
            this.TextBox182.TabIndex = 1;
            // 
            // LinkLabel183
            // 
            this.LinkLabel183.AutoSize = true;
            this.LinkLabel183.Location = new System.Drawing.Point(3, 48);
            this.LinkLabel183.Name = "LinkLabel183";
            this.LinkLabel183.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel183.TabIndex = 2;
            this.LinkLabel183.TabStop = true;
            this.LinkLabel183.Text = "LinkLabel183";
            // 
            // Panel184
            // 
            this.Panel184.Controls.Add(this.TextBox185);
            this.Panel184.Controls.Add(this.CheckedListBox186);
            this.Panel184.Controls.Add(this.Button187);
            this.Panel184.Location = new System.Drawing.Point(6, 80);
            this.Panel184.Name = "Panel184";
            this.Panel184.Size = new System.Drawing.Size(548, 156);
            this.Panel184.TabIndex = 1;
            // 
            // TextBox185
            // 
            this.TextBox185.Location = new System.Drawing.Point(3, 3);
            this.TextBox185.Name = "TextBox185";
            this.TextBox185.Size = new System.Drawing.Size(542, 22);
            this.TextBox185.TabIndex = 0;
            // 
            // CheckedListBox186
            // 
            this.CheckedListBox186.CheckOnClick = true;
            this.CheckedListBox186.Location = new System.Drawing.Point(3, 28);
            this.CheckedListBox186.Name = "CheckedListBox186";
            this.CheckedListBox186.Size = new System.Drawing.Size(542, 94);
            this.CheckedListBox186.TabIndex = 1;
            // 
            // Button187
            // 
            this.Button187.Location = new System.Drawing.Point(3, 125);
            this.Button187.Name = "Button187";
            this.Button187.Size = new System.Drawing.Size(160, 25);
            this.Button187.TabIndex = 2;
            this.Button187.Text = "Button187";
            this.Button187.UseVisualStyleBackColor = true;
            this.Button187.Click += new System.EventHandler(this.LoadCheckedItems);
            // 
            // GroupBox188
            // 
            this.GroupBox188.Controls.Add(this.CheckBox189);
            this.GroupBox188.Location = new System.Drawing.Point(6, 239);
            this.GroupBox188.Name = "GroupBox188";
            this.GroupBox188.Size = new System.Drawing.Size(548, 50);
            this.GroupBox188.TabIndex = 2;
            this.GroupBox188.Text = "GroupBox188";
            // 
            // CheckBox189
            // 
            this.CheckBox189.Location = new System.Drawing.Point(6, 20);
            this.CheckBox189.Name = "CheckBox189";
            this.CheckBox189.Size = new System.Drawing.Size(536, 21);
            this.CheckBox189.TabIndex = 0;
            this.CheckBox189.Text = "CheckBox189";
            this.CheckBox189.UseVisualStyleBackColor = true;
            this.CheckBox189.CheckedChanged += new System.EventHandler(this.UpdateTestPanelVisibility);
            // 
            // TabPage190
            // 
            this.TabPage190.AutoScroll = true;
            this.TabPage190.Name = "TabPage190";
            this.TabPage190.TabIndex = 1;
            this.TabPage190.Text = "TabPage190";
            this.TabPage190.Enter += new System.EventHandler(this.OnNoOpRefresh);
            // 
            // TabPage191
            // 
            this.TabPage191.Controls.Add(this.Button192);
            this.TabPage191.Controls.Add(this.GroupBox193);
            this.TabPage191.Controls.Add(this.GroupBox205);
            this.TabPage191.Controls.Add(this.GroupBox231);
            this.TabPage191.Controls.Add(this.GroupBox237);
            this.TabPage191.AutoScroll = true;
            this.TabPage191.Name = "TabPage191";
            this.TabPage191.TabIndex = 0;
            this.TabPage191.Text = "TabPage191";
            // 
            // Button192
            // 
            this.Button192.Location = new System.Drawing.Point(6, 6);
            this.Button192.Name = "Button192";
            this.Button192.Size = new System.Drawing.Size(160, 25);
            this.Button192.TabIndex = 0;
            this.Button192.Text = "Button192";
            this.Button192.UseVisualStyleBackColor = true;
            this.Button192.Click += new System.EventHandler(this.BeginLoad);
            // 
            // GroupBox193
            // 
            this.GroupBox193.Controls.Add(this.Panel200);
            this.GroupBox193.Controls.Add(this.Panel194);
            this.GroupBox193.Location = new System.Drawing.Point(6, 34);
            this.GroupBox193.MaximumSize = new System.Drawing.Size(548, 250);
            this.GroupBox193.MinimumSize = new System.Drawing.Size(548, 126);
            this.GroupBox193.Name = "GroupBox193";
            this.GroupBox193.Size = new System.Drawing.Size(548, 250);
            this.GroupBox193.TabIndex = 1;
            this.GroupBox193.Text = "GroupBox193";
            // 
            // Panel194
            // 
            this.Panel194.Controls.Add(this.Label195);
            this.Panel194.Controls.Add(this.CheckBox196);
            this.Panel194.Controls.Add(this.ComboBox197);
            this.Panel194.Controls.Add(this.Label198);
            this.Panel194.Controls.Add(this.TextBox199);
            this.Panel194.Location = new System.Drawing.Point(6, 120);
            this.Panel194.Name = "Panel194";
            this.Panel194.Size = new System.Drawing.Size(536, 121);
            this.Panel194.TabIndex = 1;
            // 
            // Label195
            // 
            this.Label195.AutoSize = true;
            this.Label195.Location = new System.Drawing.Point(3, 3);
            this.Label195.Name = "Label195";
            this.Label195.Size = new System.Drawing.Size(400, 17);
            this.Label195.TabIndex = 0;
            this.Label195.Text = "Label195";
            // 
            // CheckBox196
            // 
            this.CheckBox196.Location = new System.Drawing.Point(3, 23);
            this.CheckBox196.Name = "CheckBox196";
            this.CheckBox196.Size = new System.Drawing.Size(530, 21);
            this.CheckBox196.TabIndex = 1;
            this.CheckBox196.Text = "CheckBox196";
            this.CheckBox196.UseVisualStyleBackColor = true;
            this.CheckBox196.CheckedChanged += new System.EventHandler(this.UpdateStoreTabEnabled);
            // 
            // ComboBox197
            // 
            this.ComboBox197.FormattingEnabled = true;
            this.ComboBox197.Location = new System.Drawing.Point(3, 47);
            this.ComboBox197.Name = "ComboBox197";
            this.ComboBox197.Size = new System.Drawing.Size(530, 23);
            this.ComboBox197.TabIndex = 2;
            this.ComboBox197.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // Label198
            // 
            this.Label198.AutoSize = true;
            this.Label198.Location = new System.Drawing.Point(3, 73);
            this.Label198.Name = "Label198";
            this.Label198.Size = new System.Drawing.Size(400, 17);
            this.Label198.TabIndex = 3;
            this.Label198.Text = "Label198";
            // 
            // TextBox199
            // 
            this.TextBox199.Location = new System.Drawing.Point(3, 93);
            this.TextBox199.Name = "TextBox199";
            this.TextBox199.Size = new System.Drawing.Size(530, 22);
            this.TextBox199.TabIndex = 4;
            this.TextBox199.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // Panel200
            // 
            this.Panel200.Controls.Add(this.Label201);
            this.Panel200.Controls.Add(this.Label202);
            this.Panel200.Controls.Add(this.ComboBox203);
            this.Panel200.Controls.Add(this.TextBox204);
            this.Panel200.Location = new System.Drawing.Point(6, 20);
            this.Panel200.Name = "Panel200";
            this.Panel200.Size = new System.Drawing.Size(536, 97);
            this.Panel200.TabIndex = 0;
            // 
            // Label201
            // 
            this.Label201.AutoSize = true;
            this.Label201.Location = new System.Drawing.Point(3, 3);
            this.Label201.Name = "Label201";
            this.Label201.Size = new System.Drawing.Size(400, 17);
            this.Label201.TabIndex = 0;
            this.Label201.Text = "Label201";
            // 
            // Label202
            // 
            this.Label202.AutoSize = true;
            this.Label202.Location = new System.Drawing.Point(3, 23);
            this.Label202.Name = "Label202";
            this.Label202.Size = new System.Drawing.Size(400, 17);
            this.Label202.TabIndex = 1;
            this.Label202.Text = "Label202";
            // 
            // ComboBox203
            // 
            this.ComboBox203.FormattingEnabled = true;
            this.ComboBox203.Location = new System.Drawing.Point(3, 43);
            this.ComboBox203.Name = "ComboBox203";
            this.ComboBox203.Size = new System.Drawing.Size(530, 23);
            this.ComboBox203.TabIndex = 2;
            this.ComboBox203.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // TextBox204
            // 
            this.TextBox204.Location = new System.Drawing.Point(3, 69);
            this.TextBox204.Name = "TextBox204";
            this.TextBox204.UseSystemPasswordChar = true;
            this.TextBox204.Size = new System.Drawing.Size(530, 22);
            this.TextBox204.TabIndex = 3;
            this.TextBox204.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // GroupBox205
            // 
            this.GroupBox205.Controls.Add(this.Label206);
            this.GroupBox205.Controls.Add(this.ComboBox207);
            this.GroupBox205.Controls.Add(this.RadioButton208);
            this.GroupBox205.Controls.Add(this.RadioButton209);
            this.GroupBox205.Controls.Add(this.Panel210);
            this.GroupBox205.Controls.Add(this.Button215);
            this.GroupBox205.Controls.Add(this.Button216);
            this.GroupBox205.Controls.Add(this.TextBox217);
            this.GroupBox205.Controls.Add(this.Label218);
            this.GroupBox205.Controls.Add(this.CheckBox219);
            this.GroupBox205.Controls.Add(this.ComboBox220);
            this.GroupBox205.Controls.Add(this.Label221);
            this.GroupBox205.Controls.Add(this.Button222);
            this.GroupBox205.Controls.Add(this.CheckBox223);
            this.GroupBox205.Controls.Add(this.ComboBox224);
            this.GroupBox205.Controls.Add(this.Label225);
            this.GroupBox205.Controls.Add(this.CheckBox226);
            this.GroupBox205.Controls.Add(this.LinkLabel227);
            this.GroupBox205.Controls.Add(this.ComboBox228);
            this.GroupBox205.Controls.Add(this.CheckBox229);
            this.GroupBox205.Controls.Add(this.CheckBox230);
            this.GroupBox205.Location = new System.Drawing.Point(6, 287);
            this.GroupBox205.Name = "GroupBox205";
            this.GroupBox205.Size = new System.Drawing.Size(548, 606);
            this.GroupBox205.TabIndex = 2;
            this.GroupBox205.Text = "GroupBox205";
            // 
            // Label206
            // 
            this.Label206.AutoSize = true;
            this.Label206.Location = new System.Drawing.Point(6, 20);
            this.Label206.Name = "Label206";
            this.Label206.Size = new System.Drawing.Size(400, 17);
            this.Label206.TabIndex = 0;
            this.Label206.Text = "Label206";
            // 
            // ComboBox207
            // 
            this.ComboBox207.FormattingEnabled = true;
            this.ComboBox207.Location = new System.Drawing.Point(6, 40);
            this.ComboBox207.Name = "ComboBox207";
            this.ComboBox207.Size = new System.Drawing.Size(536, 23);
            this.ComboBox207.TabIndex = 1;
            this.ComboBox207.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // RadioButton208
            // 
            this.RadioButton208.Location = new System.Drawing.Point(6, 66);
            this.RadioButton208.Name = "RadioButton208";
            this.RadioButton208.Size = new System.Drawing.Size(536, 21);
            this.RadioButton208.TabIndex = 2;
            this.RadioButton208.Text = "RadioButton208";
            this.RadioButton208.UseVisualStyleBackColor = true;
            this.RadioButton208.CheckedChanged += new System.EventHandler(this.UpdateStoreControls);
            // 
            // RadioButton209
            // 
            this.RadioButton209.Location = new System.Drawing.Point(6, 90);
            this.RadioButton209.Name = "RadioButton209";
            this.RadioButton209.Size = new System.Drawing.Size(536, 21);
            this.RadioButton209.TabIndex = 3;
            this.RadioButton209.Text = "RadioButton209";
            this.RadioButton209.UseVisualStyleBackColor = true;
            this.RadioButton209.CheckedChanged += new System.EventHandler(this.UpdateStoreControls);
            // 
            // Panel210
            // 
            this.Panel210.Controls.Add(this.TextBox211);
            this.Panel210.Controls.Add(this.Label212);
            this.Panel210.Controls.Add(this.TextBox213);
            this.Panel210.Controls.Add(this.Label214);
            this.Panel210.Location = new System.Drawing.Point(6, 114);
            this.Panel210.Name = "Panel210";
            this.Panel210.Size = new System.Drawing.Size(536, 96);
            this.Panel210.TabIndex = 4;
            // 
            // TextBox211
            // 
            this.TextBox211.Location = new System.Drawing.Point(3, 3);
            this.TextBox211.Name = "TextBox211";
            this.TextBox211.UseSystemPasswordChar = true;
            this.TextBox211.Size = new System.Drawing.Size(530, 22);
            this.TextBox211.TabIndex = 0;
            this.TextBox211.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // Label212
            // 
            this.Label212.AutoSize = true;
            this.Label212.Location = new System.Drawing.Point(3, 28);
            this.Label212.Name = "Label212";
            this.Label212.Size = new System.Drawing.Size(400, 17);
            this.Label212.TabIndex = 1;
            this.Label212.Text = "Label212";
            // 
            // TextBox213
            // 
            this.TextBox213.Location = new System.Drawing.Point(3, 48);
            this.TextBox213.Name = "TextBox213";
            this.TextBox213.Size = new System.Drawing.Size(530, 22);
            this.TextBox213.TabIndex = 2;
            this.TextBox213.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // Label214
            // 
            this.Label214.AutoSize = true;
            this.Label214.Location = new System.Drawing.Point(3, 73);
            this.Label214.Name = "Label214";
            this.Label214.Size = new System.Drawing.Size(400, 17);
            this.Label214.TabIndex = 3;
            this.Label214.Text = "Label214";
            // 
            // Button215
            // 
            this.Button215.Location = new System.Drawing.Point(6, 213);
            this.Button215.Name = "Button215";
            this.Button215.Size = new System.Drawing.Size(160, 25);
            this.Button215.TabIndex = 5;
            this.Button215.Text = "Button215";
            this.Button215.UseVisualStyleBackColor = true;
            this.Button215.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // Button216
            // 
            this.Button216.Location = new System.Drawing.Point(6, 241);
            this.Button216.Name = "Button216";
            this.Button216.Size = new System.Drawing.Size(160, 25);
            this.Button216.TabIndex = 6;
            this.Button216.Text = "Button216";
            this.Button216.UseVisualStyleBackColor = true;
            this.Button216.Click += new System.EventHandler(this.SaveAsync);
            // 
            // TextBox217
            // 
            this.TextBox217.Location = new System.Drawing.Point(6, 269);
            this.TextBox217.Name = "TextBox217";
            this.TextBox217.Size = new System.Drawing.Size(536, 22);
            this.TextBox217.TabIndex = 7;
            this.TextBox217.TextChanged += new System.EventHandler(this.OnSettingsChanged);
            // 
            // Label218
            // 
            this.Label218.AutoSize = true;
            this.Label218.Location = new System.Drawing.Point(6, 294);
            this.Label218.Name = "Label218";
            this.Label218.Size = new System.Drawing.Size(400, 17);
            this.Label218.TabIndex = 8;
            this.Label218.Text = "Label218";
            // 
            // CheckBox219
            // 
            this.CheckBox219.Location = new System.Drawing.Point(6, 314);
            this.CheckBox219.Name = "CheckBox219";
            this.CheckBox219.Size = new System.Drawing.Size(536, 21);
            this.CheckBox219.TabIndex = 9;
            this.CheckBox219.Text = "CheckBox219";
            this.CheckBox219.UseVisualStyleBackColor = true;
            this.CheckBox219.CheckedChanged += new System.EventHandler(this.WarnIfNotConfigured);
            // 
            // ComboBox220
            // 
            this.ComboBox220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox220.FormattingEnabled = true;
            this.ComboBox220.Location = new System.Drawing.Point(6, 338);
            this.ComboBox220.Name = "ComboBox220";
            this.ComboBox220.Size = new System.Drawing.Size(536, 23);
            this.ComboBox220.TabIndex = 10;
            // 
            // Label221
            // 
            this.Label221.AutoSize = true;
            this.Label221.Location = new System.Drawing.Point(6, 364);
            this.Label221.Name = "Label221";
            this.Label221.Size = new System.Drawing.Size(400, 17);
            this.Label221.TabIndex = 11;
            this.Label221.Text = "Label221";
            // 
            // Button222
            // 
            this.Button222.Location = new System.Drawing.Point(6, 384);
            this.Button222.Name = "Button222";
            this.Button222.Size = new System.Drawing.Size(160, 25);
            this.Button222.TabIndex = 12;
            this.Button222.Text = "Button222";
            this.Button222.UseVisualStyleBackColor = true;
            this.Button222.Click += new System.EventHandler(this.BeginSave);
            // 
            // CheckBox223
            // 
            this.CheckBox223.Location = new System.Drawing.Point(6, 412);
            this.CheckBox223.Name = "CheckBox223";
            this.CheckBox223.Size = new System.Drawing.Size(536, 21);
            this.CheckBox223.TabIndex = 13;
            this.CheckBox223.Text = "CheckBox223";
            this.CheckBox223.UseVisualStyleBackColor = true;
            // 
            // ComboBox224
            // 
            this.ComboBox224.FormattingEnabled = true;
            this.ComboBox224.Location = new System.Drawing.Point(6, 436);
            this.ComboBox224.Name = "ComboBox224";
            this.ComboBox224.Size = new System.Drawing.Size(536, 23);
            this.ComboBox224.TabIndex = 14;
            // 
            // Label225
            // 
            this.Label225.AutoSize = true;
            this.Label225.Location = new System.Drawing.Point(6, 462);
            this.Label225.Name = "Label225";
            this.Label225.Size = new System.Drawing.Size(400, 17);
            this.Label225.TabIndex = 15;
            this.Label225.Text = "Label225";
            // 
            // CheckBox226
            // 
            this.CheckBox226.Location = new System.Drawing.Point(6, 482);
            this.CheckBox226.Name = "CheckBox226";
            this.CheckBox226.Size = new System.Drawing.Size(536, 21);
            this.CheckBox226.TabIndex = 16;
            this.CheckBox226.Text = "CheckBox226";
            this.CheckBox226.UseVisualStyleBackColor = true;
            // 
            // LinkLabel227
            // 
            this.LinkLabel227.AutoSize = true;
            this.LinkLabel227.Location = new System.Drawing.Point(6, 506);
            this.LinkLabel227.Name = "LinkLabel227";
            this.LinkLabel227.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel227.TabIndex = 17;
            this.LinkLabel227.TabStop = true;
            this.LinkLabel227.Text = "LinkLabel227";
            this.LinkLabel227.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowNexoOptions);
            // 
            // ComboBox228
            // 
            this.ComboBox228.FormattingEnabled = true;
            this.ComboBox228.Location = new System.Drawing.Point(6, 526);
            this.ComboBox228.Name = "ComboBox228";
            this.ComboBox228.Size = new System.Drawing.Size(536, 23);
            this.ComboBox228.TabIndex = 18;
            this.ComboBox228.DropDown += new System.EventHandler(this.PopulateOrderStatusCombo);
            // 
            // CheckBox229
            // 
            this.CheckBox229.Location = new System.Drawing.Point(6, 552);
            this.CheckBox229.Name = "CheckBox229";
            this.CheckBox229.Size = new System.Drawing.Size(536, 21);
            this.CheckBox229.TabIndex = 19;
            this.CheckBox229.Text = "CheckBox229";
            this.CheckBox229.UseVisualStyleBackColor = true;
            // 
            // CheckBox230
            // 
            this.CheckBox230.Location = new System.Drawing.Point(6, 576);
            this.CheckBox230.Name = "CheckBox230";
            this.CheckBox230.Size = new System.Drawing.Size(536, 21);
            this.CheckBox230.TabIndex = 20;
            this.CheckBox230.Text = "CheckBox230";
            this.CheckBox230.UseVisualStyleBackColor = true;
            // 
            // GroupBox231
            // 
            this.GroupBox231.Controls.Add(this.ComboBox232);
            this.GroupBox231.Controls.Add(this.Label233);
            this.GroupBox231.Controls.Add(this.ComboBox234);
            this.GroupBox231.Controls.Add(this.Label235);
            this.GroupBox231.Controls.Add(this.Panel236);
            this.GroupBox231.Location = new System.Drawing.Point(6, 896);
            this.GroupBox231.Name = "GroupBox231";
            this.GroupBox231.Size = new System.Drawing.Size(548, 127);
            this.GroupBox231.TabIndex = 3;
            this.GroupBox231.Text = "GroupBox231";
            // 
            // ComboBox232
            // 
            this.ComboBox232.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox232.FormattingEnabled = true;
            this.ComboBox232.Location = new System.Drawing.Point(6, 20);
            this.ComboBox232.Name = "ComboBox232";
            this.ComboBox232.Size = new System.Drawing.Size(536, 23);
            this.ComboBox232.TabIndex = 0;
            // 
            // Label233
            // 
            this.Label233.AutoSize = true;
            this.Label233.Location = new System.Drawing.Point(6, 46);
            this.Label233.Name = "Label233";
            this.Label233.Size = new System.Drawing.Size(400, 17);
            this.Label233.TabIndex = 1;
            this.Label233.Text = "Label233";
            // 
            // ComboBox234
            // 
            this.ComboBox234.FormattingEnabled = true;
            this.ComboBox234.Location = new System.Drawing.Point(6, 66);
            this.ComboBox234.Name = "ComboBox234";
            this.ComboBox234.Size = new System.Drawing.Size(536, 23);
            this.ComboBox234.TabIndex = 2;
            // 
            // Label235
            // 
            this.Label235.AutoSize = true;
            this.Label235.Location = new System.Drawing.Point(6, 92);
            this.Label235.Name = "Label235";
            this.Label235.Size = new System.Drawing.Size(400, 17);
            this.Label235.TabIndex = 3;
            this.Label235.Text = "Label235";
            // 
            // Panel236
            // 
            this.Panel236.Location = new System.Drawing.Point(6, 112);
            this.Panel236.Name = "Panel236";
            this.Panel236.Size = new System.Drawing.Size(536, 6);
            this.Panel236.TabIndex = 4;
            // 
            // GroupBox237
            // 
            this.GroupBox237.Controls.Add(this.Panel238);
            this.GroupBox237.Location = new System.Drawing.Point(6, 1026);
            this.GroupBox237.Name = "GroupBox237";
            this.GroupBox237.Size = new System.Drawing.Size(548, 74);
            this.GroupBox237.TabIndex = 4;
            this.GroupBox237.Text = "GroupBox237";
            // 
            // Panel238
            // 
            this.Panel238.Controls.Add(this.PictureBox239);
            this.Panel238.Controls.Add(this.Label240);
            this.Panel238.Location = new System.Drawing.Point(6, 20);
            this.Panel238.Name = "Panel238";
            this.Panel238.Size = new System.Drawing.Size(536, 45);
            this.Panel238.TabIndex = 0;
            // 
            // PictureBox239
            // 
            this.PictureBox239.Location = new System.Drawing.Point(3, 3);
            this.PictureBox239.Name = "PictureBox239";
            this.PictureBox239.Size = new System.Drawing.Size(16, 16);
            this.PictureBox239.TabIndex = 0;
            this.PictureBox239.TabStop = false;
            this.PictureBox239.Click += new System.EventHandler(this.OnNoOpClick);
            // 
            // Label240
            // 
            this.Label240.AutoSize = true;
            this.Label240.Location = new System.Drawing.Point(3, 22);
            this.Label240.Name = "Label240";
            this.Label240.Size = new System.Drawing.Size(400, 17);
            this.Label240.TabIndex = 1;
            this.Label240.Text = "Label240";
            // 
            // TabPage241
            // 
            this.TabPage241.Controls.Add(this.GroupBox242);
            this.TabPage241.Controls.Add(this.GroupBox278);
            this.TabPage241.Controls.Add(this.GroupBox282);
            this.TabPage241.Controls.Add(this.GroupBox290);
            this.TabPage241.Controls.Add(this.GroupBox295);
            this.TabPage241.Controls.Add(this.GroupBox300);
            this.TabPage241.AutoScroll = true;
            this.TabPage241.Name = "TabPage241";
            this.TabPage241.TabIndex = 12;
            this.TabPage241.Text = "TabPage241";
            // 
            // GroupBox242
            // 
            this.GroupBox242.Controls.Add(this.CheckBox243);
            this.GroupBox242.Controls.Add(this.Panel244);
            this.GroupBox242.Controls.Add(this.Panel256);
            this.GroupBox242.Controls.Add(this.Panel261);
            this.GroupBox242.Location = new System.Drawing.Point(6, 6);
            this.GroupBox242.Name = "GroupBox242";
            this.GroupBox242.Size = new System.Drawing.Size(548, 531);
            this.GroupBox242.TabIndex = 0;
            this.GroupBox242.Text = "GroupBox242";
            // 
            // CheckBox243
            // 
            this.CheckBox243.Location = new System.Drawing.Point(6, 20);
            this.CheckBox243.Name = "CheckBox243";
            this.CheckBox243.Size = new System.Drawing.Size(536, 21);
            this.CheckBox243.TabIndex = 0;
            this.CheckBox243.Text = "CheckBox243";
            this.CheckBox243.UseVisualStyleBackColor = true;
            // 
            // Panel244
            // 
            this.Panel244.Controls.Add(this.Label245);
            this.Panel244.Controls.Add(this.Label246);
            this.Panel244.Controls.Add(this.PictureBox247);
            this.Panel244.Controls.Add(this.LinkLabel248);
            this.Panel244.Controls.Add(this.ComboBox249);
            this.Panel244.Controls.Add(this.Label250);
            this.Panel244.Controls.Add(this.LinkLabel251);
            this.Panel244.Controls.Add(this.ComboBox252);
            this.Panel244.Controls.Add(this.Label253);
            this.Panel244.Controls.Add(this.CheckBox254);
            this.Panel244.Controls.Add(this.CheckBox255);
            this.Panel244.Location = new System.Drawing.Point(6, 44);
            this.Panel244.Name = "Panel244";
            this.Panel244.Size = new System.Drawing.Size(536, 245);
            this.Panel244.TabIndex = 1;
            // 
            // Label245
            // 
            this.Label245.AutoSize = true;
            this.Label245.Location = new System.Drawing.Point(3, 3);
            this.Label245.Name = "Label245";
            this.Label245.Size = new System.Drawing.Size(400, 17);
            this.Label245.TabIndex = 0;
            this.Label245.Text = "Label245";
            // 
            // Label246
            // 
            this.Label246.AutoSize = true;
            this.Label246.Location = new System.Drawing.Point(3, 23);
            this.Label246.Name = "Label246";
            this.Label246.Size = new System.Drawing.Size(400, 17);
            this.Label246.TabIndex = 1;
            this.Label246.Text = "Label246";
            // 
            // PictureBox247
            // 
            this.PictureBox247.Location = new System.Drawing.Point(3, 43);
            this.PictureBox247.Name = "PictureBox247";
            this.PictureBox247.Size = new System.Drawing.Size(16, 16);
            this.PictureBox247.TabIndex = 2;
            this.PictureBox247.TabStop = false;
            this.PictureBox247.Click += new System.EventHandler(this.OnNoOpEvent);
            // 
            // LinkLabel248
            // 
            this.LinkLabel248.AutoSize = true;
            this.LinkLabel248.Location = new System.Drawing.Point(3, 62);
            this.LinkLabel248.Name = "LinkLabel248";
            this.LinkLabel248.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel248.TabIndex = 3;
            this.LinkLabel248.TabStop = true;
            this.LinkLabel248.Text = "LinkLabel248";
            this.LinkLabel248.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenProductAttributesWebsite);
            // 
            // ComboBox249
            // 
            this.ComboBox249.FormattingEnabled = true;
            this.ComboBox249.Location = new System.Drawing.Point(3, 82);
            this.ComboBox249.Name = "ComboBox249";
            this.ComboBox249.Size = new System.Drawing.Size(530, 23);
            this.ComboBox249.TabIndex = 4;
            // 
            // Label250
            // 
            this.Label250.AutoSize = true;
            this.Label250.Location = new System.Drawing.Point(3, 108);
            this.Label250.Name = "Label250";
            this.Label250.Size = new System.Drawing.Size(400, 17);
            this.Label250.TabIndex = 5;
            this.Label250.Text = "Label250";
            // 
            // LinkLabel251
            // 
            this.LinkLabel251.AutoSize = true;
            this.LinkLabel251.Location = new System.Drawing.Point(3, 128);
            this.LinkLabel251.Name = "LinkLabel251";
            this.LinkLabel251.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel251.TabIndex = 6;
            this.LinkLabel251.TabStop = true;
            this.LinkLabel251.Text = "LinkLabel251";
            // 
            // ComboBox252
            // 
            this.ComboBox252.FormattingEnabled = true;
            this.ComboBox252.Location = new System.Drawing.Point(3, 148);
            this.ComboBox252.Name = "ComboBox252";
            this.ComboBox252.Size = new System.Drawing.Size(530, 23);
            this.ComboBox252.TabIndex = 7;
            // 
            // Label253
            // 
            this.Label253.AutoSize = true;
            this.Label253.Location = new System.Drawing.Point(3, 174);
            this.Label253.Name = "Label253";
            this.Label253.Size = new System.Drawing.Size(400, 17);
            this.Label253.TabIndex = 8;
            this.Label253.Text = "Label253";
            // 
            // CheckBox254
            // 
            this.CheckBox254.Location = new System.Drawing.Point(3, 194);
            this.CheckBox254.Name = "CheckBox254";
            this.CheckBox254.Size = new System.Drawing.Size(530, 21);
            this.CheckBox254.TabIndex = 9;
            this.CheckBox254.Text = "CheckBox254";
            this.CheckBox254.UseVisualStyleBackColor = true;
            // 
            // CheckBox255
            // 
            this.CheckBox255.Location = new System.Drawing.Point(3, 218);
            this.CheckBox255.Name = "CheckBox255";
            this.CheckBox255.Size = new System.Drawing.Size(530, 21);
            this.CheckBox255.TabIndex = 10;
            this.CheckBox255.Text = "CheckBox255";
            this.CheckBox255.UseVisualStyleBackColor = true;
            // 
            // Panel256
            // 
            this.Panel256.Controls.Add(this.CheckBox257);
            this.Panel256.Controls.Add(this.TextBox258);
            this.Panel256.Controls.Add(this.Label259);
            this.Panel256.Controls.Add(this.ComboBox260);
            this.Panel256.Location = new System.Drawing.Point(6, 292);
            this.Panel256.Name = "Panel256";
            this.Panel256.Size = new System.Drawing.Size(536, 101);
            this.Panel256.TabIndex = 2;
            // 
            // CheckBox257
            // 
            this.CheckBox257.Location = new System.Drawing.Point(3, 3);
            this.CheckBox257.Name = "CheckBox257";
            this.CheckBox257.Size = new System.Drawing.Size(530, 21);
            this.CheckBox257.TabIndex = 0;
            this.CheckBox257.Text = "CheckBox257";
            this.CheckBox257.UseVisualStyleBackColor = true;
            // 
            // TextBox258
            // 
            this.TextBox258.Location = new System.Drawing.Point(3, 27);
            this.TextBox258.Name = "TextBox258";
            this.TextBox258.Size = new System.Drawing.Size(530, 22);
            this.TextBox258.TabIndex = 1;
            this.TextBox258.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RestrictNumericInput);
            // 
            // Label259
            // 
            this.Label259.AutoSize = true;
            this.Label259.Location = new System.Drawing.Point(3, 52);
            this.Label259.Name = "Label259";
            this.Label259.Size = new System.Drawing.Size(400, 17);
            this.Label259.TabIndex = 2;
            this.Label259.Text = "Label259";
            // 
            // ComboBox260
            // 
            this.ComboBox260.FormattingEnabled = true;
            this.ComboBox260.Location = new System.Drawing.Point(3, 72);
            this.ComboBox260.Name = "ComboBox260";
            this.ComboBox260.Size = new System.Drawing.Size(530, 23);
            this.ComboBox260.TabIndex = 3;
            // 
            // Panel261
            // 
            this.Panel261.Controls.Add(this.CheckBox262);
            this.Panel261.Controls.Add(this.CheckBox264);
            this.Panel261.Controls.Add(this.CheckBox265);
            this.Panel261.Controls.Add(this.Button266);
            this.Panel261.Controls.Add(this.LinkLabel267);
            this.Panel261.Location = new System.Drawing.Point(6, 396);
            this.Panel261.Name = "Panel261";
            this.Panel261.Size = new System.Drawing.Size(536, 126);
            this.Panel261.TabIndex = 3;
            // 
            // CheckBox262
            // 
            this.CheckBox262.Location = new System.Drawing.Point(3, 3);
            this.CheckBox262.Name = "CheckBox262";
            this.CheckBox262.Size = new System.Drawing.Size(530, 21);
            this.CheckBox262.TabIndex = 0;
            this.CheckBox262.Text = "CheckBox262";
            this.CheckBox262.UseVisualStyleBackColor = true;
            // 
            // Button263
            // 
            this.Button263.Location = new System.Drawing.Point(6, 152);
            this.Button263.Name = "Button263";
            this.Button263.Size = new System.Drawing.Size(160, 25);
            this.Button263.TabIndex = 5;
            this.Button263.Text = "Button263";
            this.Button263.UseVisualStyleBackColor = true;
            this.Button263.Click += new System.EventHandler(this.OpenAdvancedServiceSettings);
            // 
            // CheckBox264
            // 
            this.CheckBox264.Location = new System.Drawing.Point(3, 27);
            this.CheckBox264.Name = "CheckBox264";
            this.CheckBox264.Size = new System.Drawing.Size(530, 21);
            this.CheckBox264.TabIndex = 1;
            this.CheckBox264.Text = "CheckBox264";
            this.CheckBox264.UseVisualStyleBackColor = true;
            // 
            // CheckBox265
            // 
            this.CheckBox265.Location = new System.Drawing.Point(3, 51);
            this.CheckBox265.Name = "CheckBox265";
            this.CheckBox265.Size = new System.Drawing.Size(530, 21);
            this.CheckBox265.TabIndex = 2;
            this.CheckBox265.Text = "CheckBox265";
            this.CheckBox265.UseVisualStyleBackColor = true;
            // 
            // Button266
            // 
            this.Button266.Location = new System.Drawing.Point(3, 75);
            this.Button266.Name = "Button266";
            this.Button266.Size = new System.Drawing.Size(160, 25);
            this.Button266.TabIndex = 3;
            this.Button266.Text = "Button266";
            this.Button266.UseVisualStyleBackColor = true;
            this.Button266.Click += new System.EventHandler(this.UpdateScopeVisibility);
            // 
            // LinkLabel267
            // 
            this.LinkLabel267.AutoSize = true;
            this.LinkLabel267.Location = new System.Drawing.Point(3, 103);
            this.LinkLabel267.Name = "LinkLabel267";
            this.LinkLabel267.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel267.TabIndex = 4;
            this.LinkLabel267.TabStop = true;
            this.LinkLabel267.Text = "LinkLabel267";
            // 
            // GroupBox268
            // 
            this.GroupBox268.Controls.Add(this.Label269);
            this.GroupBox268.Controls.Add(this.Label270);
            this.GroupBox268.Controls.Add(this.TextBox271);
            this.GroupBox268.Controls.Add(this.TextBox272);
            this.GroupBox268.Controls.Add(this.CheckBox273);
            this.GroupBox268.Controls.Add(this.LinkLabel274);
            this.GroupBox268.Controls.Add(this.CheckBox275);
            this.GroupBox268.Controls.Add(this.CheckBox276);
            this.GroupBox268.Controls.Add(this.CheckBox277);
            this.GroupBox268.Location = new System.Drawing.Point(6, 52);
            this.GroupBox268.Name = "GroupBox268";
            this.GroupBox268.Size = new System.Drawing.Size(548, 232);
            this.GroupBox268.TabIndex = 2;
            this.GroupBox268.Text = "GroupBox268";
            // 
            // Label269
            // 
            this.Label269.AutoSize = true;
            this.Label269.Location = new System.Drawing.Point(6, 20);
            this.Label269.Name = "Label269";
            this.Label269.Size = new System.Drawing.Size(400, 17);
            this.Label269.TabIndex = 0;
            this.Label269.Text = "Label269";
            // 
            // Label270
            // 
            this.Label270.AutoSize = true;
            this.Label270.Location = new System.Drawing.Point(6, 40);
            this.Label270.Name = "Label270";
            this.Label270.Size = new System.Drawing.Size(400, 17);
            this.Label270.TabIndex = 1;
            this.Label270.Text = "Label270";
            // 
            // TextBox271
            // 
            this.TextBox271.Location = new System.Drawing.Point(6, 60);
            this.TextBox271.Name = "TextBox271";
            this.TextBox271.Size = new System.Drawing.Size(536, 22);
            this.TextBox271.TabIndex = 2;
            // 
            // TextBox272
            // 
            this.TextBox272.Location = new System.Drawing.Point(6, 85);
            this.TextBox272.Name = "TextBox272";
            this.TextBox272.Size = new System.Drawing.Size(536, 22);
            this.TextBox272.TabIndex = 3;
            // 
            // CheckBox273
            // 
            this.CheckBox273.Location = new System.Drawing.Point(6, 110);
            this.CheckBox273.Name = "CheckBox273";
            this.CheckBox273.Size = new System.Drawing.Size(536, 21);
            this.CheckBox273.TabIndex = 4;
            this.CheckBox273.Text = "CheckBox273";
            this.CheckBox273.UseVisualStyleBackColor = true;
            // 
            // LinkLabel274
            // 
            this.LinkLabel274.AutoSize = true;
            this.LinkLabel274.Location = new System.Drawing.Point(6, 134);
            this.LinkLabel274.Name = "LinkLabel274";
            this.LinkLabel274.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel274.TabIndex = 5;
            this.LinkLabel274.TabStop = true;
            this.LinkLabel274.Text = "LinkLabel274";
            // 
            // CheckBox275
            // 
            this.CheckBox275.Location = new System.Drawing.Point(6, 154);
            this.CheckBox275.Name = "CheckBox275";
            this.CheckBox275.Size = new System.Drawing.Size(536, 21);
            this.CheckBox275.TabIndex = 6;
            this.CheckBox275.Text = "CheckBox275";
            this.CheckBox275.UseVisualStyleBackColor = true;
            // 
            // CheckBox276
            // 
            this.CheckBox276.Location = new System.Drawing.Point(6, 178);
            this.CheckBox276.Name = "CheckBox276";
            this.CheckBox276.Size = new System.Drawing.Size(536, 21);
            this.CheckBox276.TabIndex = 7;
            this.CheckBox276.Text = "CheckBox276";
            this.CheckBox276.UseVisualStyleBackColor = true;
            // 
            // CheckBox277
            // 
            this.CheckBox277.Location = new System.Drawing.Point(6, 202);
            this.CheckBox277.Name = "CheckBox277";
            this.CheckBox277.Size = new System.Drawing.Size(536, 21);
            this.CheckBox277.TabIndex = 8;
            this.CheckBox277.Text = "CheckBox277";
            this.CheckBox277.UseVisualStyleBackColor = true;
            // 
            // GroupBox278
            // 
            this.GroupBox278.Controls.Add(this.CheckBox279);
            this.GroupBox278.Controls.Add(this.LinkLabel280);
            this.GroupBox278.Controls.Add(this.Panel281);
            this.GroupBox278.Location = new System.Drawing.Point(6, 540);
            this.GroupBox278.Name = "GroupBox278";
            this.GroupBox278.Size = new System.Drawing.Size(548, 79);
            this.GroupBox278.TabIndex = 1;
            this.GroupBox278.Text = "GroupBox278";
            // 
            // CheckBox279
            // 
            this.CheckBox279.Location = new System.Drawing.Point(6, 20);
            this.CheckBox279.Name = "CheckBox279";
            this.CheckBox279.Size = new System.Drawing.Size(536, 21);
            this.CheckBox279.TabIndex = 0;
            this.CheckBox279.Text = "CheckBox279";
            this.CheckBox279.UseVisualStyleBackColor = true;
            this.CheckBox279.CheckedChanged += new System.EventHandler(this.SyncLinkedControlEnabled);
            // 
            // LinkLabel280
            // 
            this.LinkLabel280.AutoSize = true;
            this.LinkLabel280.Location = new System.Drawing.Point(6, 44);
            this.LinkLabel280.Name = "LinkLabel280";
            this.LinkLabel280.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel280.TabIndex = 1;
            this.LinkLabel280.TabStop = true;
            this.LinkLabel280.Text = "LinkLabel280";
            this.LinkLabel280.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ConfigurePriceGroupMapping);
            // 
            // Panel281
            // 
            this.Panel281.Location = new System.Drawing.Point(6, 64);
            this.Panel281.Name = "Panel281";
            this.Panel281.Size = new System.Drawing.Size(536, 6);
            this.Panel281.TabIndex = 2;
            // 
            // GroupBox282
            // 
            this.GroupBox282.Controls.Add(this.Panel283);
            this.GroupBox282.Location = new System.Drawing.Point(6, 622);
            this.GroupBox282.Name = "GroupBox282";
            this.GroupBox282.Size = new System.Drawing.Size(548, 167);
            this.GroupBox282.TabIndex = 2;
            this.GroupBox282.Text = "GroupBox282";
            // 
            // Panel283
            // 
            this.Panel283.Controls.Add(this.ComboBox284);
            this.Panel283.Controls.Add(this.Label285);
            this.Panel283.Controls.Add(this.Label286);
            this.Panel283.Controls.Add(this.LinkLabel287);
            this.Panel283.Controls.Add(this.ComboBox288);
            this.Panel283.Controls.Add(this.Label289);
            this.Panel283.Location = new System.Drawing.Point(6, 20);
            this.Panel283.Name = "Panel283";
            this.Panel283.Size = new System.Drawing.Size(536, 138);
            this.Panel283.TabIndex = 0;
            // 
            // ComboBox284
            // 
            this.ComboBox284.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox284.FormattingEnabled = true;
            this.ComboBox284.Location = new System.Drawing.Point(3, 3);
            this.ComboBox284.Name = "ComboBox284";
            this.ComboBox284.Size = new System.Drawing.Size(530, 23);
            this.ComboBox284.TabIndex = 0;
            // 
            // Label285
            // 
            this.Label285.AutoSize = true;
            this.Label285.Location = new System.Drawing.Point(3, 29);
            this.Label285.Name = "Label285";
            this.Label285.Size = new System.Drawing.Size(400, 17);
            this.Label285.TabIndex = 1;
            this.Label285.Text = "Label285";
            // 
            // Label286
            // 
            this.Label286.AutoSize = true;
            this.Label286.Location = new System.Drawing.Point(3, 49);
            this.Label286.Name = "Label286";
            this.Label286.Size = new System.Drawing.Size(400, 17);
            this.Label286.TabIndex = 2;
            this.Label286.Text = "Label286";
            // 
            // LinkLabel287
            // 
            this.LinkLabel287.AutoSize = true;
            this.LinkLabel287.Location = new System.Drawing.Point(3, 69);
            this.LinkLabel287.Name = "LinkLabel287";
            this.LinkLabel287.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel287.TabIndex = 3;
            this.LinkLabel287.TabStop = true;
            this.LinkLabel287.Text = "LinkLabel287";
            this.LinkLabel287.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditProductFilter);
            // 
            // ComboBox288
            // 
            this.ComboBox288.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox288.FormattingEnabled = true;
            this.ComboBox288.Location = new System.Drawing.Point(3, 89);
            this.ComboBox288.Name = "ComboBox288";
            this.ComboBox288.Size = new System.Drawing.Size(530, 23);
            this.ComboBox288.TabIndex = 4;
            // 
            // Label289
            // 
            this.Label289.AutoSize = true;
            this.Label289.Location = new System.Drawing.Point(3, 115);
            this.Label289.Name = "Label289";
            this.Label289.Size = new System.Drawing.Size(400, 17);
            this.Label289.TabIndex = 5;
            this.Label289.Text = "Label289";
            // 
            // GroupBox290
            // 
            this.GroupBox290.Controls.Add(this.CheckBox291);
            this.GroupBox290.Controls.Add(this.Label292);
            this.GroupBox290.Controls.Add(this.ComboBox293);
            this.GroupBox290.Controls.Add(this.LinkLabel294);
            this.GroupBox290.Location = new System.Drawing.Point(6, 792);
            this.GroupBox290.Name = "GroupBox290";
            this.GroupBox290.Size = new System.Drawing.Size(548, 116);
            this.GroupBox290.TabIndex = 3;
            this.GroupBox290.Text = "GroupBox290";
            // 
            // CheckBox291
            // 
            this.CheckBox291.Location = new System.Drawing.Point(6, 20);
            this.CheckBox291.Name = "CheckBox291";
            this.CheckBox291.Size = new System.Drawing.Size(536, 21);
            this.CheckBox291.TabIndex = 0;
            this.CheckBox291.Text = "CheckBox291";
            this.CheckBox291.UseVisualStyleBackColor = true;
            this.CheckBox291.CheckedChanged += new System.EventHandler(this.SyncSecondaryEnabled);
            // 
            // Label292
            // 
            this.Label292.AutoSize = true;
            this.Label292.Location = new System.Drawing.Point(6, 44);
            this.Label292.Name = "Label292";
            this.Label292.Size = new System.Drawing.Size(400, 17);
            this.Label292.TabIndex = 1;
            this.Label292.Text = "Label292";
            // 
            // ComboBox293
            // 
            this.ComboBox293.FormattingEnabled = true;
            this.ComboBox293.Location = new System.Drawing.Point(6, 64);
            this.ComboBox293.Name = "ComboBox293";
            this.ComboBox293.Size = new System.Drawing.Size(536, 23);
            this.ComboBox293.TabIndex = 2;
            // 
            // LinkLabel294
            // 
            this.LinkLabel294.AutoSize = true;
            this.LinkLabel294.Location = new System.Drawing.Point(6, 90);
            this.LinkLabel294.Name = "LinkLabel294";
            this.LinkLabel294.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel294.TabIndex = 3;
            this.LinkLabel294.TabStop = true;
            this.LinkLabel294.Text = "LinkLabel294";
            // 
            // GroupBox295
            // 
            this.GroupBox295.Controls.Add(this.CheckBox296);
            this.GroupBox295.Controls.Add(this.CheckBox297);
            this.GroupBox295.Controls.Add(this.ComboBox298);
            this.GroupBox295.Controls.Add(this.Label299);
            this.GroupBox295.Location = new System.Drawing.Point(6, 911);
            this.GroupBox295.Name = "GroupBox295";
            this.GroupBox295.Size = new System.Drawing.Size(548, 120);
            this.GroupBox295.TabIndex = 4;
            this.GroupBox295.Text = "GroupBox295";
            // 
            // CheckBox296
            // 
            this.CheckBox296.Location = new System.Drawing.Point(6, 20);
            this.CheckBox296.Name = "CheckBox296";
            this.CheckBox296.Size = new System.Drawing.Size(536, 21);
            this.CheckBox296.TabIndex = 0;
            this.CheckBox296.Text = "CheckBox296";
            this.CheckBox296.UseVisualStyleBackColor = true;
            this.CheckBox296.CheckedChanged += new System.EventHandler(this.SyncTertiaryEnabled);
            // 
            // CheckBox297
            // 
            this.CheckBox297.Location = new System.Drawing.Point(6, 44);
            this.CheckBox297.Name = "CheckBox297";
            this.CheckBox297.Size = new System.Drawing.Size(536, 21);
            this.CheckBox297.TabIndex = 1;
            this.CheckBox297.Text = "CheckBox297";
            this.CheckBox297.UseVisualStyleBackColor = true;
            // 
            // ComboBox298
            // 
            this.ComboBox298.FormattingEnabled = true;
            this.ComboBox298.Location = new System.Drawing.Point(6, 68);
            this.ComboBox298.Name = "ComboBox298";
            this.ComboBox298.Size = new System.Drawing.Size(536, 23);
            this.ComboBox298.TabIndex = 2;
            // 
            // Label299
            // 
            this.Label299.AutoSize = true;
            this.Label299.Location = new System.Drawing.Point(6, 94);
            this.Label299.Name = "Label299";
            this.Label299.Size = new System.Drawing.Size(400, 17);
            this.Label299.TabIndex = 3;
            this.Label299.Text = "Label299";
            // 
            // GroupBox300
            // 
            this.GroupBox300.Controls.Add(this.Label301);
            this.GroupBox300.Controls.Add(this.ComboBox302);
            this.GroupBox300.Controls.Add(this.Panel303);
            this.GroupBox300.Controls.Add(this.Panel307);
            this.GroupBox300.Location = new System.Drawing.Point(6, 1034);
            this.GroupBox300.Name = "GroupBox300";
            this.GroupBox300.Size = new System.Drawing.Size(548, 175);
            this.GroupBox300.TabIndex = 5;
            this.GroupBox300.Text = "GroupBox300";
            // 
            // Label301
            // 
            this.Label301.AutoSize = true;
            this.Label301.Location = new System.Drawing.Point(6, 20);
            this.Label301.Name = "Label301";
            this.Label301.Size = new System.Drawing.Size(400, 17);
            this.Label301.TabIndex = 0;
            this.Label301.Text = "Label301";
            // 
            // ComboBox302
            // 
            this.ComboBox302.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox302.FormattingEnabled = true;
            this.ComboBox302.Location = new System.Drawing.Point(6, 40);
            this.ComboBox302.Name = "ComboBox302";
            this.ComboBox302.Size = new System.Drawing.Size(536, 23);
            this.ComboBox302.TabIndex = 1;
            this.ComboBox302.SelectedIndexChanged += new System.EventHandler(this.UpdateFreeHandlingVisibility);
            // 
            // Panel303
            // 
            this.Panel303.Controls.Add(this.NumericUpDown304);
            this.Panel303.Controls.Add(this.Label305);
            this.Panel303.Controls.Add(this.Label306);
            this.Panel303.Location = new System.Drawing.Point(6, 66);
            this.Panel303.Name = "Panel303";
            this.Panel303.Size = new System.Drawing.Size(536, 71);
            this.Panel303.TabIndex = 2;
            // 
            // NumericUpDown304
            // 
            this.NumericUpDown304.Location = new System.Drawing.Point(3, 3);
            this.NumericUpDown304.Name = "NumericUpDown304";
            this.NumericUpDown304.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NumericUpDown304.Size = new System.Drawing.Size(80, 22);
            this.NumericUpDown304.TabIndex = 0;
            // 
            // Label305
            // 
            this.Label305.AutoSize = true;
            this.Label305.Location = new System.Drawing.Point(3, 28);
            this.Label305.Name = "Label305";
            this.Label305.Size = new System.Drawing.Size(400, 17);
            this.Label305.TabIndex = 1;
            this.Label305.Text = "Label305";
            // 
            // Label306
            // 
            this.Label306.AutoSize = true;
            this.Label306.Location = new System.Drawing.Point(3, 48);
            this.Label306.Name = "Label306";
            this.Label306.Size = new System.Drawing.Size(400, 17);
            this.Label306.TabIndex = 2;
            this.Label306.Text = "Label306";
            // 
            // Panel307
            // 
            this.Panel307.Controls.Add(this.Label308);
            this.Panel307.Location = new System.Drawing.Point(6, 140);
            this.Panel307.Name = "Panel307";
            this.Panel307.Size = new System.Drawing.Size(536, 26);
            this.Panel307.TabIndex = 3;
            // 
            // Label308
            // 
            this.Label308.AutoSize = true;
            this.Label308.Location = new System.Drawing.Point(3, 3);
            this.Label308.Name = "Label308";
            this.Label308.Size = new System.Drawing.Size(400, 17);
            this.Label308.TabIndex = 0;
            this.Label308.Text = "Label308";
            // 
            // TabPage309
            // 
            this.TabPage309.Controls.Add(this.Label310);
            this.TabPage309.Controls.Add(this.ComboBox311);
            this.TabPage309.Controls.Add(this.ComboBox312);
            this.TabPage309.Controls.Add(this.Label313);
            this.TabPage309.Controls.Add(this.ComboBox314);
            this.TabPage309.Controls.Add(this.Label315);
            this.TabPage309.Controls.Add(this.LinkLabel316);
            this.TabPage309.Controls.Add(this.ListBox317);
            this.TabPage309.Controls.Add(this.LinkLabel322);
            this.TabPage309.Controls.Add(this.LinkLabel323);
            this.TabPage309.Controls.Add(this.LinkLabel324);
            this.TabPage309.Controls.Add(this.GroupBox325);
            this.TabPage309.Controls.Add(this.GroupBox333);
            this.TabPage309.Controls.Add(this.Label379);
            this.TabPage309.Controls.Add(this.TextBox380);
            this.TabPage309.Controls.Add(this.Label381);
            this.TabPage309.AutoScroll = true;
            this.TabPage309.Name = "TabPage309";
            this.TabPage309.TabIndex = 13;
            this.TabPage309.Text = "TabPage309";
            // 
            // Label310
            // 
            this.Label310.AutoSize = true;
            this.Label310.Location = new System.Drawing.Point(6, 6);
            this.Label310.Name = "Label310";
            this.Label310.Size = new System.Drawing.Size(400, 17);
            this.Label310.TabIndex = 0;
            this.Label310.Text = "Label310";
            // 
            // ComboBox311
            // 
            this.ComboBox311.FormattingEnabled = true;
            this.ComboBox311.Location = new System.Drawing.Point(6, 26);
            this.ComboBox311.Name = "ComboBox311";
            this.ComboBox311.Size = new System.Drawing.Size(548, 23);
            this.ComboBox311.TabIndex = 1;
            this.ComboBox311.DropDown += new System.EventHandler(this.PopulateOrderStatusList);
            // 
            // ComboBox312
            // 
            this.ComboBox312.FormattingEnabled = true;
            this.ComboBox312.Location = new System.Drawing.Point(6, 52);
            this.ComboBox312.Name = "ComboBox312";
            this.ComboBox312.Size = new System.Drawing.Size(548, 23);
            this.ComboBox312.TabIndex = 2;
            // 
            // Label313
            // 
            this.Label313.AutoSize = true;
            this.Label313.Location = new System.Drawing.Point(6, 78);
            this.Label313.Name = "Label313";
            this.Label313.Size = new System.Drawing.Size(400, 17);
            this.Label313.TabIndex = 3;
            this.Label313.Text = "Label313";
            // 
            // ComboBox314
            // 
            this.ComboBox314.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox314.FormattingEnabled = true;
            this.ComboBox314.Location = new System.Drawing.Point(6, 98);
            this.ComboBox314.Name = "ComboBox314";
            this.ComboBox314.Size = new System.Drawing.Size(548, 23);
            this.ComboBox314.TabIndex = 4;
            // 
            // Label315
            // 
            this.Label315.AutoSize = true;
            this.Label315.Location = new System.Drawing.Point(6, 124);
            this.Label315.Name = "Label315";
            this.Label315.Size = new System.Drawing.Size(400, 17);
            this.Label315.TabIndex = 5;
            this.Label315.Text = "Label315";
            // 
            // LinkLabel316
            // 
            this.LinkLabel316.AutoSize = true;
            this.LinkLabel316.Location = new System.Drawing.Point(6, 144);
            this.LinkLabel316.Name = "LinkLabel316";
            this.LinkLabel316.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel316.TabIndex = 6;
            this.LinkLabel316.TabStop = true;
            this.LinkLabel316.Text = "LinkLabel316";
            this.LinkLabel316.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddTaxRule);
            // 
            // ListBox317
            // 
            this.ListBox317.ContextMenuStrip = this.ContextMenuStrip318;
            this.ListBox317.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBox317.Location = new System.Drawing.Point(6, 164);
            this.ListBox317.Name = "ListBox317";
            this.ListBox317.Size = new System.Drawing.Size(548, 95);
            this.ListBox317.TabIndex = 7;
            this.ListBox317.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EditTaxRuleOnDoubleClick);
            this.ListBox317.SelectedIndexChanged += new System.EventHandler(this.UpdateTaxButtonsEnabled);
            // 
            // ContextMenuStrip318
            // 
            this.ContextMenuStrip318.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem319, this.ToolStripMenuItem320, this.ToolStripMenuItem334, this.ToolStripMenuItem321 });
            this.ContextMenuStrip318.Name = "ContextMenuStrip318";
            this.ContextMenuStrip318.Size = new System.Drawing.Size(130, 108);
            this.ContextMenuStrip318.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateTaxContextMenu);
            // 
            // ToolStripMenuItem319
            // 
            this.ToolStripMenuItem319.Name = "ToolStripMenuItem319";
            this.ToolStripMenuItem319.Size = new System.Drawing.Size(129, 22);
            this.ToolStripMenuItem319.Text = "Dodaj";
            this.ToolStripMenuItem319.Click += new System.EventHandler(this.AddTaxRuleFromButton);
            // 
            // ToolStripMenuItem320
            // 
            this.ToolStripMenuItem320.Name = "ToolStripMenuItem320";
            this.ToolStripMenuItem320.Size = new System.Drawing.Size(129, 22);
            this.ToolStripMenuItem320.Text = "Edytuj";
            this.ToolStripMenuItem320.Click += new System.EventHandler(this.EditSelectedTaxRule);
            // 
            // ToolStripMenuItem321
            // 
            this.ToolStripMenuItem321.Name = "ToolStripMenuItem321";
            this.ToolStripMenuItem321.Size = new System.Drawing.Size(129, 22);
            this.ToolStripMenuItem321.Text = "Usuń";
            this.ToolStripMenuItem321.Click += new System.EventHandler(this.RemoveSelectedTaxRules);
            // 
            // LinkLabel322
            // 
            this.LinkLabel322.AutoSize = true;
            this.LinkLabel322.Location = new System.Drawing.Point(6, 262);
            this.LinkLabel322.Name = "LinkLabel322";
            this.LinkLabel322.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel322.TabIndex = 8;
            this.LinkLabel322.TabStop = true;
            this.LinkLabel322.Text = "LinkLabel322";
            this.LinkLabel322.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseOrderStatuses);
            // 
            // LinkLabel323
            // 
            this.LinkLabel323.AutoSize = true;
            this.LinkLabel323.Location = new System.Drawing.Point(6, 282);
            this.LinkLabel323.Name = "LinkLabel323";
            this.LinkLabel323.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel323.TabIndex = 9;
            this.LinkLabel323.TabStop = true;
            this.LinkLabel323.Text = "LinkLabel323";
            this.LinkLabel323.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseOrderStatusesForPlatform);
            // 
            // LinkLabel324
            // 
            this.LinkLabel324.AutoSize = true;
            this.LinkLabel324.Location = new System.Drawing.Point(6, 302);
            this.LinkLabel324.Name = "LinkLabel324";
            this.LinkLabel324.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel324.TabIndex = 10;
            this.LinkLabel324.TabStop = true;
            this.LinkLabel324.Text = "LinkLabel324";
            this.LinkLabel324.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseOrderStatusesForPlatform);
            // 
            // GroupBox325
            // 
            this.GroupBox325.Controls.Add(this.Label326);
            this.GroupBox325.Controls.Add(this.ComboBox327);
            this.GroupBox325.Controls.Add(this.LinkLabel328);
            this.GroupBox325.Controls.Add(this.LinkLabel329);
            this.GroupBox325.Controls.Add(this.Label330);
            this.GroupBox325.Controls.Add(this.ComboBox331);
            this.GroupBox325.Controls.Add(this.Label332);
            this.GroupBox325.Location = new System.Drawing.Point(6, 322);
            this.GroupBox325.Name = "GroupBox325";
            this.GroupBox325.Size = new System.Drawing.Size(548, 178);
            this.GroupBox325.TabIndex = 11;
            this.GroupBox325.Text = "GroupBox325";
            // 
            // Label326
            // 
            this.Label326.AutoSize = true;
            this.Label326.Location = new System.Drawing.Point(6, 20);
            this.Label326.Name = "Label326";
            this.Label326.Size = new System.Drawing.Size(400, 17);
            this.Label326.TabIndex = 0;
            this.Label326.Text = "Label326";
            // 
            // ComboBox327
            // 
            this.ComboBox327.FormattingEnabled = true;
            this.ComboBox327.Location = new System.Drawing.Point(6, 40);
            this.ComboBox327.Name = "ComboBox327";
            this.ComboBox327.Size = new System.Drawing.Size(536, 23);
            this.ComboBox327.TabIndex = 1;
            this.ComboBox327.DropDown += new System.EventHandler(this.PopulateVatRates);
            // 
            // LinkLabel328
            // 
            this.LinkLabel328.AutoSize = true;
            this.LinkLabel328.Location = new System.Drawing.Point(6, 66);
            this.LinkLabel328.Name = "LinkLabel328";
            this.LinkLabel328.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel328.TabIndex = 2;
            this.LinkLabel328.TabStop = true;
            this.LinkLabel328.Text = "LinkLabel328";
            this.LinkLabel328.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MoveSelectedTaxRule);
            // 
            // LinkLabel329
            // 
            this.LinkLabel329.AutoSize = true;
            this.LinkLabel329.Location = new System.Drawing.Point(6, 86);
            this.LinkLabel329.Name = "LinkLabel329";
            this.LinkLabel329.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel329.TabIndex = 3;
            this.LinkLabel329.TabStop = true;
            this.LinkLabel329.Text = "LinkLabel329";
            this.LinkLabel329.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MoveSelectedTaxRule);
            // 
            // Label330
            // 
            this.Label330.AutoSize = true;
            this.Label330.Location = new System.Drawing.Point(6, 106);
            this.Label330.Name = "Label330";
            this.Label330.Size = new System.Drawing.Size(400, 17);
            this.Label330.TabIndex = 4;
            this.Label330.Text = "Label330";
            // 
            // ComboBox331
            // 
            this.ComboBox331.FormattingEnabled = true;
            this.ComboBox331.Location = new System.Drawing.Point(6, 126);
            this.ComboBox331.Name = "ComboBox331";
            this.ComboBox331.Size = new System.Drawing.Size(536, 23);
            this.ComboBox331.TabIndex = 5;
            // 
            // Label332
            // 
            this.Label332.AutoSize = true;
            this.Label332.Location = new System.Drawing.Point(6, 152);
            this.Label332.Name = "Label332";
            this.Label332.Size = new System.Drawing.Size(400, 17);
            this.Label332.TabIndex = 6;
            this.Label332.Text = "Label332";
            // 
            // GroupBox333
            // 
            this.GroupBox333.Controls.Add(this.ComboBox335);
            this.GroupBox333.Controls.Add(this.Label336);
            this.GroupBox333.Controls.Add(this.CheckBox337);
            this.GroupBox333.Controls.Add(this.Label338);
            this.GroupBox333.Controls.Add(this.ComboBox339);
            this.GroupBox333.Controls.Add(this.ComboBox340);
            this.GroupBox333.Controls.Add(this.LinkLabel341);
            this.GroupBox333.Controls.Add(this.LinkLabel342);
            this.GroupBox333.Controls.Add(this.LinkLabel343);
            this.GroupBox333.Controls.Add(this.CheckBox344);
            this.GroupBox333.Controls.Add(this.CheckBox345);
            this.GroupBox333.Controls.Add(this.TextBox346);
            this.GroupBox333.Controls.Add(this.TextBox347);
            this.GroupBox333.Controls.Add(this.LinkLabel348);
            this.GroupBox333.Controls.Add(this.LinkLabel349);
            this.GroupBox333.Controls.Add(this.LinkLabel350);
            this.GroupBox333.Controls.Add(this.ComboBox351);
            this.GroupBox333.Controls.Add(this.Label352);
            this.GroupBox333.Controls.Add(this.CheckBox353);
            this.GroupBox333.Controls.Add(this.LinkLabel354);
            this.GroupBox333.Controls.Add(this.Label355);
            this.GroupBox333.Controls.Add(this.CheckBox356);
            this.GroupBox333.Controls.Add(this.LinkLabel357);
            this.GroupBox333.Controls.Add(this.CheckBox358);
            this.GroupBox333.Location = new System.Drawing.Point(6, 503);
            this.GroupBox333.Name = "GroupBox333";
            this.GroupBox333.Size = new System.Drawing.Size(548, 564);
            this.GroupBox333.TabIndex = 12;
            this.GroupBox333.Text = "GroupBox333";
            // 
            // ToolStripMenuItem334
            // 
            this.ToolStripMenuItem334.Name = "ToolStripMenuItem334";
            this.ToolStripMenuItem334.Size = new System.Drawing.Size(129, 22);
            this.ToolStripMenuItem334.Text = "Duplikuj";
            this.ToolStripMenuItem334.Click += new System.EventHandler(this.DuplicateSelectedTaxRule);
            // 
            // ComboBox335
            // 
            this.ComboBox335.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox335.FormattingEnabled = true;
            this.ComboBox335.Location = new System.Drawing.Point(6, 20);
            this.ComboBox335.Name = "ComboBox335";
            this.ComboBox335.Size = new System.Drawing.Size(536, 23);
            this.ComboBox335.TabIndex = 0;
            this.ComboBox335.SelectedIndexChanged += new System.EventHandler(this.UpdateKitVisibility);
            // 
            // Label336
            // 
            this.Label336.AutoSize = true;
            this.Label336.Location = new System.Drawing.Point(6, 46);
            this.Label336.Name = "Label336";
            this.Label336.Size = new System.Drawing.Size(400, 17);
            this.Label336.TabIndex = 1;
            this.Label336.Text = "Label336";
            // 
            // CheckBox337
            // 
            this.CheckBox337.Location = new System.Drawing.Point(6, 66);
            this.CheckBox337.Name = "CheckBox337";
            this.CheckBox337.Size = new System.Drawing.Size(536, 21);
            this.CheckBox337.TabIndex = 2;
            this.CheckBox337.Text = "CheckBox337";
            this.CheckBox337.UseVisualStyleBackColor = true;
            // 
            // Label338
            // 
            this.Label338.AutoSize = true;
            this.Label338.Location = new System.Drawing.Point(6, 90);
            this.Label338.Name = "Label338";
            this.Label338.Size = new System.Drawing.Size(400, 17);
            this.Label338.TabIndex = 3;
            this.Label338.Text = "Label338";
            // 
            // ComboBox339
            // 
            this.ComboBox339.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox339.FormattingEnabled = true;
            this.ComboBox339.Location = new System.Drawing.Point(6, 110);
            this.ComboBox339.Name = "ComboBox339";
            this.ComboBox339.Size = new System.Drawing.Size(536, 23);
            this.ComboBox339.TabIndex = 4;
            // 
            // ComboBox340
            // 
            this.ComboBox340.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox340.FormattingEnabled = true;
            this.ComboBox340.Location = new System.Drawing.Point(6, 136);
            this.ComboBox340.Name = "ComboBox340";
            this.ComboBox340.Size = new System.Drawing.Size(536, 23);
            this.ComboBox340.TabIndex = 5;
            // 
            // LinkLabel341
            // 
            this.LinkLabel341.AutoSize = true;
            this.LinkLabel341.Location = new System.Drawing.Point(6, 162);
            this.LinkLabel341.Name = "LinkLabel341";
            this.LinkLabel341.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel341.TabIndex = 6;
            this.LinkLabel341.TabStop = true;
            this.LinkLabel341.Text = "LinkLabel341";
            this.LinkLabel341.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseFinalStatuses);
            // 
            // LinkLabel342
            // 
            this.LinkLabel342.AutoSize = true;
            this.LinkLabel342.Location = new System.Drawing.Point(6, 182);
            this.LinkLabel342.Name = "LinkLabel342";
            this.LinkLabel342.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel342.TabIndex = 7;
            this.LinkLabel342.TabStop = true;
            this.LinkLabel342.Text = "LinkLabel342";
            this.LinkLabel342.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseFinalStatuses);
            // 
            // LinkLabel343
            // 
            this.LinkLabel343.AutoSize = true;
            this.LinkLabel343.Location = new System.Drawing.Point(6, 202);
            this.LinkLabel343.Name = "LinkLabel343";
            this.LinkLabel343.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel343.TabIndex = 8;
            this.LinkLabel343.TabStop = true;
            this.LinkLabel343.Text = "LinkLabel343";
            this.LinkLabel343.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ConfigureIdMapping);
            // 
            // CheckBox344
            // 
            this.CheckBox344.Location = new System.Drawing.Point(6, 222);
            this.CheckBox344.Name = "CheckBox344";
            this.CheckBox344.Size = new System.Drawing.Size(536, 21);
            this.CheckBox344.TabIndex = 9;
            this.CheckBox344.Text = "CheckBox344";
            this.CheckBox344.UseVisualStyleBackColor = true;
            this.CheckBox344.CheckedChanged += new System.EventHandler(this.SyncOptionalPanelVisibility);
            // 
            // CheckBox345
            // 
            this.CheckBox345.Location = new System.Drawing.Point(6, 246);
            this.CheckBox345.Name = "CheckBox345";
            this.CheckBox345.Size = new System.Drawing.Size(536, 21);
            this.CheckBox345.TabIndex = 10;
            this.CheckBox345.Text = "CheckBox345";
            this.CheckBox345.UseVisualStyleBackColor = true;
            // 
            // TextBox346
            // 
            this.TextBox346.Location = new System.Drawing.Point(6, 270);
            this.TextBox346.Name = "TextBox346";
            this.TextBox346.UseSystemPasswordChar = true;
            this.TextBox346.Size = new System.Drawing.Size(536, 22);
            this.TextBox346.TabIndex = 11;
            // 
            // TextBox347
            // 
            this.TextBox347.Location = new System.Drawing.Point(6, 295);
            this.TextBox347.Name = "TextBox347";
            this.TextBox347.UseSystemPasswordChar = true;
            this.TextBox347.Size = new System.Drawing.Size(536, 22);
            this.TextBox347.TabIndex = 12;
            // 
            // LinkLabel348
            // 
            this.LinkLabel348.AutoSize = true;
            this.LinkLabel348.Location = new System.Drawing.Point(6, 320);
            this.LinkLabel348.Name = "LinkLabel348";
            this.LinkLabel348.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel348.TabIndex = 13;
            this.LinkLabel348.TabStop = true;
            this.LinkLabel348.Text = "LinkLabel348";
            this.LinkLabel348.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PickItem);
            // 
            // LinkLabel349
            // 
            this.LinkLabel349.AutoSize = true;
            this.LinkLabel349.Location = new System.Drawing.Point(6, 340);
            this.LinkLabel349.Name = "LinkLabel349";
            this.LinkLabel349.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel349.TabIndex = 14;
            this.LinkLabel349.TabStop = true;
            this.LinkLabel349.Text = "LinkLabel349";
            this.LinkLabel349.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PickItem);
            // 
            // LinkLabel350
            // 
            this.LinkLabel350.AutoSize = true;
            this.LinkLabel350.Location = new System.Drawing.Point(6, 360);
            this.LinkLabel350.Name = "LinkLabel350";
            this.LinkLabel350.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel350.TabIndex = 15;
            this.LinkLabel350.TabStop = true;
            this.LinkLabel350.Text = "LinkLabel350";
            // 
            // ComboBox351
            // 
            this.ComboBox351.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox351.FormattingEnabled = true;
            this.ComboBox351.Location = new System.Drawing.Point(6, 380);
            this.ComboBox351.Name = "ComboBox351";
            this.ComboBox351.Size = new System.Drawing.Size(536, 23);
            this.ComboBox351.TabIndex = 16;
            // 
            // Label352
            // 
            this.Label352.AutoSize = true;
            this.Label352.Location = new System.Drawing.Point(6, 406);
            this.Label352.Name = "Label352";
            this.Label352.Size = new System.Drawing.Size(400, 17);
            this.Label352.TabIndex = 17;
            this.Label352.Text = "Label352";
            // 
            // CheckBox353
            // 
            this.CheckBox353.Location = new System.Drawing.Point(6, 426);
            this.CheckBox353.Name = "CheckBox353";
            this.CheckBox353.Size = new System.Drawing.Size(536, 21);
            this.CheckBox353.TabIndex = 18;
            this.CheckBox353.Text = "CheckBox353";
            this.CheckBox353.UseVisualStyleBackColor = true;
            // 
            // LinkLabel354
            // 
            this.LinkLabel354.AutoSize = true;
            this.LinkLabel354.Location = new System.Drawing.Point(6, 450);
            this.LinkLabel354.Name = "LinkLabel354";
            this.LinkLabel354.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel354.TabIndex = 19;
            this.LinkLabel354.TabStop = true;
            this.LinkLabel354.Text = "LinkLabel354";
            this.LinkLabel354.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseFinalStatuses);
            // 
            // Label355
            // 
            this.Label355.AutoSize = true;
            this.Label355.Location = new System.Drawing.Point(6, 470);
            this.Label355.Name = "Label355";
            this.Label355.Size = new System.Drawing.Size(400, 17);
            this.Label355.TabIndex = 20;
            this.Label355.Text = "Label355";
            // 
            // CheckBox356
            // 
            this.CheckBox356.Location = new System.Drawing.Point(6, 490);
            this.CheckBox356.Name = "CheckBox356";
            this.CheckBox356.Size = new System.Drawing.Size(536, 21);
            this.CheckBox356.TabIndex = 21;
            this.CheckBox356.Text = "CheckBox356";
            this.CheckBox356.UseVisualStyleBackColor = true;
            // 
            // LinkLabel357
            // 
            this.LinkLabel357.AutoSize = true;
            this.LinkLabel357.Location = new System.Drawing.Point(6, 514);
            this.LinkLabel357.Name = "LinkLabel357";
            this.LinkLabel357.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel357.TabIndex = 22;
            this.LinkLabel357.TabStop = true;
            this.LinkLabel357.Text = "LinkLabel357";
            this.LinkLabel357.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseFinalStatuses);
            // 
            // CheckBox358
            // 
            this.CheckBox358.Location = new System.Drawing.Point(6, 534);
            this.CheckBox358.Name = "CheckBox358";
            this.CheckBox358.Size = new System.Drawing.Size(536, 21);
            this.CheckBox358.TabIndex = 23;
            this.CheckBox358.Text = "CheckBox358";
            this.CheckBox358.UseVisualStyleBackColor = true;
            this.CheckBox358.CheckedChanged += new System.EventHandler(this.SyncTertiaryPanelEnabled);
            // 
            // GroupBox359
            // 
            this.GroupBox359.Controls.Add(this.FlowLayoutPanel360);
            this.GroupBox359.Location = new System.Drawing.Point(6, 223);
            this.GroupBox359.Name = "GroupBox359";
            this.GroupBox359.Size = new System.Drawing.Size(548, 391);
            this.GroupBox359.TabIndex = 2;
            this.GroupBox359.Text = "GroupBox359";
            // 
            // FlowLayoutPanel360
            // 
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl361);
            this.FlowLayoutPanel360.Controls.Add(this.Panel362);
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl363);
            this.FlowLayoutPanel360.Controls.Add(this.Panel364);
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl367);
            this.FlowLayoutPanel360.Controls.Add(this.Panel368);
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl371);
            this.FlowLayoutPanel360.Controls.Add(this.Panel372);
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl375);
            this.FlowLayoutPanel360.Controls.Add(this.PictureBox376);
            this.FlowLayoutPanel360.Controls.Add(this.PictureBox377);
            this.FlowLayoutPanel360.Controls.Add(this.RequirementControl378);
            this.FlowLayoutPanel360.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowLayoutPanel360.WrapContents = false;
            this.FlowLayoutPanel360.Location = new System.Drawing.Point(6, 20);
            this.FlowLayoutPanel360.Name = "FlowLayoutPanel360";
            this.FlowLayoutPanel360.Size = new System.Drawing.Size(536, 362);
            this.FlowLayoutPanel360.TabIndex = 0;
            // 
            // RequirementControl361
            // 
            this.RequirementControl361.Location = new System.Drawing.Point(3, 3);
            this.RequirementControl361.Name = "RequirementControl361";
            this.RequirementControl361.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl361.TabIndex = 0;
            this.RequirementControl361.Text = "RequirementControl361";
            // 
            // Panel362
            // 
            this.Panel362.Location = new System.Drawing.Point(3, 30);
            this.Panel362.Name = "Panel362";
            this.Panel362.Size = new System.Drawing.Size(530, 6);
            this.Panel362.TabIndex = 1;
            // 
            // RequirementControl363
            // 
            this.RequirementControl363.Location = new System.Drawing.Point(3, 39);
            this.RequirementControl363.Name = "RequirementControl363";
            this.RequirementControl363.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl363.TabIndex = 2;
            this.RequirementControl363.Text = "RequirementControl363";
            // 
            // Panel364
            // 
            this.Panel364.Controls.Add(this.Label365);
            this.Panel364.Controls.Add(this.LinkLabel366);
            this.Panel364.Location = new System.Drawing.Point(3, 66);
            this.Panel364.Name = "Panel364";
            this.Panel364.Size = new System.Drawing.Size(530, 46);
            this.Panel364.TabIndex = 3;
            // 
            // Label365
            // 
            this.Label365.AutoSize = true;
            this.Label365.Location = new System.Drawing.Point(3, 3);
            this.Label365.Name = "Label365";
            this.Label365.Size = new System.Drawing.Size(400, 17);
            this.Label365.TabIndex = 0;
            this.Label365.Text = "Label365";
            // 
            // LinkLabel366
            // 
            this.LinkLabel366.AutoSize = true;
            this.LinkLabel366.Location = new System.Drawing.Point(3, 23);
            this.LinkLabel366.Name = "LinkLabel366";
            this.LinkLabel366.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel366.TabIndex = 1;
            this.LinkLabel366.TabStop = true;
            this.LinkLabel366.Text = "LinkLabel366";
            this.LinkLabel366.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowTabAndBlink);
            // 
            // RequirementControl367
            // 
            this.RequirementControl367.Location = new System.Drawing.Point(3, 115);
            this.RequirementControl367.Name = "RequirementControl367";
            this.RequirementControl367.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl367.TabIndex = 4;
            this.RequirementControl367.Text = "RequirementControl367";
            // 
            // Panel368
            // 
            this.Panel368.Controls.Add(this.LinkLabel369);
            this.Panel368.Controls.Add(this.Label370);
            this.Panel368.Location = new System.Drawing.Point(3, 142);
            this.Panel368.Name = "Panel368";
            this.Panel368.Size = new System.Drawing.Size(530, 46);
            this.Panel368.TabIndex = 5;
            // 
            // LinkLabel369
            // 
            this.LinkLabel369.AutoSize = true;
            this.LinkLabel369.Location = new System.Drawing.Point(3, 3);
            this.LinkLabel369.Name = "LinkLabel369";
            this.LinkLabel369.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel369.TabIndex = 0;
            this.LinkLabel369.TabStop = true;
            this.LinkLabel369.Text = "LinkLabel369";
            this.LinkLabel369.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenBinariesCatalog);
            // 
            // Label370
            // 
            this.Label370.AutoSize = true;
            this.Label370.Location = new System.Drawing.Point(3, 23);
            this.Label370.Name = "Label370";
            this.Label370.Size = new System.Drawing.Size(400, 17);
            this.Label370.TabIndex = 1;
            this.Label370.Text = "Label370";
            // 
            // RequirementControl371
            // 
            this.RequirementControl371.Location = new System.Drawing.Point(3, 191);
            this.RequirementControl371.Name = "RequirementControl371";
            this.RequirementControl371.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl371.TabIndex = 6;
            this.RequirementControl371.Text = "RequirementControl371";
            // 
            // Panel372
            // 
            this.Panel372.Controls.Add(this.LinkLabel373);
            this.Panel372.Controls.Add(this.Label374);
            this.Panel372.Location = new System.Drawing.Point(3, 218);
            this.Panel372.Name = "Panel372";
            this.Panel372.Size = new System.Drawing.Size(530, 46);
            this.Panel372.TabIndex = 7;
            // 
            // LinkLabel373
            // 
            this.LinkLabel373.AutoSize = true;
            this.LinkLabel373.Location = new System.Drawing.Point(3, 3);
            this.LinkLabel373.Name = "LinkLabel373";
            this.LinkLabel373.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel373.TabIndex = 0;
            this.LinkLabel373.TabStop = true;
            this.LinkLabel373.Text = "LinkLabel373";
            this.LinkLabel373.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RunElevatedProcess);
            // 
            // Label374
            // 
            this.Label374.AutoSize = true;
            this.Label374.Location = new System.Drawing.Point(3, 23);
            this.Label374.Name = "Label374";
            this.Label374.Size = new System.Drawing.Size(400, 17);
            this.Label374.TabIndex = 1;
            this.Label374.Text = "Label374";
            // 
            // RequirementControl375
            // 
            this.RequirementControl375.Location = new System.Drawing.Point(3, 267);
            this.RequirementControl375.Name = "RequirementControl375";
            this.RequirementControl375.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl375.TabIndex = 8;
            this.RequirementControl375.Text = "RequirementControl375";
            // 
            // PictureBox376
            // 
            this.PictureBox376.Location = new System.Drawing.Point(3, 294);
            this.PictureBox376.Name = "PictureBox376";
            this.PictureBox376.Size = new System.Drawing.Size(16, 16);
            this.PictureBox376.TabIndex = 9;
            this.PictureBox376.TabStop = false;
            // 
            // PictureBox377
            // 
            this.PictureBox377.Location = new System.Drawing.Point(3, 313);
            this.PictureBox377.Name = "PictureBox377";
            this.PictureBox377.Size = new System.Drawing.Size(16, 16);
            this.PictureBox377.TabIndex = 10;
            this.PictureBox377.TabStop = false;
            // 
            // RequirementControl378
            // 
            this.RequirementControl378.Location = new System.Drawing.Point(3, 332);
            this.RequirementControl378.Name = "RequirementControl378";
            this.RequirementControl378.Size = new System.Drawing.Size(530, 24);
            this.RequirementControl378.TabIndex = 11;
            this.RequirementControl378.Text = "RequirementControl378";
            // 
            // Label379
            // 
            this.Label379.AutoSize = true;
            this.Label379.Location = new System.Drawing.Point(6, 1070);
            this.Label379.Name = "Label379";
            this.Label379.Size = new System.Drawing.Size(400, 17);
            this.Label379.TabIndex = 13;
            this.Label379.Text = "Label379";
            this.Label379.Tag = "Maksymalna długość: {0}";
            // 
            // TextBox380
            // 
            this.TextBox380.Location = new System.Drawing.Point(6, 1090);
            this.TextBox380.Name = "TextBox380";
            this.TextBox380.Size = new System.Drawing.Size(548, 22);
            this.TextBox380.TabIndex = 14;
            this.TextBox380.TextChanged += new System.EventHandler(this.UpdateCharacterCount);
            // 
            // Label381
            // 
            this.Label381.AutoSize = true;
            this.Label381.Location = new System.Drawing.Point(6, 1115);
            this.Label381.Name = "Label381";
            this.Label381.Size = new System.Drawing.Size(400, 17);
            this.Label381.TabIndex = 15;
            this.Label381.Text = "Label381";
            // 
            // TabPage382
            // 
            this.TabPage382.Controls.Add(this.GroupBox115);
            this.TabPage382.AutoScroll = true;
            this.TabPage382.Name = "TabPage382";
            this.TabPage382.TabIndex = 14;
            this.TabPage382.Text = "TabPage382";
            // 
            // ContextMenuStrip383
            // 
            this.ContextMenuStrip383.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem384 });
            this.ContextMenuStrip383.Name = "ContextMenuStrip383";
            this.ContextMenuStrip383.Size = new System.Drawing.Size(130, 30);
            // 
            // ToolStripMenuItem384
            // 
            this.ToolStripMenuItem384.Name = "ToolStripMenuItem384";
            this.ToolStripMenuItem384.Size = new System.Drawing.Size(129, 22);
            this.ToolStripMenuItem384.Text = "ToolStripMenuItem384";
            // 
            // TabPage385
            // 
            this.TabPage385.Controls.Add(this.Label386);
            this.TabPage385.Controls.Add(this.LinkLabel387);
            this.TabPage385.Controls.Add(this.Label388);
            this.TabPage385.Controls.Add(this.ComboBox389);
            this.TabPage385.Controls.Add(this.ComboBox390);
            this.TabPage385.Controls.Add(this.Label391);
            this.TabPage385.Controls.Add(this.Label392);
            this.TabPage385.Controls.Add(this.CheckBox393);
            this.TabPage385.Controls.Add(this.GroupBox394);
            this.TabPage385.Controls.Add(this.CheckBox395);
            this.TabPage385.Controls.Add(this.GroupBox411);
            this.TabPage385.Controls.Add(this.LinkLabel424);
            this.TabPage385.Controls.Add(this.Label425);
            this.TabPage385.AutoScroll = true;
            this.TabPage385.Name = "TabPage385";
            this.TabPage385.TabIndex = 15;
            this.TabPage385.Text = "TabPage385";
            // 
            // Label386
            // 
            this.Label386.AutoSize = true;
            this.Label386.Location = new System.Drawing.Point(6, 6);
            this.Label386.Name = "Label386";
            this.Label386.Size = new System.Drawing.Size(400, 17);
            this.Label386.TabIndex = 0;
            this.Label386.Text = "Label386";
            // 
            // LinkLabel387
            // 
            this.LinkLabel387.AutoSize = true;
            this.LinkLabel387.Location = new System.Drawing.Point(6, 26);
            this.LinkLabel387.Name = "LinkLabel387";
            this.LinkLabel387.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel387.TabIndex = 1;
            this.LinkLabel387.TabStop = true;
            this.LinkLabel387.Text = "LinkLabel387";
            this.LinkLabel387.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseReturnStatuses);
            // 
            // Label388
            // 
            this.Label388.AutoSize = true;
            this.Label388.Location = new System.Drawing.Point(6, 46);
            this.Label388.Name = "Label388";
            this.Label388.Size = new System.Drawing.Size(400, 17);
            this.Label388.TabIndex = 2;
            this.Label388.Text = "Label388";
            // 
            // ComboBox389
            // 
            this.ComboBox389.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox389.FormattingEnabled = true;
            this.ComboBox389.Location = new System.Drawing.Point(6, 66);
            this.ComboBox389.Name = "ComboBox389";
            this.ComboBox389.Size = new System.Drawing.Size(548, 23);
            this.ComboBox389.TabIndex = 3;
            // 
            // ComboBox390
            // 
            this.ComboBox390.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox390.FormattingEnabled = true;
            this.ComboBox390.Location = new System.Drawing.Point(6, 92);
            this.ComboBox390.Name = "ComboBox390";
            this.ComboBox390.Size = new System.Drawing.Size(548, 23);
            this.ComboBox390.TabIndex = 4;
            // 
            // Label391
            // 
            this.Label391.AutoSize = true;
            this.Label391.Location = new System.Drawing.Point(6, 118);
            this.Label391.Name = "Label391";
            this.Label391.Size = new System.Drawing.Size(400, 17);
            this.Label391.TabIndex = 5;
            this.Label391.Text = "Label391";
            // 
            // Label392
            // 
            this.Label392.AutoSize = true;
            this.Label392.Location = new System.Drawing.Point(6, 138);
            this.Label392.Name = "Label392";
            this.Label392.Size = new System.Drawing.Size(400, 17);
            this.Label392.TabIndex = 6;
            this.Label392.Text = "Label392";
            // 
            // CheckBox393
            // 
            this.CheckBox393.Location = new System.Drawing.Point(6, 158);
            this.CheckBox393.Name = "CheckBox393";
            this.CheckBox393.Size = new System.Drawing.Size(548, 21);
            this.CheckBox393.TabIndex = 7;
            this.CheckBox393.Text = "CheckBox393";
            this.CheckBox393.UseVisualStyleBackColor = true;
            // 
            // GroupBox394
            // 
            this.GroupBox394.Controls.Add(this.LinkLabel396);
            this.GroupBox394.Location = new System.Drawing.Point(6, 182);
            this.GroupBox394.Name = "GroupBox394";
            this.GroupBox394.Size = new System.Drawing.Size(548, 46);
            this.GroupBox394.TabIndex = 8;
            this.GroupBox394.Text = "GroupBox394";
            // 
            // CheckBox395
            // 
            this.CheckBox395.Location = new System.Drawing.Point(6, 231);
            this.CheckBox395.Name = "CheckBox395";
            this.CheckBox395.Size = new System.Drawing.Size(548, 21);
            this.CheckBox395.TabIndex = 9;
            this.CheckBox395.Text = "CheckBox395";
            this.CheckBox395.UseVisualStyleBackColor = true;
            this.CheckBox395.CheckedChanged += new System.EventHandler(this.SyncFbeEnabled);
            // 
            // LinkLabel396
            // 
            this.LinkLabel396.AutoSize = true;
            this.LinkLabel396.Location = new System.Drawing.Point(6, 20);
            this.LinkLabel396.Name = "LinkLabel396";
            this.LinkLabel396.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel396.TabIndex = 0;
            this.LinkLabel396.TabStop = true;
            this.LinkLabel396.Text = "LinkLabel396";
            this.LinkLabel396.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseReturnStatuses);
            // 
            // TablessControl397
            // 
            this.TablessControl397.Controls.Add(this.TabPage191);
            this.TablessControl397.Controls.Add(this.TabPage190);
            this.TablessControl397.Controls.Add(this.TabPage170);
            this.TablessControl397.Controls.Add(this.TabPage179);
            this.TablessControl397.Controls.Add(this.TabPage22);
            this.TablessControl397.Controls.Add(this.TabPage59);
            this.TablessControl397.Controls.Add(this.TabPage67);
            this.TablessControl397.Controls.Add(this.TabPage89);
            this.TablessControl397.Controls.Add(this.TabPage112);
            this.TablessControl397.Controls.Add(this.TabPage126);
            this.TablessControl397.Controls.Add(this.TabPage134);
            this.TablessControl397.Controls.Add(this.TabPage141);
            this.TablessControl397.Controls.Add(this.TabPage241);
            this.TablessControl397.Controls.Add(this.TabPage309);
            this.TablessControl397.Controls.Add(this.TabPage382);
            this.TablessControl397.Controls.Add(this.TabPage385);
            this.TablessControl397.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablessControl397.Name = "TablessControl397";
            this.TablessControl397.TabIndex = 1;
            this.TablessControl397.SelectedIndex = 0;
            this.TablessControl397.SelectedIndexChanged += new System.EventHandler(this.RefreshRequirementsOnTab);
            // 
            // TableLayoutPanel398
            // 
            this.TableLayoutPanel398.ColumnCount = 2;
            this.TableLayoutPanel398.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.TableLayoutPanel398.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel398.Controls.Add(this.Panel399, 0, 0);
            this.TableLayoutPanel398.SetRowSpan(this.Panel399, 2);
            this.TableLayoutPanel398.Controls.Add(this.TablessControl397, 1, 0);
            this.TableLayoutPanel398.Controls.Add(this.Panel400, 1, 1);
            this.TableLayoutPanel398.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel398.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel398.Name = "TableLayoutPanel398";
            this.TableLayoutPanel398.RowCount = 2;
            this.TableLayoutPanel398.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel398.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.TableLayoutPanel398.Size = new System.Drawing.Size(624, 681);
            this.TableLayoutPanel398.TabIndex = 0;
            // 
            // Panel399
            // 
            this.Panel399.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel399.Name = "Panel399";
            this.Panel399.TabIndex = 0;
            // 
            // Panel400
            // 
            this.Panel400.Controls.Add(this.ProgressBar401);
            this.Panel400.Controls.Add(this.Button402);
            this.Panel400.Controls.Add(this.Button403);
            this.Panel400.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel400.Name = "Panel400";
            this.Panel400.TabIndex = 2;
            // 
            // ProgressBar401
            // 
            this.ProgressBar401.Dock = System.Windows.Forms.DockStyle.Left;
            this.ProgressBar401.Name = "ProgressBar401";
            this.ProgressBar401.Size = new System.Drawing.Size(380, 34);
            this.ProgressBar401.TabIndex = 0;
            this.ProgressBar401.Visible = false;
            // 
            // Button402
            // 
            this.Button402.Dock = System.Windows.Forms.DockStyle.Right;
            this.Button402.Name = "Button402";
            this.Button402.Size = new System.Drawing.Size(100, 34);
            this.Button402.TabIndex = 1;
            this.Button402.Text = "Zapisz";
            this.Button402.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // Button403
            // 
            this.Button403.Dock = System.Windows.Forms.DockStyle.Right;
            this.Button403.Name = "Button403";
            this.Button403.Size = new System.Drawing.Size(100, 34);
            this.Button403.TabIndex = 2;
            this.Button403.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button403.Text = "Anuluj";
            this.Button403.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // LinkLabel404
            // 
            this.LinkLabel404.AutoSize = true;
            this.LinkLabel404.Location = new System.Drawing.Point(6, 136);
            this.LinkLabel404.Name = "LinkLabel404";
            this.LinkLabel404.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel404.TabIndex = 5;
            this.LinkLabel404.TabStop = true;
            this.LinkLabel404.Text = "LinkLabel404";
            this.LinkLabel404.Click += new System.EventHandler(this.ChooseFinalStatusesOnEvent);
            // 
            // LinkLabel405
            // 
            this.LinkLabel405.AutoSize = true;
            this.LinkLabel405.Location = new System.Drawing.Point(6, 88);
            this.LinkLabel405.Name = "LinkLabel405";
            this.LinkLabel405.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel405.TabIndex = 3;
            this.LinkLabel405.TabStop = true;
            this.LinkLabel405.Text = "LinkLabel405";
            this.LinkLabel405.Click += new System.EventHandler(this.ChooseFinalStatusesOnEvent);
            // 
            // CheckBox406
            // 
            this.CheckBox406.Location = new System.Drawing.Point(6, 515);
            this.CheckBox406.Name = "CheckBox406";
            this.CheckBox406.Size = new System.Drawing.Size(536, 21);
            this.CheckBox406.TabIndex = 22;
            this.CheckBox406.Text = "CheckBox406";
            this.CheckBox406.UseVisualStyleBackColor = true;
            // 
            // NumericUpDown407
            // 
            this.NumericUpDown407.Location = new System.Drawing.Point(6, 539);
            this.NumericUpDown407.Name = "NumericUpDown407";
            this.NumericUpDown407.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NumericUpDown407.Size = new System.Drawing.Size(80, 22);
            this.NumericUpDown407.TabIndex = 23;
            // 
            // CheckBox408
            // 
            this.CheckBox408.Location = new System.Drawing.Point(6, 564);
            this.CheckBox408.Name = "CheckBox408";
            this.CheckBox408.Size = new System.Drawing.Size(536, 21);
            this.CheckBox408.TabIndex = 24;
            this.CheckBox408.Text = "CheckBox408";
            this.CheckBox408.UseVisualStyleBackColor = true;
            this.CheckBox408.CheckedChanged += new System.EventHandler(this.SyncFbrEnabled);
            // 
            // CheckBox409
            // 
            this.CheckBox409.Location = new System.Drawing.Point(6, 313);
            this.CheckBox409.Name = "CheckBox409";
            this.CheckBox409.Size = new System.Drawing.Size(536, 21);
            this.CheckBox409.TabIndex = 1;
            this.CheckBox409.Text = "CheckBox409";
            this.CheckBox409.UseVisualStyleBackColor = true;
            // 
            // CheckBox410
            // 
            this.CheckBox410.Location = new System.Drawing.Point(6, 337);
            this.CheckBox410.Name = "CheckBox410";
            this.CheckBox410.Size = new System.Drawing.Size(536, 21);
            this.CheckBox410.TabIndex = 2;
            this.CheckBox410.Text = "CheckBox410";
            this.CheckBox410.UseVisualStyleBackColor = true;
            // 
            // GroupBox411
            // 
            this.GroupBox411.Location = new System.Drawing.Point(6, 255);
            this.GroupBox411.Name = "GroupBox411";
            this.GroupBox411.Size = new System.Drawing.Size(548, 26);
            this.GroupBox411.TabIndex = 10;
            this.GroupBox411.Text = "GroupBox411";
            // 
            // CheckBox412
            // 
            this.CheckBox412.Location = new System.Drawing.Point(6, 158);
            this.CheckBox412.Name = "CheckBox412";
            this.CheckBox412.Size = new System.Drawing.Size(536, 21);
            this.CheckBox412.TabIndex = 6;
            this.CheckBox412.Text = "CheckBox412";
            this.CheckBox412.UseVisualStyleBackColor = true;
            // 
            // CheckBox413
            // 
            this.CheckBox413.Location = new System.Drawing.Point(6, 182);
            this.CheckBox413.Name = "CheckBox413";
            this.CheckBox413.Size = new System.Drawing.Size(536, 21);
            this.CheckBox413.TabIndex = 7;
            this.CheckBox413.Text = "CheckBox413";
            this.CheckBox413.UseVisualStyleBackColor = true;
            this.CheckBox413.CheckedChanged += new System.EventHandler(this.SyncSanitizeOptionsEnabled);
            this.CheckBox413.EnabledChanged += new System.EventHandler(this.SyncSanitizeEnabledPair);
            // 
            // GroupBox414
            // 
            this.GroupBox414.Controls.Add(this.CheckBox415);
            this.GroupBox414.Controls.Add(this.ComboBox416);
            this.GroupBox414.Controls.Add(this.Label417);
            this.GroupBox414.Controls.Add(this.Panel418);
            this.GroupBox414.Location = new System.Drawing.Point(6, 601);
            this.GroupBox414.Name = "GroupBox414";
            this.GroupBox414.Size = new System.Drawing.Size(548, 129);
            this.GroupBox414.TabIndex = 1;
            this.GroupBox414.Text = "GroupBox414";
            // 
            // CheckBox415
            // 
            this.CheckBox415.Location = new System.Drawing.Point(6, 20);
            this.CheckBox415.Name = "CheckBox415";
            this.CheckBox415.Size = new System.Drawing.Size(536, 21);
            this.CheckBox415.TabIndex = 0;
            this.CheckBox415.Text = "CheckBox415";
            this.CheckBox415.UseVisualStyleBackColor = true;
            this.CheckBox415.CheckedChanged += new System.EventHandler(this.SyncFccEnabled);
            // 
            // ComboBox416
            // 
            this.ComboBox416.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox416.FormattingEnabled = true;
            this.ComboBox416.Location = new System.Drawing.Point(6, 44);
            this.ComboBox416.Name = "ComboBox416";
            this.ComboBox416.Size = new System.Drawing.Size(536, 23);
            this.ComboBox416.TabIndex = 1;
            // 
            // Label417
            // 
            this.Label417.AutoSize = true;
            this.Label417.Location = new System.Drawing.Point(6, 70);
            this.Label417.Name = "Label417";
            this.Label417.Size = new System.Drawing.Size(400, 17);
            this.Label417.TabIndex = 2;
            this.Label417.Text = "Label417";
            // 
            // Panel418
            // 
            this.Panel418.Controls.Add(this.CheckBox419);
            this.Panel418.Location = new System.Drawing.Point(6, 90);
            this.Panel418.Name = "Panel418";
            this.Panel418.Size = new System.Drawing.Size(536, 30);
            this.Panel418.TabIndex = 3;
            // 
            // CheckBox419
            // 
            this.CheckBox419.Location = new System.Drawing.Point(3, 3);
            this.CheckBox419.Name = "CheckBox419";
            this.CheckBox419.Size = new System.Drawing.Size(530, 21);
            this.CheckBox419.TabIndex = 0;
            this.CheckBox419.Text = "CheckBox419";
            this.CheckBox419.UseVisualStyleBackColor = true;
            // 
            // Button420
            // 
            this.Button420.Location = new System.Drawing.Point(3, 164);
            this.Button420.Name = "Button420";
            this.Button420.Size = new System.Drawing.Size(160, 25);
            this.Button420.TabIndex = 7;
            this.Button420.Text = "Button420";
            this.Button420.UseVisualStyleBackColor = true;
            this.Button420.Click += new System.EventHandler(this.ConfigureSmtp);
            // 
            // CheckBox421
            // 
            this.CheckBox421.Location = new System.Drawing.Point(3, 192);
            this.CheckBox421.Name = "CheckBox421";
            this.CheckBox421.Size = new System.Drawing.Size(510, 21);
            this.CheckBox421.TabIndex = 8;
            this.CheckBox421.Text = "CheckBox421";
            this.CheckBox421.UseVisualStyleBackColor = true;
            // 
            // LinkLabel422
            // 
            this.LinkLabel422.AutoSize = true;
            this.LinkLabel422.Location = new System.Drawing.Point(6, 206);
            this.LinkLabel422.Name = "LinkLabel422";
            this.LinkLabel422.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel422.TabIndex = 8;
            this.LinkLabel422.TabStop = true;
            this.LinkLabel422.Text = "LinkLabel422";
            this.LinkLabel422.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ElevateAndRestart);
            // 
            // LinkLabel423
            // 
            this.LinkLabel423.AutoSize = true;
            this.LinkLabel423.Location = new System.Drawing.Point(6, 588);
            this.LinkLabel423.Name = "LinkLabel423";
            this.LinkLabel423.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel423.TabIndex = 25;
            this.LinkLabel423.TabStop = true;
            this.LinkLabel423.Text = "LinkLabel423";
            this.LinkLabel423.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenNotesEditor);
            // 
            // LinkLabel424
            // 
            this.LinkLabel424.AutoSize = true;
            this.LinkLabel424.Location = new System.Drawing.Point(6, 284);
            this.LinkLabel424.Name = "LinkLabel424";
            this.LinkLabel424.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel424.TabIndex = 11;
            this.LinkLabel424.TabStop = true;
            this.LinkLabel424.Text = "LinkLabel424";
            this.LinkLabel424.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseReturnStatuses);
            // 
            // Label425
            // 
            this.Label425.AutoSize = true;
            this.Label425.Location = new System.Drawing.Point(6, 304);
            this.Label425.Name = "Label425";
            this.Label425.Size = new System.Drawing.Size(400, 17);
            this.Label425.TabIndex = 12;
            this.Label425.Text = "Label425";
            // 
            // LinkLabel426
            // 
            this.LinkLabel426.AutoSize = true;
            this.LinkLabel426.Location = new System.Drawing.Point(3, 216);
            this.LinkLabel426.Name = "LinkLabel426";
            this.LinkLabel426.Size = new System.Drawing.Size(400, 17);
            this.LinkLabel426.TabIndex = 9;
            this.LinkLabel426.TabStop = true;
            this.LinkLabel426.Text = "LinkLabel426";
            this.LinkLabel426.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenNotesEditor);
            // 
            // CheckBox427
            // 
            this.CheckBox427.Location = new System.Drawing.Point(6, 226);
            this.CheckBox427.Name = "CheckBox427";
            this.CheckBox427.Size = new System.Drawing.Size(536, 21);
            this.CheckBox427.TabIndex = 9;
            this.CheckBox427.Text = "CheckBox427";
            this.CheckBox427.UseVisualStyleBackColor = true;
            // 
            // CheckBox428
            // 
            this.CheckBox428.Location = new System.Drawing.Point(6, 250);
            this.CheckBox428.Name = "CheckBox428";
            this.CheckBox428.Size = new System.Drawing.Size(536, 21);
            this.CheckBox428.TabIndex = 10;
            this.CheckBox428.Text = "CheckBox428";
            this.CheckBox428.UseVisualStyleBackColor = true;
            // 
            // CheckBox429
            // 
            this.CheckBox429.Location = new System.Drawing.Point(6, 274);
            this.CheckBox429.Name = "CheckBox429";
            this.CheckBox429.Size = new System.Drawing.Size(536, 21);
            this.CheckBox429.TabIndex = 11;
            this.CheckBox429.Text = "CheckBox429";
            this.CheckBox429.UseVisualStyleBackColor = true;
            // 
            // cbDatabase
            // 
            this.cbDatabase.FormattingEnabled = true;
            this.cbDatabase.DisplayMember = "db_name";
            this.cbDatabase.Name = "cbDatabase";
            this.cbDatabase.TabIndex = 0;
            // 
            // ConfigForm
            // 
            this.CancelButton = this.Button403;
            this.ClientSize = new System.Drawing.Size(624, 681);
            this.Controls.Add(this.TableLayoutPanel398);
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguracja";
            this.Load += new System.EventHandler(this.InitializeAndCheckAdmin);
            this.Shown += new System.EventHandler(this.OnNoOpLoad);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView174)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox239)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox247)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown304)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox376)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox377)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown407)).EndInit();
            this.Panel418.ResumeLayout(false);
            this.Panel418.PerformLayout();
            this.GroupBox414.ResumeLayout(false);
            this.GroupBox414.PerformLayout();
            this.GroupBox411.ResumeLayout(false);
            this.GroupBox411.PerformLayout();
            this.Panel400.ResumeLayout(false);
            this.Panel400.PerformLayout();
            this.Panel399.ResumeLayout(false);
            this.Panel399.PerformLayout();
            this.TableLayoutPanel398.ResumeLayout(false);
            this.TablessControl397.ResumeLayout(false);
            this.GroupBox394.ResumeLayout(false);
            this.GroupBox394.PerformLayout();
            this.TabPage385.ResumeLayout(false);
            this.TabPage385.PerformLayout();
            this.ContextMenuStrip383.ResumeLayout(false);
            this.TabPage382.ResumeLayout(false);
            this.TabPage382.PerformLayout();
            this.Panel372.ResumeLayout(false);
            this.Panel372.PerformLayout();
            this.Panel368.ResumeLayout(false);
            this.Panel368.PerformLayout();
            this.Panel364.ResumeLayout(false);
            this.Panel364.PerformLayout();
            this.Panel362.ResumeLayout(false);
            this.Panel362.PerformLayout();
            this.FlowLayoutPanel360.ResumeLayout(false);
            this.FlowLayoutPanel360.PerformLayout();
            this.GroupBox359.ResumeLayout(false);
            this.GroupBox359.PerformLayout();
            this.GroupBox333.ResumeLayout(false);
            this.GroupBox333.PerformLayout();
            this.GroupBox325.ResumeLayout(false);
            this.GroupBox325.PerformLayout();
            this.ContextMenuStrip318.ResumeLayout(false);
            this.TabPage309.ResumeLayout(false);
            this.TabPage309.PerformLayout();
            this.Panel307.ResumeLayout(false);
            this.Panel307.PerformLayout();
            this.Panel303.ResumeLayout(false);
            this.Panel303.PerformLayout();
            this.GroupBox300.ResumeLayout(false);
            this.GroupBox300.PerformLayout();
            this.GroupBox295.ResumeLayout(false);
            this.GroupBox295.PerformLayout();
            this.GroupBox290.ResumeLayout(false);
            this.GroupBox290.PerformLayout();
            this.Panel283.ResumeLayout(false);
            this.Panel283.PerformLayout();
            this.GroupBox282.ResumeLayout(false);
            this.GroupBox282.PerformLayout();
            this.Panel281.ResumeLayout(false);
            this.Panel281.PerformLayout();
            this.GroupBox278.ResumeLayout(false);
            this.GroupBox278.PerformLayout();
            this.GroupBox268.ResumeLayout(false);
            this.GroupBox268.PerformLayout();
            this.Panel261.ResumeLayout(false);
            this.Panel261.PerformLayout();
            this.Panel256.ResumeLayout(false);
            this.Panel256.PerformLayout();
            this.Panel244.ResumeLayout(false);
            this.Panel244.PerformLayout();
            this.GroupBox242.ResumeLayout(false);
            this.GroupBox242.PerformLayout();
            this.TabPage241.ResumeLayout(false);
            this.TabPage241.PerformLayout();
            this.Panel238.ResumeLayout(false);
            this.Panel238.PerformLayout();
            this.GroupBox237.ResumeLayout(false);
            this.GroupBox237.PerformLayout();
            this.Panel236.ResumeLayout(false);
            this.Panel236.PerformLayout();
            this.GroupBox231.ResumeLayout(false);
            this.GroupBox231.PerformLayout();
            this.Panel210.ResumeLayout(false);
            this.Panel210.PerformLayout();
            this.GroupBox205.ResumeLayout(false);
            this.GroupBox205.PerformLayout();
            this.Panel200.ResumeLayout(false);
            this.Panel200.PerformLayout();
            this.Panel194.ResumeLayout(false);
            this.Panel194.PerformLayout();
            this.GroupBox193.ResumeLayout(false);
            this.GroupBox193.PerformLayout();
            this.TabPage191.ResumeLayout(false);
            this.TabPage191.PerformLayout();
            this.TabPage190.ResumeLayout(false);
            this.TabPage190.PerformLayout();
            this.GroupBox188.ResumeLayout(false);
            this.GroupBox188.PerformLayout();
            this.Panel184.ResumeLayout(false);
            this.Panel184.PerformLayout();
            this.Panel180.ResumeLayout(false);
            this.Panel180.PerformLayout();
            this.TabPage179.ResumeLayout(false);
            this.TabPage179.PerformLayout();
            this.Panel173.ResumeLayout(false);
            this.Panel173.PerformLayout();
            this.GroupBox171.ResumeLayout(false);
            this.GroupBox171.PerformLayout();
            this.TabPage170.ResumeLayout(false);
            this.TabPage170.PerformLayout();
            this.GroupBox147.ResumeLayout(false);
            this.GroupBox147.PerformLayout();
            this.GroupBox142.ResumeLayout(false);
            this.GroupBox142.PerformLayout();
            this.TabPage141.ResumeLayout(false);
            this.TabPage141.PerformLayout();
            this.GroupBox139.ResumeLayout(false);
            this.GroupBox139.PerformLayout();
            this.GroupBox137.ResumeLayout(false);
            this.GroupBox137.PerformLayout();
            this.TabPage134.ResumeLayout(false);
            this.TabPage134.PerformLayout();
            this.Panel132.ResumeLayout(false);
            this.Panel132.PerformLayout();
            this.GroupBox130.ResumeLayout(false);
            this.GroupBox130.PerformLayout();
            this.TabPage126.ResumeLayout(false);
            this.TabPage126.PerformLayout();
            this.Panel116.ResumeLayout(false);
            this.Panel116.PerformLayout();
            this.GroupBox115.ResumeLayout(false);
            this.GroupBox115.PerformLayout();
            this.TabPage112.ResumeLayout(false);
            this.TabPage112.PerformLayout();
            this.GroupBox106.ResumeLayout(false);
            this.GroupBox106.PerformLayout();
            this.GroupBox99.ResumeLayout(false);
            this.GroupBox99.PerformLayout();
            this.GroupBox95.ResumeLayout(false);
            this.GroupBox95.PerformLayout();
            this.GroupBox90.ResumeLayout(false);
            this.GroupBox90.PerformLayout();
            this.TabPage89.ResumeLayout(false);
            this.TabPage89.PerformLayout();
            this.GroupBox85.ResumeLayout(false);
            this.GroupBox85.PerformLayout();
            this.Panel77.ResumeLayout(false);
            this.Panel77.PerformLayout();
            this.Panel72.ResumeLayout(false);
            this.Panel72.PerformLayout();
            this.GroupBox71.ResumeLayout(false);
            this.GroupBox71.PerformLayout();
            this.GroupBox68.ResumeLayout(false);
            this.GroupBox68.PerformLayout();
            this.TabPage67.ResumeLayout(false);
            this.TabPage67.PerformLayout();
            this.GroupBox61.ResumeLayout(false);
            this.GroupBox61.PerformLayout();
            this.TabPage59.ResumeLayout(false);
            this.TabPage59.PerformLayout();
            this.GroupBox55.ResumeLayout(false);
            this.GroupBox55.PerformLayout();
            this.GroupBox49.ResumeLayout(false);
            this.GroupBox49.PerformLayout();
            this.Panel41.ResumeLayout(false);
            this.Panel41.PerformLayout();
            this.TabPage40.ResumeLayout(false);
            this.TabPage40.PerformLayout();
            this.Panel28.ResumeLayout(false);
            this.Panel28.PerformLayout();
            this.Panel27.ResumeLayout(false);
            this.Panel27.PerformLayout();
            this.TabPage25.ResumeLayout(false);
            this.TabPage25.PerformLayout();
            this.MainTabControl24.ResumeLayout(false);
            this.GroupBox23.ResumeLayout(false);
            this.GroupBox23.PerformLayout();
            this.TabPage22.ResumeLayout(false);
            this.TabPage22.PerformLayout();
            this.SecondaryContextMenu.ResumeLayout(false);
            this.MainContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
