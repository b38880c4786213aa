/*
 * Runs a hidden window whose only visible part is a notification-area icon with a context menu
 * that launches external client commands. Main builds the form and then starts a message loop with
 * no main window. The constructor loads the icon resource, builds the invisible window, and calls
 * Initializenotifyicon, which creates the tray icon and fills a six-entry menu whose items route
 * to the handlers below. A refresh first reads the registry through Getsftservername to find the
 * server whose ID value is 1, stores its name in sftservername, and then shells out to the refresh
 * command. Exit hides the icon and stops the message loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace SysTraySample
{
    public class Form : System.Windows.Forms.Form
    {
        #region NotifyIcon (controls wiring, as designer will not let us use WithEvents any more
        /// <summary>
        /// Events are reached through the NotifyIcon property, so every assignment of an icon goes
        /// through the setter that wires the handlers.
        /// </summary>
        [AccessedThroughProperty("NotifyIcon")]
        private NotifyIcon _NotifyIcon;

        /// <summary>
        /// The setter detaches MouseDown and DoubleClick from the old icon before attaching them to
        /// the new one, so a replaced icon no longer reaches these handlers. Synchronized locks on
        /// this instance for the duration of the swap.
        /// </summary>
        private NotifyIcon NotifyIcon
        {
            get
            {
                return this._NotifyIcon;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._NotifyIcon != null)
                {
                    this._NotifyIcon.MouseDown -= new MouseEventHandler(this.NotifyIcon_MouseDown);
                    this._NotifyIcon.DoubleClick -= new EventHandler(this.NotifyIcon_DoubleClick);
                }
                this._NotifyIcon = value;
                if (this._NotifyIcon != null)
                {
                    this._NotifyIcon.MouseDown += new MouseEventHandler(this.NotifyIcon_MouseDown);
                    this._NotifyIcon.DoubleClick += new EventHandler(this.NotifyIcon_DoubleClick);
                }
            }
        }
        #endregion

        #region class data
        private IContainer components;
        /// <summary>
        /// Server subkey name chosen by Getsftservername. It is null until a scan finds a match,
        /// and a later scan that finds no match leaves the earlier value in place.
        /// </summary>
        public string sftservername;
        /// <summary>
        /// Caption used for every message box this form raises.
        /// </summary>
        private string sfttitle;
        private Icon mSmileIcon;
        private bool mSmileDisplayed;

        /// <summary>
        /// Set by ShowFormSelect when About is chosen and null until then, which
        /// NotifyIcon_MouseDown checks before touching it.
        /// </summary>
        private Options mOptions;
        /// <summary>
        /// Sized to six entries in the constructor. Index 4 is the About item that
        /// NotifyIcon_MouseDown enables or disables, so reordering the menu must keep that index in
        /// step.
        /// </summary>
        private MenuItem[] mMenuItems;
        #endregion

        #region automatic
        /// <summary>
        /// Releases the container filled in InitializeComponent before the base form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the window invisible and inert: opacity 0, disabled, no taskbar button and no
        /// control box, so the user only ever interacts through the tray icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIcon.Text = "";
            this.NotifyIcon.Visible = true;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 248);
            this.ControlBox = false;
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        }

        /// <summary>
        /// Order matters here. The icon and the six-slot array must exist before
        /// Initializenotifyicon reads and fills them, and the stream name must match the embedded
        /// resource name exactly.
        /// </summary>
        public Form()
        {
            this.Load += new System.EventHandler(this.Form_Load);

            this.sfttitle = "SoftGrid System Tray Utility";
            this.mSmileIcon = new System.Drawing.Icon(typeof(Form).Assembly.GetManifestResourceStream("SysTraySample.face02.ico"));

            this.mMenuItems = new MenuItem[6];

            this.InitializeComponent();

            this.Hide();

            this.Initializenotifyicon();
        }

        #region get softgrid client settings
        /// <summary>
        /// Lists the subkeys under the servers key in HKLM and picks the first one whose ID value
        /// reads as "1". GetUpperBound(0) is the last index, so an empty list gives -1 and shows
        /// the message box, while three subkeys give 2. A missing servers key is treated as an
        /// empty list.
        /// </summary>
        private void Getsftservername()
        {
            RegistryKey Services;
            RegistryKey DCSettings;
            string ValueName = null;
            string[] SubKeyNames;
            string ServerID = null;
            int SubKeyNameCount;

            Services = Registry.LocalMachine.OpenSubKey(@"Software\Softricity\SoftGrid Client\CurrentVersion\DC Servers");

            SubKeyNames = Services == null ? new string[0] : Services.GetSubKeyNames();
            if (Services != null) Services.Close();
            SubKeyNameCount = SubKeyNames.GetUpperBound(0);

            if (SubKeyNameCount == -1)
            {
                // no DC available
                Interaction.MsgBox("There's no MIME Server configured in the SoftGrid Client. Please contact you Administrator.", MsgBoxStyle.Information, this.sfttitle);
            }
            else
            {
                foreach (string SubKeyName in SubKeyNames)
                {
                    ValueName = "ID";
                    DCSettings = Registry.LocalMachine.OpenSubKey(@"Software\Softricity\SoftGrid Client\CurrentVersion\DC Servers\" + SubKeyName);
                    // Conversions.ToString turns a numeric value such as DWORD 1 into "1" as well,
                    // so both string and numeric IDs match.
                    ServerID = Conversions.ToString(DCSettings.GetValue(ValueName));
                    DCSettings.Close();
                    if (ServerID == "1")
                    {
                        this.sftservername = SubKeyName;
                        // Stopping at the first match means the earliest matching subkey in
                        // enumeration order wins.
                        break;
                    }
                }
            }
        }
        #endregion

        #region System Tray
        /// <summary>
        /// Assigning through the NotifyIcon property attaches MouseDown and DoubleClick to this new
        /// icon. The menu shows mMenuItems in array order, and the "-" caption renders as a
        /// separator line.
        /// </summary>
        private void Initializenotifyicon()
        {
            ContextMenu cmContextMenu;

            this.NotifyIcon = new System.Windows.Forms.NotifyIcon();

            // initialize the icon
            this.NotifyIcon.Icon = this.mSmileIcon;
            this.NotifyIcon.Text = "Refresh SoftGrid Application List";
            this.NotifyIcon.Visible = true;
            this.mSmileDisplayed = true;

            // initialize Menu items
            this.mMenuItems[0] = new MenuItem("Refresh SoftGrid Applications", new EventHandler(this.AppRefresh));
            // The bold default entry is the same action that a double-click on the icon performs.
            this.mMenuItems[0].DefaultItem = true;
            this.mMenuItems[1] = new MenuItem("SoftGrid Client Options", new EventHandler(this.SftOptionDialog));
            this.mMenuItems[2] = new MenuItem("Remove All Apps from Cache", new EventHandler(this.SftClearCache));
            this.mMenuItems[3] = new MenuItem("-");
            this.mMenuItems[4] = new MenuItem("About", new EventHandler(this.ShowFormSelect));
            this.mMenuItems[5] = new MenuItem("Exit", new EventHandler(this.ExitSelect));

            cmContextMenu = new ContextMenu(this.mMenuItems);

            // attach to shortcut icon
            this.NotifyIcon.ContextMenu = cmContextMenu;
        }

        /// <summary>
        /// Creates a fresh Options form on every call, blocks in ShowDialog until the user closes
        /// it, and then disposes it.
        /// </summary>
        private void ShowFormSelect(object sender, EventArgs e)
        {
            this.mOptions = new Options();

            // show form modal, wait for answer
            this.mOptions.ShowDialog();
            this.mOptions.Dispose();
        }

        /// <summary>
        /// Re-reads the registry on every call, so a changed server is picked up. Quotes are
        /// removed before the name is wrapped in quotes, so a name with spaces stays one argument:
        /// My Server becomes server:"My Server". Strings.Len returns 0 for null, so nothing runs
        /// when no name was found. The command is started without waiting.
        /// </summary>
        private void AppRefresh(object sender, EventArgs e)
        {
            Getsftservername();
            if (Strings.Len(this.sftservername) > 0)
            {
                Interaction.Shell("sftmime /refresh server:\"" + this.sftservername.Replace("\"", "") + "\"", AppWinStyle.NormalFocus, false, -1);
            }
        }

        /// <summary>
        /// Only a Yes answer runs the global removal; any other answer does nothing.
        /// </summary>
        private void SftClearCache(object sender, EventArgs e)
        {
            MsgBoxResult ClearCache = Interaction.MsgBox("This will REMOVE ALL applications from the SoftGrid Client Cache. Continue ?", MsgBoxStyle.YesNo, this.sfttitle);
            if (ClearCache == MsgBoxResult.Yes)
            {
                Interaction.Shell("sftmime /remove obj:app /global /complete", AppWinStyle.NormalFocus, false, -1);
            }
        }

        private void SftOptionDialog(object sender, EventArgs e)
        {
            Interaction.Shell("sfttray.exe /options", AppWinStyle.NormalFocus, false, -1);
        }

        /// <summary>
        /// Hiding the icon first removes it from the notification area. Application.Exit then ends
        /// the loop that Main started with Application.Run.
        /// </summary>
        private void ExitSelect(object sender, EventArgs e)
        {
            //hide notifyicon and exit the whole program
            this.NotifyIcon.Visible = false;
            this.Close();
            System.Windows.Forms.Application.Exit();
        }

        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // default action Refresh SoftGrid Application List

            AppRefresh(sender, e);
        }

        /// <summary>
        /// Acts only on right clicks after About has been opened at least once. The About item is
        /// enabled only while that form is not visible, and Activate brings the form forward.
        /// </summary>
        private void NotifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // open the context menu
            if ((MouseButtons.Right == e.Button) & (this.mOptions != null))
            {
                this.mMenuItems[4].Enabled = !this.mOptions.Visible;
                this.mOptions.Activate();
            }
        }
        #endregion 
        #endregion

        /// <summary>
        /// Builds the form for its side effects and runs a message loop with no main window, so
        /// only Application.Exit in ExitSelect ends the program. STAThread gives the UI the
        /// single-threaded apartment that WinForms needs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Form main = new Form();

            System.Windows.Forms.Application.Run();

        }

        /// <summary>
        /// Empty handler, attached in the constructor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
        }
    }
}
