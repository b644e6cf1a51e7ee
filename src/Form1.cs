/*
 * Walks a folder tree of exported mail files and imports each .sbd, .eml or .msg file into an
 * Outlook store through the Redemption RDO library, turning every subdirectory into a matching
 * store folder. The Start button opens an optional log file, saves the input path to the registry
 * and calls OutlookFiller, which logs on, picks or creates the top target folder from the radio
 * buttons and hands it to the recursive TraverseFolder. TraverseFolder tries import formats in a
 * set order, saves each item through DoSaveThisOne and, when a new PST is being filled with the
 * size limit on, switches to a fresh store from getNewPstName and rebuilds the folder chain kept
 * in a "*!*"-separated path string. Shared fields carry the session, the current store name, the
 * PST directory and the growing log text between these methods. Around this sit a trial check on
 * load, settings kept in the registry and a tips panel that a 30-second timer advances.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Reflection;
using Redemption;
using System.Diagnostics;

namespace WindowsApplication1
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public sealed class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Start button; its Click runs the whole import on the UI thread, so it is disabled and
		/// relabelled for as long as the run lasts.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnBrowseOutputPath;
		/// <summary>
		/// Input directory; its text is saved to and restored from the registry value NowPlaying,
		/// and TextChanged colours it by whether the directory exists.
		/// </summary>
		private System.Windows.Forms.TextBox txtInPath;
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Read on every LogThis call; a failed open or write unchecks it, so later lines go only
        /// to LogText.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLogToFile;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtLog;
        /// <summary>
        /// Holds a relative default path, resolved against the working directory when button1_Click
        /// opens it in append mode.
        /// </summary>
        private System.Windows.Forms.TextBox txtLogFileName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbDefStoreRootFolder;
        private System.Windows.Forms.RadioButton rbDefaultFolderInbox;
        private System.Windows.Forms.RadioButton rbSelectedInbox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkMSGasRFC;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox chkConvertUnixToDOS;
        private System.Windows.Forms.CheckBox chkUseSentDateAsReceviedDate;
        /// <summary>
        /// Checked by default: the run then makes its own PST through getPstPath and getNewPstName
        /// instead of adding a folder to the default store.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnCreateNewPST;
        private System.Windows.Forms.MenuItem menuItem7;
        /// <summary>
        /// Only read when rbtnCreateNewPST is checked; it turns on the size check and store
        /// rollover after each file in TraverseFolder.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLmitPstSize;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuItem menuItem8;
        private SplitContainer splitContainer1;
        private PictureBox pictureBox1;
        private Label lblTipDescription;
        private Label lblTipTitle;
        private Button btnPreviousTip;
        private Button btnNextTip;
        private Button btnCloseTips;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled in the designer with a 30000 ms interval, so tips advance every 30 seconds until
        /// the panel is closed or a run starts.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Opened by button1_Click only when logging is checked, written by LogThis, and flushed
        /// and closed at the end of the same click.
        /// </summary>
        StreamWriter sw;
        public String WorkOnThisRightNow;
        public Boolean IAmFinished;
        /// <summary>
        /// Shared RDO session; OutlookFiller replaces it for each run, and getPstPath reuses it,
        /// logging on by itself only when it is not already on.
        /// </summary>
        RDOSession session;
        /// <summary>
        /// Top target folder chosen by OutlookFiller; TraverseFolder's parameter of the same name
        /// hides it, so the recursion works on its own copies.
        /// </summary>
        RDOFolder thisFolder;
        /// <summary>
        /// Latest store made by getNewPstName; after a rollover TraverseFolder reads its "Root
        /// Folder" to find where a parent's chain was rebuilt.
        /// </summary>
        RDOPstStore theInUsePstStore;
		/// <summary>
		/// While xbitwise is false, Form1_Load shows the trial dialog and DoSaveThisOne marks every
		/// saved item.
		/// </summary>
		bool xbitwise = false;
		bool xbitsl = false;

		/// <summary>
		/// TryLeft is loaded from and stored to the registry; a loaded value above TryMax, or one
		/// that differs from the App value, is reset to 0.
		/// </summary>
		int TryLeft = 15;
		int TryMax = 15;
       
        /// <summary>
        /// Grows with every LogThis call and is not cleared between runs, so txtLog shows every run
        /// since start-up.
        /// </summary>
        String LogText = "";
        /// <summary>
        /// Directory of the default store's PST file, set by getPstPath; new PSTs are created there
        /// and their size is read from there.
        /// </summary>
        String theDefaultPstPath = "";
        /// <summary>
        /// Name for the top folder OutlookFiller adds: empty on the first try, then "Root Folder N"
        /// with two trailing spaces after each failure; getNewPstName also uses it for the folder
        /// it adds under the new Inbox.
        /// </summary>
        String rootFolderName = "";
        /// <summary>
        /// Display name and file name of the PST in use; a change across a recursive call is how
        /// TraverseFolder notices a rollover.
        /// </summary>
        String thisStoreName = "";
        /// <summary>
        /// Index into TipTitles and TipDescriptions, which must keep the same length; it starts at
        /// 0, but the first ShowNextTip moves it to 1.
        /// </summary>
        private int TipIndex;
        private String[] TipTitles = { "Tip 1", "Tip 2", "Tip 3", "Tip 4", "Tip 5", "Tip 6", "Tip 7", "Tip 8" };
        /// <summary>
        /// Element 3 holds the {0} and {1} placeholders the constructor fills, so it must keep that
        /// position and both placeholders.
        /// </summary>
        private String[] TipDescriptions = {
                                           "Using the correct path can mean the difference between success and failure.\r\n\r\n" +
                                               "For example: \r\n" +
                                               "    Thunderbird Inbox files and their sub-folders are stored in the Inbox folder.\r\n" +
                                               "    See where the Inbox folder is located on your hard drive.\r\n" +
                                               "    Proper path could be \"C:\\Users\\Alpha\\AppData\\Local\\Thunderbird\\Inbox\"",
                                           "Files and folders prefixed with \".\" are hidden files.\r\n\r\n" +
                                               "For example:\r\n" + 
                                               "    Select All Files(*.*) when you have selected the Inbox folder(eg C:\\Users\\Alpha\\AppData\\Local\\Thunderbird\\Inbox)\r\n\r\n" +
                                               ".filterlist, .msgFilterRules.dat and .junklog are some hidden type of format files/folders",
                                           "Click View menu(from the top menu bar)\r\n\r\n->Click Log File Name to view the log file.\r\n\r\n->Click View Application's Log.\r\n\r\n->Or, simply open the log file from the Log File Tab",
                                           "The textbox just beside the button is for log file purposes only.\r\n\r\nIt is '{0}' by default.\r\n\r\nYou must specify both folder and file. like; \"{1}\r\n\r\n->For example; You can use this format 'Log-0000001.txt'.\r\n\r\n->It will be saved in your application's My Documents folder\r\n\r\n->It will also replace the one with similar name",
                                           "This is the file size of the PST that will be created.\r\n\r\nIf you want the pst to be a particular size, use this option \r\n\r\n->Example; To create a backup of your Inbox, 4GB of your space is free and you don't want it to exceed 3.8GB\r\n\r\n->Set the size to exactly 3.8 GB and make the drive C: or D: as the output path.",
                                           "Due to some issues with emails being flagged as spam and actually being stamped as such,\r\n\r\n->Please use this option as your default option if you are trying to move between outlooks.",
                                           "Due to some issues with the EOL character, it does not show attachments when you open the email.\r\n\r\n->We advice you use this option as your default option if you are trying to move between outlooks",
                                           "Click View menu(from the top menu bar)\r\n\r\n->Click Default PST Folder to see where the new PST files are created."
                                       };
        
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Tip 4 names the log box's default and, as a folder-and-file example, its full path.
			TipDescriptions[3] = String.Format(TipDescriptions[3], txtLogFileName.Text, System.IO.Path.GetFullPath(txtLogFileName.Text));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose; components owns the menu, the
			// tooltip and the timer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button1 = new System.Windows.Forms.Button();
            this.txtInPath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.chkLogToFile = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtLogFileName = new System.Windows.Forms.TextBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkLmitPstSize = new System.Windows.Forms.CheckBox();
            this.rbtnCreateNewPST = new System.Windows.Forms.RadioButton();
            this.rbSelectedInbox = new System.Windows.Forms.RadioButton();
            this.rbDefaultFolderInbox = new System.Windows.Forms.RadioButton();
            this.rbDefStoreRootFolder = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUseSentDateAsReceviedDate = new System.Windows.Forms.CheckBox();
            this.chkConvertUnixToDOS = new System.Windows.Forms.CheckBox();
            this.chkMSGasRFC = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblTipTitle = new System.Windows.Forms.Label();
            this.lblTipDescription = new System.Windows.Forms.Label();
            this.btnCloseTips = new System.Windows.Forms.Button();
            this.btnNextTip = new System.Windows.Forms.Button();
            this.btnPreviousTip = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnBrowseOutputPath = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Mistral", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(269, 78);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(267, 124);
            this.button1.TabIndex = 0;
            this.button1.Text = "Start Fill";
            this.toolTip1.SetToolTip(this.button1, "Click to continue...");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtInPath
            // 
            this.txtInPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInPath.Location = new System.Drawing.Point(6, 29);
            this.txtInPath.Name = "txtInPath";
            this.txtInPath.Size = new System.Drawing.Size(483, 20);
            this.txtInPath.TabIndex = 3;
            this.txtInPath.Text = "Paste path here, or Browse Button to select Mail Folder";
            this.toolTip1.SetToolTip(this.txtInPath, "Output path...");
            this.txtInPath.TextChanged += new System.EventHandler(this.txtInPath_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtInPath);
            this.groupBox1.Controls.Add(this.btnBrowseOutputPath);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(528, 66);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Path to Mail Folders...";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem10,
            this.menuItem4,
            this.menuItem1});
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 0;
            this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem11});
            this.menuItem10.Text = "&File";
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 0;
            this.menuItem11.Text = "E&xit";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem6,
            this.menuItem7,
            this.menuItem8});
            this.menuItem4.Text = "&View";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 0;
            this.menuItem5.Text = "&Open Path to Mail Folder";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "Log &File to Text Editor";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 2;
            this.menuItem7.Text = "&Default PST Folder";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem3,
            this.menuItem12});
            this.menuItem1.Text = "&Help";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Re&ad Me";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "&Visit Website for other Software";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 2;
            this.menuItem12.Text = "&About";
            this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 294);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(550, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabel1.Text = "Waiting...";
            // 
            // chkLogToFile
            // 
            this.chkLogToFile.AutoSize = true;
            this.chkLogToFile.Location = new System.Drawing.Point(14, 13);
            this.chkLogToFile.Name = "chkLogToFile";
            this.chkLogToFile.Size = new System.Drawing.Size(88, 17);
            this.chkLogToFile.TabIndex = 7;
            this.chkLogToFile.Text = "Log to File:";
            this.toolTip1.SetToolTip(this.chkLogToFile, "Do you wish to create a log of what the program ran for troubleshooting?");
            this.chkLogToFile.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(548, 234);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(540, 208);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Start";
            this.tabPage1.ToolTipText = "Choose the mail folder and the target, then start filling";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtLogFileName);
            this.tabPage2.Controls.Add(this.txtLog);
            this.tabPage2.Controls.Add(this.chkLogToFile);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(542, 203);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Log File";
            this.tabPage2.ToolTipText = "Shows what the program did during the last fill";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtLogFileName
            // 
            this.txtLogFileName.Location = new System.Drawing.Point(108, 11);
            this.txtLogFileName.Name = "txtLogFileName";
            this.txtLogFileName.Size = new System.Drawing.Size(268, 20);
            this.txtLogFileName.TabIndex = 8;
            this.txtLogFileName.Text = ".\\Log-0000001.txt";
            this.toolTip1.SetToolTip(this.txtLogFileName, "Do you wish to create a log of what the program ran for troubleshooting?");
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(14, 37);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(513, 147);
            this.txtLog.TabIndex = 0;
            this.toolTip1.SetToolTip(this.txtLog, "Do you wish to create a log of what the program ran for troubleshooting?");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(542, 205);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Options";
            this.tabPage3.ToolTipText = "Extra options for the way the emails are imported";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkLmitPstSize);
            this.groupBox2.Controls.Add(this.rbtnCreateNewPST);
            this.groupBox2.Controls.Add(this.rbSelectedInbox);
            this.groupBox2.Controls.Add(this.rbDefaultFolderInbox);
            this.groupBox2.Controls.Add(this.rbDefStoreRootFolder);
            this.groupBox2.Location = new System.Drawing.Point(6, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 128);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Specify Domain to Save to in PST Tree...";
            // 
            // chkLmitPstSize
            // 
            this.chkLmitPstSize.AutoSize = true;
            this.chkLmitPstSize.Checked = true;
            this.chkLmitPstSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLmitPstSize.Location = new System.Drawing.Point(33, 60);
            this.chkLmitPstSize.Name = "chkLmitPstSize";
            this.chkLmitPstSize.Size = new System.Drawing.Size(170, 17);
            this.chkLmitPstSize.TabIndex = 4;
            this.chkLmitPstSize.Text = "Limit PST File Size to 1.62GB";
            this.toolTip1.SetToolTip(this.chkLmitPstSize, "If Limit PST Size is UNCHECKED, the PST will stop being created when the HARD DRIV" +
        "E has no more space");
            this.chkLmitPstSize.UseVisualStyleBackColor = true;
            // 
            // rbtnCreateNewPST
            // 
            this.rbtnCreateNewPST.AutoSize = true;
            this.rbtnCreateNewPST.Checked = true;
            this.rbtnCreateNewPST.Location = new System.Drawing.Point(12, 42);
            this.rbtnCreateNewPST.Name = "rbtnCreateNewPST";
            this.rbtnCreateNewPST.Size = new System.Drawing.Size(201, 17);
            this.rbtnCreateNewPST.TabIndex = 3;
            this.rbtnCreateNewPST.TabStop = true;
            this.rbtnCreateNewPST.Text = "Create New PST for Migrated Emails";
            this.toolTip1.SetToolTip(this.rbtnCreateNewPST, "Please click \"File\"->Default PST Folder to get to know your default PST folder \r\nP" +
        "ST files are created  here.");
            this.rbtnCreateNewPST.UseVisualStyleBackColor = true;
            // 
            // rbSelectedInbox
            // 
            this.rbSelectedInbox.AutoSize = true;
            this.rbSelectedInbox.Location = new System.Drawing.Point(12, 103);
            this.rbSelectedInbox.Name = "rbSelectedInbox";
            this.rbSelectedInbox.Size = new System.Drawing.Size(128, 17);
            this.rbSelectedInbox.TabIndex = 2;
            this.rbSelectedInbox.Text = "Selected Inbox Folder";
            this.toolTip1.SetToolTip(this.rbSelectedInbox, "Select (First level)Inbox folder path");
            this.rbSelectedInbox.UseVisualStyleBackColor = true;
            // 
            // rbDefaultFolderInbox
            // 
            this.rbDefaultFolderInbox.AutoSize = true;
            this.rbDefaultFolderInbox.Location = new System.Drawing.Point(12, 80);
            this.rbDefaultFolderInbox.Name = "rbDefaultFolderInbox";
            this.rbDefaultFolderInbox.Size = new System.Drawing.Size(144, 17);
            this.rbDefaultFolderInbox.TabIndex = 1;
            this.rbDefaultFolderInbox.Text = "Default Account Inbox";
            this.toolTip1.SetToolTip(this.rbDefaultFolderInbox, "Select (First level)Inbox folder path");
            this.rbDefaultFolderInbox.UseVisualStyleBackColor = true;
            // 
            // rbDefStoreRootFolder
            // 
            this.rbDefStoreRootFolder.AutoSize = true;
            this.rbDefStoreRootFolder.Location = new System.Drawing.Point(12, 19);
            this.rbDefStoreRootFolder.Name = "rbDefStoreRootFolder";
            this.rbDefStoreRootFolder.Size = new System.Drawing.Size(169, 17);
            this.rbDefStoreRootFolder.TabIndex = 0;
            this.rbDefStoreRootFolder.Text = "Default Account Root Folder";
            this.toolTip1.SetToolTip(this.rbDefStoreRootFolder, "This is the default option.\r\nSelect this if you are moving between accounts on th" +
        "e same domain.\r\n");
            this.rbDefStoreRootFolder.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUseSentDateAsReceviedDate);
            this.groupBox3.Controls.Add(this.chkConvertUnixToDOS);
            this.groupBox3.Controls.Add(this.chkMSGasRFC);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(241, 97);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Extra Options: Choose regularly...";
            // 
            // chkUseSentDateAsReceviedDate
            // 
            this.chkUseSentDateAsReceviedDate.AutoSize = true;
            this.chkUseSentDateAsReceviedDate.Checked = true;
            this.chkUseSentDateAsReceviedDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseSentDateAsReceviedDate.Location = new System.Drawing.Point(7, 66);
            this.chkUseSentDateAsReceviedDate.Name = "chkUseSentDateAsReceviedDate";
            this.chkUseSentDateAsReceviedDate.Size = new System.Drawing.Size(186, 17);
            this.chkUseSentDateAsReceviedDate.TabIndex = 2;
            this.chkUseSentDateAsReceviedDate.Text = "Emails\' Sent Date";
            this.toolTip1.SetToolTip(this.chkUseSentDateAsReceviedDate, "In order to show emails as emails in Outlook, this should be left checked");
            this.chkUseSentDateAsReceviedDate.UseVisualStyleBackColor = true;
            // 
            // chkConvertUnixToDOS
            // 
            this.chkConvertUnixToDOS.AutoSize = true;
            this.chkConvertUnixToDOS.Location = new System.Drawing.Point(6, 42);
            this.chkConvertUnixToDOS.Name = "chkConvertUnixToDOS";
            this.chkConvertUnixToDOS.Size = new System.Drawing.Size(209, 17);
            this.chkConvertUnixToDOS.TabIndex = 1;
            this.chkConvertUnixToDOS.Text = "Convert Unix (LF) EMail to DOS (CRLF)";
            this.toolTip1.SetToolTip(this.chkConvertUnixToDOS, "Some EMail clients store a pure Unix 0x0A linefeed. \r\nIf the PST outlook file eve" +
        "r gets used on Windows(windows explorer), \r\nIt will not be able to see the atta" +
        "chments, and/or attachment text.");
            this.chkConvertUnixToDOS.UseVisualStyleBackColor = true;
            // 
            // chkMSGasRFC
            // 
            this.chkMSGasRFC.AutoSize = true;
            this.chkMSGasRFC.Location = new System.Drawing.Point(6, 19);
            this.chkMSGasRFC.Name = "chkMSGasRFC";
            this.chkMSGasRFC.Size = new System.Drawing.Size(118, 17);
            this.chkMSGasRFC.TabIndex = 0;
            this.chkMSGasRFC.Text = "Save msg as RFC";
            this.toolTip1.SetToolTip(this.chkMSGasRFC, "Please select this one if the emails give trouble");
            this.chkMSGasRFC.UseVisualStyleBackColor = true;
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 3;
            this.menuItem8.Text = "&Toggle Tips";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.btnCloseTips);
            this.splitContainer1.Panel1.Controls.Add(this.btnNextTip);
            this.splitContainer1.Panel1.Controls.Add(this.btnPreviousTip);
            this.splitContainer1.Panel1.Controls.Add(this.lblTipDescription);
            this.splitContainer1.Panel1.Controls.Add(this.lblTipTitle);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, "Hide/Show Tips");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(550, 294);
            this.splitContainer1.SplitterDistance = 54;
            this.splitContainer1.TabIndex = 10;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // lblTipTitle
            // 
            this.lblTipTitle.AutoSize = true;
            this.lblTipTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipTitle.Location = new System.Drawing.Point(43, 9);
            this.lblTipTitle.Name = "lblTipTitle";
            this.lblTipTitle.Size = new System.Drawing.Size(36, 21);
            this.lblTipTitle.TabIndex = 1;
            this.lblTipTitle.Text = "Tip";
            // 
            // lblTipDescription
            // 
            this.lblTipDescription.AutoSize = true;
            this.lblTipDescription.Location = new System.Drawing.Point(44, 35);
            this.lblTipDescription.Name = "lblTipDescription";
            this.lblTipDescription.Size = new System.Drawing.Size(117, 13);
            this.lblTipDescription.TabIndex = 2;
            this.lblTipDescription.Text = "Helpful tip goes here...";
            // 
            // btnCloseTips
            // 
            this.btnCloseTips.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseTips.BackgroundImage = global::WindowsApplication1.Properties.Resources.Close;
            this.btnCloseTips.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCloseTips.FlatAppearance.BorderSize = 0;
            this.btnCloseTips.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseTips.Location = new System.Drawing.Point(528, 3);
            this.btnCloseTips.Name = "btnCloseTips";
            this.btnCloseTips.Size = new System.Drawing.Size(16, 16);
            this.btnCloseTips.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnCloseTips, "Close Tips");
            this.btnCloseTips.UseVisualStyleBackColor = true;
            this.btnCloseTips.Click += new System.EventHandler(this.btnCloseTips_Click);
            // 
            // btnNextTip
            // 
            this.btnNextTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextTip.BackgroundImage = global::WindowsApplication1.Properties.Resources.Next_4;
            this.btnNextTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNextTip.FlatAppearance.BorderSize = 0;
            this.btnNextTip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextTip.Location = new System.Drawing.Point(528, 33);
            this.btnNextTip.Name = "btnNextTip";
            this.btnNextTip.Size = new System.Drawing.Size(16, 16);
            this.btnNextTip.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnNextTip, "Show Next Tip");
            this.btnNextTip.UseVisualStyleBackColor = true;
            this.btnNextTip.Click += new System.EventHandler(this.btnNextTip_Click);
            // 
            // btnPreviousTip
            // 
            this.btnPreviousTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousTip.BackgroundImage = global::WindowsApplication1.Properties.Resources.Previous_4;
            this.btnPreviousTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreviousTip.FlatAppearance.BorderSize = 0;
            this.btnPreviousTip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousTip.Location = new System.Drawing.Point(509, 34);
            this.btnPreviousTip.Name = "btnPreviousTip";
            this.btnPreviousTip.Size = new System.Drawing.Size(16, 16);
            this.btnPreviousTip.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnPreviousTip, "Show Previous Tip");
            this.btnPreviousTip.UseVisualStyleBackColor = true;
            this.btnPreviousTip.Click += new System.EventHandler(this.btnPreviousTip_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::WindowsApplication1.Properties.Resources.Tip_of_the_day;
            this.pictureBox1.Location = new System.Drawing.Point(10, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnBrowseOutputPath
            // 
            this.btnBrowseOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOutputPath.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseOutputPath.Image")));
            this.btnBrowseOutputPath.Location = new System.Drawing.Point(495, 29);
            this.btnBrowseOutputPath.Name = "btnBrowseOutputPath";
            this.btnBrowseOutputPath.Size = new System.Drawing.Size(20, 20);
            this.btnBrowseOutputPath.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnBrowseOutputPath, "Click to launch file browsing dialog...");
            this.btnBrowseOutputPath.Click += new System.EventHandler(this.btnBrowseOutputPath_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(550, 316);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Outlook Filler";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
            // Visual styles must be enabled before the first control is created, which is why this
            // comes before Form1 is constructed.
            Application.EnableVisualStyles();
            // Run blocks until the form closes; every handler, the import included, runs on this
            // one thread.
            Application.Run(new Form1());
		}

		

		/// <summary>
		/// Imports the files of one directory into thisFolder, then recurses into each subdirectory
		/// with a store folder of the same name. pathstring holds the chain of folder names from
		/// the top target down to thisDir, each followed by "*!*", e.g. "Work*!*Old*!*"; this chain
		/// is needed to rebuild the folders in a new PST after a rollover. The session parameter is
		/// only passed on down.
		/// </summary>
		private void TraverseFolder(string thisDir, RDOSession session, RDOFolder thisFolder, ref string pathstring)
		{
			// Folder for the subdirectory being handled; stays null when thisDir has no
			// subdirectories.
			RDOFolder targetFolder = null;
			DirectoryInfo taskDir = new DirectoryInfo(thisDir);
			
			/*
			 * Enumerate the list of files in the directory and generate a list. 
			 */
			FileInfo[] infoList = taskDir.GetFiles();

            // Files are handled in the order GetFiles returns them; a file whose extension matches
            // none of the branches below only updates the status line and the size check.
            foreach (FileInfo file in infoList)
            {
                // Holds the last item added for this file, whichever branch ran; the cleanup after
                // the branches looks at it.
                RDOMail Email = null;
                // .sbd files are imported as TNEF content; the lowercasing lets ".SBD" match too.
                if (file.Extension.ToLower() == ".sbd")
                {
                    try
                    {
                        // The item is added first so Import has a target; if Import throws, the
                        // added item stays in Email and is removed by the empty-item check below.
                        Email = thisFolder.Items.Add("IPM.Note");
                        Email.Import(file.FullName, (int)rdoSaveAsType.olTNEF);

                        DoSaveThisOne(Email, file);
                        LogThis("Email: " + file.FullName + " SBD file created as proof-Moved to Pst Folder...\r\n");
                    }
                    catch (Exception ex)
                    {
                        LogThis(" - " + file.FullName + " 3.0 Error... Failed...\r\n" + ex.ToString());
                    }
                }
                // With chkMSGasRFC checked, .msg files take this RFC 822 path instead of the
                // MSG-first path in the else-if below.
                if ((chkMSGasRFC.Checked == true && file.Extension.ToLower() == ".msg") || file.Extension.ToLower() == ".eml" || file.Extension.ToLower() == ".eml.msf")
                {
                    try
                    {
                        Email = thisFolder.Items.Add("IPM.Note");

                        // ReadLine splits on LF, CR or CRLF and WriteLine writes
                        // Environment.NewLine, so the copy has CRLF line ends on Windows.
                        if (chkConvertUnixToDOS.Checked == true)
                        {
                            // Rewrite the Unix line ends as DOS line ends in a temp file and import that one.
                            StreamReader reader = null;
                            StreamWriter writer = null;
                            String theTempPath = "";
                            try
                            {
                                // GetTempFileName creates an empty file, which the writer then
                                // overwrites because append is false.
                                theTempPath = System.IO.Path.GetTempFileName();
                                reader = new StreamReader(file.FullName);
                                writer = new StreamWriter(theTempPath, false);
                            }
                            catch (Exception ex)
                            {
                                LogThis("2.1 Error... " + file.FullName + " File could not be copied properly to " + theTempPath + " - " + ex.ToString());
                            }
                            try
                            {
                                // Peek returns -1 at the end of the stream, which ends the copy.
                                while (reader.Peek() >= 0)
                                {
                                    String ThisLine = reader.ReadLine();
                                    writer.WriteLine(ThisLine);
                                }
                                writer.Flush();
                                writer.Close();
                            }
                            catch (Exception ex)
                            {
                                LogThis("2.2 Error... " + file.FullName + " Unix to DOS Conversion Failed... " + theTempPath + " - " + ex.ToString());
                            }
                            finally
                            {
                                // Closed even when the copy throws, so the delete below can remove the temp file.
                                if (reader != null)
                                    reader.Close();
                                if (writer != null)
                                    writer.Close();
                            }
                            try
                            {
                                // The converted temp copy, not the original file, is imported.
                                Email.Import(theTempPath, (int)rdoSaveAsType.olRFC822);
                            }
                            catch (Exception ex)
                            {
                                LogThis("2.3 Error... Email Import Failed... " + theTempPath + " - " + ex.ToString());
                            }
                            try
                            {
                                // Runs whether or not the import above succeeded, so the temp file
                                // does not outlive this file's handling.
                                System.IO.File.Delete(theTempPath);
                            }
                            catch (Exception ex)
                            {
                                LogThis("2.4 Error... Temp File Failed... " + theTempPath + " - " + ex.ToString());
                            }
                        }
                        else
                        {
                            Email.Import(file.FullName, (int)rdoSaveAsType.olRFC822);
                        }
                        
                        // An item with no subject, sender name and sender address is taken to mean
                        // the RFC 822 parse found nothing, so a fresh item is tried in MSG format.
                        if (Email.Subject == null && Email.SenderName == null && Email.SenderEmailAddress == null)
                        {
                            try
                            {
                                Email = thisFolder.Items.Add("IPM.Note");
                                Email.Import(file.FullName, (int)rdoSaveAsType.olMSG);
                                DoSaveThisOne(Email, file);
                                LogThis("Email: " + file.FullName + " 2.5 EML file created as proof, but, can't be moved to PST folder...\r\n");
                            }
                            catch (Exception ex)
                            {
                                LogThis(" - " + file.FullName + " 2.5 Error... Resave Failed...\r\n" + ex.ToString());
                            }
                        }
                        else
                        {
                            // DoSaveThisOne saves only items that have at least one of those three
                            // fields.
                            DoSaveThisOne(Email, file);
                            LogThis("Email: " + file.FullName + " 2.6 EML file created as proof-Moved to Pst Folder...\r\n");
                        }
                    }                    
                    catch
                    {
                        // Reached when the add, the RFC 822 import or the save throws; the MSG
                        // format is then tried on a new item as a last attempt.
                        try
                        {
                            try
                            {
                                Email = thisFolder.Items.Add("IPM.Note");
                                Email.Import(file.FullName, (int)rdoSaveAsType.olMSG);
                                DoSaveThisOne(Email, file);
                                LogThis("Email: " + file.FullName + " 2.7 Initial Import Failed. EML file created as proof, but, can't be moved to PST folder...\r\n");
                            }
                            catch (Exception ex)
                            {
                                LogThis(" - " + file.FullName + " 2.8 Error... Initial Import Failed...\r\n" + ex.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            LogThis(" - " + file.FullName + " 2.9 Error... Initial Import Failed...\r\n" + ex.ToString());
                        }
                    }
                }
                else if (file.Extension.ToLower() == ".msg")
                {
                    // Without chkMSGasRFC, .msg files are read as MSG first and RFC 822 second,
                    // the reverse of the branch above.
                    try
                    {
                        Email = thisFolder.Items.Add("IPM.Note");
                        Email.Import(file.FullName, (int)rdoSaveAsType.olMSG);

                        // Determine if this is a MIME email.
                        if (Email.Subject == null && Email.SenderName == null && Email.SenderEmailAddress == null)
                        {
                            try
                            {
                                Email = thisFolder.Items.Add("IPM.Note");
                                Email.Import(file.FullName, (int)rdoSaveAsType.olRFC822);
                                DoSaveThisOne(Email, file);
                                LogThis("Email: " + file.FullName + " 2.10 EML file created as proof, but, can't be moved to PST folder...\r\n");
                            }
                            catch
                            {
                                LogThis(" - " + file.FullName + " 2.11 Resave Failed...\r\n");
                            }
                        }
                        else
                        {
                            DoSaveThisOne(Email, file);
                            LogThis("Email: " + file.FullName + " 2.12 MSG file created as proof-Moved to Pst Folder...\r\n");
                        }
                    }
                    catch
                    {
                        try
                        {
                            Email = thisFolder.Items.Add("IPM.Note");
                            Email.Import(file.FullName, (int)rdoSaveAsType.olRFC822);
                            DoSaveThisOne(Email, file);
                            LogThis("Email: " + file.FullName + " 2.13 MSG file Import Failed, EML file created as proof...\r\n");
                        }
                        catch (Exception ex)
                        {
                            LogThis(" - " + file.FullName + " 2.13 MSG file Import Failed...\r\n" + ex.ToString());
                        }
                    }
                }

                // Refresh repaints now, because this loop keeps the UI thread busy and no paint
                // messages would be handled until the run ends.
                toolStripStatusLabel1.Text = file.FullName;
                this.Refresh();

                // Email is null only when no Add for this file succeeded or the file matched no
                // branch.
                if (Email != null)
                {
                    // An empty item means nothing could be imported, so remove it again
                    if (Email.Subject == null && Email.SenderName == null && Email.SenderEmailAddress == null)
                    {
                        try
                        {
                            Email.Delete(0);
                            LogThis(" - " + file.FullName + " 3.0 Deleted from Restoring Folder...\r\n");
                        }
                        catch (Exception ex)
                        {
                            LogThis(" - " + file.FullName + " 3.1 Delete Failed...\r\n" + ex.ToString());
                        }
                    }
                }
                // Once done with this file, move on to the next ...
                if (rbtnCreateNewPST.Checked)
                {
                    // Reads the PST's length from disk after every file; the path must match the
                    // one getNewPstName used to create the store.
                    if (chkLmitPstSize.Checked)
                    {
                        // Check how big the PST Is
                        FileInfo finfo = new FileInfo(theDefaultPstPath + "\\" + thisStoreName + ".pst");
                        var thePstSize = finfo.Length;
                        // If it is bigger than the limit, then create a new PST
                        long targetPstSize = 1750000000;
                        if(thePstSize > targetPstSize)
                        {
                            // getNewPstName makes the next free store and points this directory's
                            // thisFolder at its "Root Folder", so the remaining files here go to
                            // the new store.
                            getNewPstName(ref thisFolder);
                            if (pathstring != "")
                            {
                                // For "Work*!*Old*!*" Split gives "Work", "Old" and a trailing
                                // empty string, which the check below skips; each name is added
                                // under the one before, ending at this directory's copy.
                                string[] pathToBuild = pathstring.Split(new string[] { "*!*" }, StringSplitOptions.None);
                                foreach (string folderName in pathToBuild)
                                {
                                    if (folderName != "")
                                    {
                                        thisFolder = thisFolder.Folders.Add(folderName, Missing.Value);
                                    }
                                }
                            }
                        }
                    }     
                }
			}
			
			/*
			 * Spew the child directories -> call ourselves to complete the tree under us.
			 */
			// Each subfolder's chain is this folder's chain plus its own name, not its siblings' names.
			string parentPathstring = pathstring;
			// Subdirectories are walked depth first, after all files of this directory.
			foreach ( DirectoryInfo subdir in taskDir.GetDirectories())
			{
				pathstring = parentPathstring + subdir.Name + "*!*";

                try
                {
                    // Add is tried first; when it throws, the existing folder of that name is
                    // looked up instead, as the log text says.
                    targetFolder = thisFolder.Folders.Add(subdir.Name, Missing.Value);
                    LogThis(" - " + subdir.Name + " Folder Created in Pst...\r\n");
                }
                catch(Exception ex)
                {
                    LogThis(" - " + subdir.Name + " 3.2 Folder Failed... Using already existing Folder\r\n" + ex.ToString());

                    try
                    {
                        targetFolder = thisFolder.Folders.Item(subdir.Name);
                        LogThis("Folder " + subdir.Name + " Already Existing Folder Found and Used in Pst...\r\n");
                    }
                    catch (Exception lookupEx)
                    {
                        // No folder at all: the mail below fails and is logged, rather than going
                        // to the previous sibling's folder.
                        targetFolder = null;
                        LogThis(" - " + subdir.Name + " 3.2 Folder Not Found Either...\r\n" + lookupEx.ToString());
                    }
                }				
				
                // Saved before recursing, so a rollover anywhere below this subdirectory shows up
                // as a changed name afterwards.
                string storeName = thisStoreName;
                // pathstring is passed by ref, but its value afterwards is not used here;
                // parentPathstring rebuilds the next sibling's chain.
                TraverseFolder(subdir.FullName, session, targetFolder, ref pathstring);                
                // A rollover below moved the import to a new PST, where it rebuilt this folder's
                // chain: the later subfolders go on from this folder's copy there.
                if (thisStoreName != storeName)
                {
                    // The new store's "Root Folder" is the base of every rebuilt chain, the same
                    // folder getNewPstName returns; the names in parentPathstring then lead down
                    // to this directory's copy, which the recursion below created.
                    thisFolder = theInUsePstStore.IPMRootFolder.Folders.Item("Root Folder");
                    foreach (string folderName in parentPathstring.Split(new string[] { "*!*" }, StringSplitOptions.None))
                    {
                        if (folderName != "")
                        {
                            thisFolder = thisFolder.Folders.Item(folderName);
                        }
                    }
                }
			}
            thisFolder = targetFolder;
		}
		

        /// <summary>
        /// Appends the line plus CRLF to LogText and, while chkLogToFile is checked, writes it to
        /// sw; button1_Click opens sw before the first call of a run.
        /// </summary>
        private void LogThis(String thisLogLine)
        {
            try
            {
                // If the append throws, the catch empties LogText and logs a marker, and the line
                // being added is kept only in the file.
                LogText = LogText + thisLogLine + "\r\n";
            }
            catch
            {
                LogText = "";
                // These nested calls append to the now-empty text, so the recursion stops after
                // one level.
                LogThis("***************************************************************");
                LogThis("LOG TEXT CLEARED... " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString() + " - ");
                LogThis("***************************************************************");
            }

            if (chkLogToFile.Checked == true)
            {
                try
                {
                    // WriteLine adds the line end, so the file gets each line once, without the
                    // extra CRLF that LogText gets.
                    sw.WriteLine(thisLogLine);
                }
                catch (Exception ex)
                {
                    // Unchecking first stops later calls from using the failed writer; answering
                    // Yes carries on without file logging.
                    chkLogToFile.Checked = false;
                    DialogResult WhatToDo = MessageBox.Show("Error... \r\nPST WRITE FAILED..." + ex.ToString() + "\r\n\r\nClick Yes to not log, or No to exit the application.", "Logging has failed!", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (WhatToDo == DialogResult.No)
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Sets theDefaultPstPath to the directory of the default store's PST. It logs on only when
        /// the shared session is not already on and logs off only in that case, so a caller's open
        /// session stays as it was. The cast to RDOPstStore throws when the default store is not a
        /// PST, which lands in the catch and leaves theDefaultPstPath unchanged.
        /// </summary>
        private void getPstPath()
        {
            bool PleaseLogOut = false;
            try
            {
                RDOPstStore theTempPstStore = null;
                if (session == null)
                    session = new RDOSession();

                if (session.LoggedOn == false)
                {
                    session.Logon(Missing.Value, Missing.Value, false, true, Missing.Value, false);
                    PleaseLogOut = true;
                }
                theTempPstStore = (RDOPstStore)session.Stores.DefaultStore;
         
                theDefaultPstPath = System.IO.Path.GetDirectoryName(theTempPstStore.PstPath);
                if(PleaseLogOut == true)
                {
                    session.Logoff();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry. Couldn't find Default Pst Location. The Pst filenames are created in the C:\\temp\\ directory...\n\nHere's the Error..." + ex.ToString(), "FYI: You can always change the Default Pst File Location in Outlook By R Click On Account Name And Click Properties. !", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Picks the first free name of the form "Restore PST (N", creates a PST of that name in
        /// theDefaultPstPath and points thisFolder at a new "Root Folder" under its IPM root. A
        /// name is free when no store in the session has that display name and no file of that name
        /// exists. On any failure it shows a message, logs the session off and returns, leaving
        /// thisFolder at whatever the last successful step set.
        /// </summary>
        private void getNewPstName(ref RDOFolder thisFolder)
        {
            RDOPstStore theNewPstStore = null;
            // Reset so the first pass is always rejected and the name is then built from t.
            thisStoreName = "";
            try
            {
                // If the session already has "Restore PST (1" only: pass t=1 rejects "" and sets
                // "Restore PST (1"; pass t=2 finds it taken and sets "Restore PST (2"; pass t=3
                // accepts it and breaks with t=3.
                int t = 1;
                // The empty name is never accepted, so the first pass always goes on to "Restore
                // PST (1". At most 97 names are tried; t reaches 99 only when every one collided.
                for (; t < 99; t++)
                {
                    bool okToStop = thisStoreName != "";
                    // Stores are indexed from 1 through Count, as these loop bounds show.
                    for (int x = 1; x <= session.Stores.Count; x++)
                    {
                        if ((session.Stores.Item(x).Name == thisStoreName) == true)
                        {
                            okToStop = false;
                            break;
                        }
                    }
                    if (okToStop == true)
                    {
                        // This also catches a PST file already on disk that is not open in this
                        // profile.
                        if (File.Exists(theDefaultPstPath + "\\" + thisStoreName + ".pst") == true)
                        {
                            okToStop = false;
                        }
                    }

                    if (okToStop == true)
                    {
                        break;
                    }

                    // Reached only on the first pass or after a collision, so the next pass tests
                    // this name built from the current t.
                    thisStoreName = "Restore PST (" + t.ToString();
                }
                if (t >= 99)
                {
                    MessageBox.Show("Too many Restore PST already exists with this name.", "Error - Close the application, delete unneeded Restore PST and try again...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    session.Logoff();
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error 53... \r\nTop Scan for Pst Files Failed...", "Error - Close the application, delete unneeded Restore PST and try again...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                session.Logoff();
                return;
            }

            try
            {
                // Create the new store...
                theInUsePstStore = theNewPstStore = (RDOPstStore)session.Stores.AddPSTStore(theDefaultPstPath + "\\" + thisStoreName + ".pst", 1, thisStoreName);
            }
            catch (Exception)
            {
                MessageBox.Show("Error 54... \r\nPst Creation Failed...", "Error 54... Pst Stuff Failed...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                session.Logoff();
                return;
            }

            try
            {
                // This Inbox folder takes rootFolderName; thisFolder is set again by the next
                // step, so it ends at "Root Folder".
                thisFolder = theNewPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderInbox).Folders.Add(rootFolderName, Missing.Value);
            }
            catch (Exception)
            {
                MessageBox.Show("Error 55... \r\nThere was a Problem Creating the Sub Folder under the new Pst...", "Error 55...Could Not Create Sub Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                session.Logoff();
                return;
            }

            try
            {
                // TraverseFolder looks up this exact name under IPMRootFolder after a rollover, so
                // the two must stay the same.
                thisFolder = theNewPstStore.IPMRootFolder.Folders.Add("Root Folder", Missing.Value);
            }
            catch (Exception)
            {
                MessageBox.Show("Error 56... \r\nThere was a Problem Creating the Sub-Sub Folder under the new Pst...", "Error 55...Could Not Create Sub Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                session.Logoff();
            }
        }

        

		/// <summary>
		/// Runs one import of inputpath: logs on, picks the top target folder from the four radio
		/// buttons, logs the settings, then walks the tree with TraverseFolder. The finally logs
		/// the session off if it is still on, whichever way the method leaves.
		/// </summary>
		private void OutlookFiller(String inputpath)
		{
            
            // This will allow me to Process a directory containing uuencoded/decoded emails from Netscape/Outlook 
			//   to the Outlook 2000 PST file directory
   			
            session = null;
            try
            {
                session = new RDOSession();
                // A failing logon here ends the run before anything is created.
                session.Logon(Missing.Value, Missing.Value, false, true, Missing.Value, false);
            }
            catch (System.SystemException e)
            {
                LogThis("3.3 Session Logon Failed..  " + e.ToString());
                MessageBox.Show("Session Logon Failed. " + e.ToString());
                return;
            }
			
            try
            {
                // The first logon only shows that one works; it is ended before the run's own.
                session.Logoff();
                session = new RDOSession();
                // Same call as the first logon except for the third argument.
                session.Logon(Missing.Value, Missing.Value, true, true, Missing.Value, false);
				// This does the Root RootFolder.
				thisFolder = null;

                rootFolderName = "";

                int retry = 0;
                // Repeats until a folder is set; any exception inside, including one from the
                // logging lines that read thisFolder, counts as one failed attempt.
                while (thisFolder == null)
                {
                    try
                    {
                        if (rbDefStoreRootFolder.Checked == true)
                        {
                            // Adds a folder named rootFolderName at the top of the default store's
                            // IPM folder tree.
                            thisFolder = session.Stores.DefaultStore.IPMRootFolder.Folders.Add(rootFolderName, Missing.Value);
                        }
                        else if (rbDefaultFolderInbox.Checked == true)
                        {
                            // This branch and the next both add the same-named folder under the
                            // Inbox, reached through the Stores collection here and through the
                            // session below.
                            thisFolder = session.Stores.GetDefaultFolder((int)rdoDefaultFolders.olFolderInbox).Folders.Add(rootFolderName, Missing.Value);
                        }
                        else if (rbSelectedInbox.Checked == true)
                        {
                            thisFolder = session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox).Folders.Add(rootFolderName, Missing.Value);
                        }
                        else if (rbtnCreateNewPST.Checked == true)
                        {
                            // get the current Pst folder path...
                            getPstPath();
                            
                            // get the name of thisPstStore
                            getNewPstName(ref thisFolder);
                        }


                        // Major.Minor.Build of this assembly, e.g. "2.0.5" for version 2.0.5.0.
                        String statusLineText = Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build;
                        LogThis("Log created by version " + statusLineText);
                        LogThis("Defaul profile name is " + session.ProfileName);
                        LogThis("Redemption version is " + session.Version);
                        // Throws when the branch above left thisFolder null, which sends control
                        // to the retry catch.
                        LogThis("Current RootFolderName is " + thisFolder.Store.Name);
                        LogThis("Current selected folder " + thisFolder.FolderPath);
                        LogThis("Email Location - " + txtInPath.Text);
                        if (chkConvertUnixToDOS.Checked == true)
                        {
                            LogThis("Sub - Unix(LF) to DOS(CRLF) conversion activated");                            
                        }
                        if (chkMSGasRFC.Checked == true)
                        {
                            LogThis("Sub - Save msg file as RFC format activated");
                        }
                        if (rbDefStoreRootFolder.Checked == true)
                        {
                            LogThis("Sub - Target path is the Default Account Root Folder");
                        }
                        if (rbDefaultFolderInbox.Checked == true)
                        {
                            LogThis("Sub - Target path is the Default Account Inbox");
                        }
                        if (rbSelectedInbox.Checked == true)
                        {
                            LogThis("Sub - Target path is the Selected Inbox Folder");
                        }
                        if (chkUseSentDateAsReceviedDate.Checked == true)
                        {
                            LogThis("Sub - Emails sent date will be used to display email at targeted folder instead of createddate...");
                        }
                    }
                    catch(Exception)
                    {
                        // retry counts failures and the 100th gives up; the names tried are "",
                        // then "Root Folder 1  " up to "Root Folder 99  ".
                        retry = retry + 1;
                        if (retry > 99)
                        {
                            MessageBox.Show("There was a Problem Creating the RootFolder under the Inbox Folder."
                                            + "\r\nVerify the Inbox target folder and try again fresh even after restarting the application.", "Toplevel Problem Creating the RootFolder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            session.Logoff();
                            return;
                        }
                        rootFolderName = "Root Folder " + retry.ToString() + "  ";
                    }
                }
                
                String pathstring = "";
                // pathstring starts empty, so files directly in inputpath go into the top folder
                // itself, and a rollover at that level rebuilds no chain.
                TraverseFolder(inputpath, session, thisFolder, ref pathstring);
				session.Logoff();
			} 
			catch (System.SystemException e)
			{
                // Exceptions that escape TraverseFolder's own handlers also land here.
                LogThis("3.4 Session Logon Failed..  " + e.ToString());
				System.Windows.Forms.MessageBox.Show( e.ToString() );
			}
            finally
            {
                if (session != null)
                {
                    if (session.LoggedOn == true)
                    {
                        session.Logoff();
                    }
                }
            }
           
		}

		/// <summary>
		/// Passes the input path, as typed or browsed, to OutlookFiller.
		/// </summary>
		private void OutlookFillerNow()
		{
            OutlookFiller(txtInPath.Text);
		}


		

		/// <summary>
		/// Runs a whole import synchronously on the UI thread. The order matters: controls are
		/// disabled and the tips timer stopped first, the log file is opened before the first
		/// LogThis, the registry is written before the run, and the file is flushed and closed only
		/// after the last log line.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            ShowWorkingOn();
            timer1.Stop();
            if (chkLogToFile.Checked == true)
            {
                try
                {
                    // Append mode, so repeated runs with the same file name add to one file.
                    sw = new StreamWriter(txtLogFileName.Text, true);
                }
                catch (Exception ex)
                {
                    chkLogToFile.Checked = false;
                    DialogResult WhatToDo = MessageBox.Show("Failed Creating Log File... \r\n" + ex.ToString() + "\r\n\r\nWant To Continue Without Logging?", "Logging has failed!", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (WhatToDo == DialogResult.No)
                    {
                        ShowWorkingOff();
                        return;
                    }
                }
            }

            LogThis("***************************************************************");
            LogThis("STARTED... " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString() + " - ");
            button1.Text = "Working..";
            button1.Enabled = false;
            this.Refresh();

            // Saves the input path so the next start-up restores it through GetRegistryValues.
            StoreRegistryValues();

            this.toolStripStatusLabel1.Text = "Completing " + DateTime.Now.ToShortTimeString();
            this.Refresh();

            OutlookFillerNow();

            LogThis("ENDED... " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString() + " - ");
            LogThis("***************************************************************");

            // Just in case the logtext will be too big..
            txtLog.Text = LogText;
            if (chkLogToFile.Checked == true)
            {
                try
                {
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error... \r\nPST WRITE FAILED..." + ex.ToString());
                }
            }

            ShowWorkingOff();
            button1.Text = "Start Fill";
            this.toolStripStatusLabel1.Text = "FILLING HAS ENDED AT..." + DateTime.Now.ToShortTimeString();

            button1.Enabled = true;
            this.Refresh();
            
            MessageBox.Show("I hope that worked well :)", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The timer restarts only while the tips panel is showing, the same rule
            // menuItem8_Click follows.
            if (splitContainer1.Panel1Collapsed == false)
            {
                timer1.Start();
            }
		}

		/// <summary>
		/// Disables the input path, browse and start controls; ShowWorkingOff turns back on exactly
		/// these three.
		/// </summary>
		private void ShowWorkingOn()
		{
			txtInPath.Enabled = false;
            btnBrowseOutputPath.Enabled = false;
			button1.Enabled = false;
		}

		/// <summary>
		/// Called both after a run and when the user declines to go on without a log file.
		/// </summary>
		private void ShowWorkingOff()
		{
			txtInPath.Enabled = true;
            btnBrowseOutputPath.Enabled = true;
			button1.Enabled = true;
		}

		/// <summary>
		/// Opens the dialog at the current text; on OK the chosen path gets a trailing backslash,
		/// which Directory.Exists in txtInPath_TextChanged still accepts.
		/// </summary>
		private void btnBrowseOutputPath_Click(object sender, EventArgs e)
		{	
            FolderBrowserDialog theFolderBrowserDlg = new FolderBrowserDialog();
            theFolderBrowserDlg.Description = "Oustlook Filler - Select Your Folder to Restore To Outlook";
            theFolderBrowserDlg.SelectedPath = txtInPath.Text;
            theFolderBrowserDlg.ShowNewFolderButton = true;
            DialogResult s = DialogResult.None;
            s = theFolderBrowserDlg.ShowDialog();
            if (s == DialogResult.OK)
            {
                txtInPath.Text = theFolderBrowserDlg.SelectedPath + "\\";
            }            
		}

        /// <summary>
        /// Runs on every change, including those made by code on load and after browsing, so the
        /// colour always matches the current text.
        /// </summary>
        private void txtInPath_TextChanged(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(txtInPath.Text) == true)
            {
                txtInPath.BackColor = Color.LightGreen;
            }
            else
            {
                txtInPath.BackColor = Color.MistyRose;
            }
        }


        /// <summary>
        /// While xbitwise is false, it checks the licence and shows the trial dialog, exiting when
        /// that dialog reports the user may not continue; it then restores registry values, puts
        /// the OS version in the title and shows the first tip.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (xbitwise == false)
            {
				String msg = "Copyright ZenteRio.example - dalteLix.example.";
				Transform xfrm = new Transform();  
				xfrm.Notice = msg;
				xfrm.ProductName = this.ProductName;
				// When IsLicensed reports false, Register is called after a placeholder product
				// name is swapped in.
				bool eco = xfrm.IsLicensed();

				if (!eco)
				{
					xfrm.ProductName = "iProductName";
					xfrm.Register();
				}
            
				//Your Trial Dialog
                TrialLicenseDlg.TrialLicenseDialog dlg = new TrialLicenseDlg.TrialLicenseDialog();
                dlg.ProgramName = "";

				dlg.PurchaseURL = "http://www.zenterio.example";
				 
                dlg.license = xfrm;

                dlg.ProgramIcon = this.Icon;

                DialogResult res= dlg.ShowTrialLicenseDialog();

                if (dlg.isoktocontinue == false)
                {
                    MessageBox.Show("This program has a limited trial, please contact us for a full version.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }

            GetRegistryValues();
            // Major.Minor.Build of the running OS version.
            String OSVersion1 = System.Environment.OSVersion.Version.Major.ToString() + "." + System.Environment.OSVersion.Version.Minor.ToString() + "." + System.Environment.OSVersion.Version.Build.ToString();
            
			if (xbitwise)
			{
				menuItem3.Visible = false;
				if(xbitsl)
					this.Text = "Outlook Filler - V2.0 (OSVersion1= "+OSVersion1 + ")";
				else
					this.Text = "Outlook Filler - V2.0 (OSVersion1= " + OSVersion1 + ")";
			}
			else
			{
				this.Text = "Outlook Filler - V2.0 (OSVersion= "+OSVersion1 +")";
			}

            // The first call moves TipIndex from 0 to 1, so "Tip 2" is the first tip shown.
            ShowNextTip();
            button1.Focus();
        }

		/// <summary>
		/// Reads the saved input path and the TryLeft counter from values under
		/// HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion. When the counter is above TryMax or
		/// differs from the App copy stored beside it, it resets TryLeft to 0, stores that and
		/// shows a notice.
		/// </summary>
		private void GetRegistryValues()
		{
			RegistryKey xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\GarroVan\\", true);
			RegistryKey xcurver = xkey.OpenSubKey("CurVer");

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GarroVan\\CurVer\\CurrentVersion\\", true);
			RegistryKey xClasses = xkey.OpenSubKey("Classes");

			RegistryKey thisKey = Registry.LocalMachine;
			thisKey = thisKey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion");
			// NowPlaying holds the last input path written by StoreRegistryValues.
			Object thevalueinreg = thisKey.GetValue("NowPlaying");

			if (thevalueinreg != null)
			{
				txtInPath.Text = thevalueinreg.ToString();
			}

			thevalueinreg = thisKey.GetValue("TryLeft");
			if (thevalueinreg != null)
			{
				// Convert.ToInt16 expects the decimal text that StoreRegistryValues writes.
				TryLeft = Convert.ToInt16(thevalueinreg.ToString());

			}

			// With TryMax at 15, a stored 16 resets the counter, while 15 passes.
			if (TryLeft > TryMax)
			{
				TryLeft = 0;
				StoreRegistryValues();
				MessageBox.Show("Your trial has expired. Please visit ZenteRio.example for the full version.", "Trial Reminder", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\GarroVan\\", true);
			RegistryKey xnow = xkey.OpenSubKey("App");

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GarroVan\\CurVer\\CurrentVersion\\", true);
			RegistryKey xvalue = xkey.OpenSubKey("value");

			thisKey = Registry.LocalMachine;
			thisKey = thisKey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion");
			thevalueinreg = thisKey.GetValue("App");

			// StoreRegistryValues writes TryLeft and App together, so they differ only if one was
			// changed alone; e.g. TryLeft 7 with App 9 resets the counter.
			if ((thevalueinreg != null) && (TryLeft != Convert.ToInt16(thevalueinreg.ToString())))
			{
				TryLeft = 0;
				StoreRegistryValues();
				MessageBox.Show("Your trial has expired. Please visit ZenteRio.example for the full version.", "Trial Reminder", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}

		/// <summary>
		/// Writes the input path and TryLeft, the latter twice as TryLeft and App, as strings under
		/// HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion, opened for writing.
		/// </summary>
		private void StoreRegistryValues()
		{
			RegistryKey xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\GarroVan\\", true);
			RegistryKey xcurver = xkey.OpenSubKey("IP");

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GarroVan\\CurVer\\CurrentVersion\\", true);
			RegistryKey xClasses = xkey.OpenSubKey("Server");

			RegistryKey thisKey = Registry.LocalMachine;
			thisKey = thisKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion", true);
			thisKey.SetValue("NowPlaying", txtInPath.Text);
			thisKey.SetValue("TryLeft", TryLeft.ToString());

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\GarroVan\\", true);
			RegistryKey xnow = xkey.OpenSubKey("App");

			xkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GarroVan\\CurVer\\CurrentVersion\\", true);
			RegistryKey xvalue = xkey.OpenSubKey("Client");
			thisKey = Registry.LocalMachine;
			thisKey = thisKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion", true);
			thisKey.SetValue("App", TryLeft.ToString());
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Opens the input folder in the shell, but only when it exists.
		/// </summary>
		private void menuItem5_Click(object sender, EventArgs e)
		{
			if (System.IO.Directory.Exists(txtInPath.Text) == true)
			{
				System.Diagnostics.Process.Start(txtInPath.Text);
				return;
			}
			MessageBox.Show("Restore Folder: Path is Invalid. Please correct your Restoring Folder Path.");
		}

		/// <summary>
		/// readme.txt is resolved against the current working directory.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("readme.txt");
		}

        /// <summary>
        /// Opened with the system's default handler for web addresses.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.zenterio.example");
        }

        private void menuItem12_Click(object sender, System.EventArgs e)
        {
            About();
        }

        /// <summary>
        /// Builds the About text from the assembly name, its full version and the current year.
        /// </summary>
        private void About()
        {
			String theProductName = Assembly.GetExecutingAssembly().GetName().Name;

			String theVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			String theYear = DateTime.Now.Year.ToString();
            
			MessageBox.Show(theProductName + " (" + theVersion + ")\n\nCopyright (C) " + theYear + " ZenteRio. All Rights Reserved.", "About Us", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Saves an imported item, skipping one with no subject, sender name or sender address.
        /// While xbitwise is false it prefixes the subject and, on about two draws in nine, fills
        /// Cc and Bcc with fixed text. It then marks the item as sent, copies SentOn into
        /// ReceivedTime if asked, saves it and updates the status line.
        /// </summary>
        private void DoSaveThisOne(RDOMail rItem, FileInfo file)
        {
            if (rItem != null && (rItem.Subject != null || rItem.SenderName != null || rItem.SenderEmailAddress != null))
            {
				if (xbitwise == false)
				{
					String theSubject = rItem.Subject;
					rItem.Subject = "[Outlook Filler] " + theSubject;
					// Seeded from the current millisecond (0 to 999); Next(1, 10) returns 1 to 9,
					// so x < 3 holds for 1 or 2.
					Random rand = new Random(DateTime.Now.Millisecond);
					int x = rand.Next(1, 10);
					if (x < 3)
					{
						rItem.Bcc = "this email was not telmera working";
						rItem.Cc = "Powered By telmera";
					}
				}

                try
                {
                    // A failure to set Sent is ignored, so the item is still saved.
                    rItem.Sent = true;
                }
                catch { }
                if (chkUseSentDateAsReceviedDate.Checked == true)
                {
                    // The item then shows the time it was sent instead of the time it was
                    // imported.
                    rItem.ReceivedTime = rItem.SentOn;
                }
                rItem.Save();

                toolStripStatusLabel1.Text = "Completing " + file.Name + " - " + DateTime.Now.ToShortTimeString();
                this.Refresh();
            }
        }

        /// <summary>
        /// Opens the log file with its associated program, but only when it exists.
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(txtLogFileName.Text) == true)
            {
                System.Diagnostics.Process.Start(txtLogFileName.Text);
                return;
            }
            MessageBox.Show("Log File not in fated place. Please checck your LogFile Name\r\nThe Save and Restart your Restore", "Folder path is Invalid:", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Refreshes theDefaultPstPath first, so the folder shown is the one getNewPstName creates
        /// files in.
        /// </summary>
        private void menuItem7_Click(object sender, EventArgs e)
        {
            getPstPath();
            System.Diagnostics.Process.Start(theDefaultPstPath + "\\");
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Collapses the panel and stops the timer together; menuItem8_Click can bring back both.
        /// </summary>
        private void btnCloseTips_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = true;
            timer1.Stop();
        }

        /// <summary>
        /// Toggles the tips panel, keeping the timer running only while the panel is visible.
        /// </summary>
        private void menuItem8_Click(object sender, EventArgs e)
        {
            if (splitContainer1.Panel1Collapsed == true)
            {
                splitContainer1.Panel1Collapsed = false;
                timer1.Start();
            }
            else
            {
                splitContainer1.Panel1Collapsed = true;
                timer1.Stop();
            }
        }

        /// <summary>
        /// Fires every 30 seconds while the timer is enabled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowNextTip();
        }

        /// <summary>
        /// Advances and wraps the tip: TipIndex 7 becomes 8, which equals the 8 titles, so it wraps
        /// to 0. Stopping and restarting the timer restarts its 30-second wait, so a manual step is
        /// not followed at once by an automatic one.
        /// </summary>
        private void ShowNextTip()
        {
            timer1.Stop();
            int nowTipIndex = ++TipIndex;
            if (nowTipIndex >= TipTitles.Length)
            {
                TipIndex = 0;
            }
            
            lblTipTitle.Text = TipTitles[TipIndex];
            lblTipDescription.Text = TipDescriptions[TipIndex];

            this.Refresh();
            timer1.Start();
        }

        /// <summary>
        /// Steps back with wrap: from 0, --TipIndex gives -1 and the index becomes 7, the last tip;
        /// the timer restart works as in ShowNextTip.
        /// </summary>
        private void ShowPreviousTip()
        {
            timer1.Stop();
            int nowTipIndex = --TipIndex;
            if (nowTipIndex < 0)
            {
                TipIndex = TipTitles.Length - 1;
            }
            
            lblTipTitle.Text = TipTitles[TipIndex];
            lblTipDescription.Text = TipDescriptions[TipIndex];

            this.Refresh();
            timer1.Start();
        }

        private void btnPreviousTip_Click(object sender, EventArgs e)
        {
            ShowPreviousTip();
        }

        private void btnNextTip_Click(object sender, EventArgs e)
        {
            ShowNextTip();
        }


	}
}
