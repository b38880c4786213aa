/*
 * Defines the modal About window: a tab control with four pages of fixed text, plus a picture and
 * a window icon read from the form's embedded resources. All controls are built in
 * InitializeComponent, which the constructor calls, and each control is stored through a property.
 * The TabControl1 and RichTextBox1 setters also move their event handler from the old control to
 * the new one. Every handler is empty except Button3_Click, which ends the whole application.
 * Form.ShowFormSelect creates a new instance for each showing and disposes it when the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SysTraySample
{
    public class Options : System.Windows.Forms.Form
    {
        #region Controls
        /// <summary>
        /// Each backing field is written only through the property named in its attribute, so the
        /// setters that wire events see every assignment.
        /// </summary>
        [AccessedThroughProperty("RichTextBox1")]
        private RichTextBox _RichTextBox1;
        [AccessedThroughProperty("TabPage4")]
        private TabPage _TabPage4;
        [AccessedThroughProperty("RichTextBox2")]
        private RichTextBox _RichTextBox2;
        [AccessedThroughProperty("TabPage1")]
        private TabPage _TabPage1;
        [AccessedThroughProperty("TabPage3")]
        private TabPage _TabPage3;
        [AccessedThroughProperty("RichTextBox3")]
        private RichTextBox _RichTextBox3;
        [AccessedThroughProperty("TabPage2")]
        private TabPage _TabPage2;
        [AccessedThroughProperty("TabControl1")]
        private TabControl _TabControl1;
        [AccessedThroughProperty("RichTextBox4")]
        private RichTextBox _RichTextBox4;
        [AccessedThroughProperty("PictureBox2")]
        private PictureBox _PictureBox2;
        #endregion

        #region TabControl1.SelectedIndexChanged 
        /// <summary>
        /// The setter unhooks SelectedIndexChanged from the old tab control and hooks it on the new
        /// one, so replacing the control leaves no stale subscription. Synchronized locks on the
        /// form instance while it runs.
        /// </summary>
        internal virtual TabControl TabControl1
        {
            get
            {
                return this._TabControl1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._TabControl1 != null)
                {
                    this._TabControl1.SelectedIndexChanged -= new System.EventHandler(this.TabControl1_SelectedIndexChanged);
                }
                this._TabControl1 = value;
                if (this._TabControl1 != null)
                {
                    this._TabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
                }
            }
        }
        #endregion

        #region TabPage
        /// <summary>
        /// Plain stored pages with no event wiring. Display order follows the Add calls in
        /// InitializeComponent (TabPage4, 2, 3, then 1), not the numbers in the names.
        /// </summary>
        internal virtual TabPage TabPage3
        {
            get
            {
                return this._TabPage3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage3 = value;
            }
        }

        internal virtual TabPage TabPage4
        {
            get
            {
                return this._TabPage4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage4 = value;
            }
        }

        internal virtual TabPage TabPage2
        {
            get
            {
                return this._TabPage2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage2 = value;
            }
        }

        internal virtual TabPage TabPage1
        {
            get
            {
                return this._TabPage1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage1 = value;
            }
        }
        #endregion

        #region RichTextBox1
        /// <summary>
        /// Same detach-then-attach pattern as TabControl1, applied to TextChanged.
        /// </summary>
        internal virtual RichTextBox RichTextBox1
        {
            get
            {
                return this._RichTextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._RichTextBox1 != null)
                {
                    this._RichTextBox1.TextChanged -= new System.EventHandler(this.RichTextBox1_TextChanged);
                }
                this._RichTextBox1 = value;
                if (this._RichTextBox1 != null)
                {
                    this._RichTextBox1.TextChanged += new System.EventHandler(this.RichTextBox1_TextChanged);
                }
            }
        }
        #endregion

        #region RichTextBox2
        /// <summary>
        /// Plain stored control with no event wiring; it holds the release text and fills its page.
        /// </summary>
        internal virtual RichTextBox RichTextBox2
        {
            get
            {
                return this._RichTextBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._RichTextBox2 = value;
            }
        }
        #endregion

        #region RichTextBox3
        internal virtual RichTextBox RichTextBox3
        {
            get
            {
                return this._RichTextBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._RichTextBox3 = value;
            }
        }
        #endregion

        #region RichTextBox4
        internal virtual RichTextBox RichTextBox4
        {
            get
            {
                return this._RichTextBox4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._RichTextBox4 = value;
            }
        }
        #endregion

        #region PictureBox2
        /// <summary>
        /// Holds the image that InitializeComponent reads from the resource key PictureBox2.Image.
        /// </summary>
        internal virtual PictureBox PictureBox2
        {
            get
            {
                return this._PictureBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._PictureBox2 = value;
            }
        }
        #endregion

        #region Automatic
        #region Class Data
        /// <summary>
        /// Nothing in this class assigns the container, so it stays null and Dispose skips it. The
        /// controls are released through the form's control tree in base.Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        /// <summary>
        /// The Load handler is attached before InitializeComponent runs, so it is in place before
        /// the form can load.
        /// </summary>
        public Options()
        {
            this.Load += new System.EventHandler(this.Options_Load);
            this.InitializeComponent();
        }
        #region Form Stuff
        /// <summary>
        /// Disposes the container when it is set and always passes disposal on to the base form.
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
        /// Builds the controls, nests each text box in its page and the pages in TabControl1, then
        /// sizes the form. SuspendLayout and ResumeLayout(false) keep layout from running on every
        /// property change. Page size follows from the tab control: 320x224 minus 4 pixels per side
        /// and a 22-pixel tab strip plus 4 at the bottom gives 312x198. Resources come from the
        /// file tied to the Options type, so the keys PictureBox2.Image and $this.Icon must exist
        /// there.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(Options));
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.RichTextBox4 = new System.Windows.Forms.RichTextBox();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.RichTextBox2 = new System.Windows.Forms.RichTextBox();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.RichTextBox3 = new System.Windows.Forms.RichTextBox();
            this.TabControl1.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage4);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Controls.Add(this.TabPage3);
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(320, 224);
            this.TabControl1.TabIndex = 7;
            // 
            // TabPage4
            // 
            this.TabPage4.Controls.Add(this.RichTextBox4);
            this.TabPage4.Controls.Add(this.PictureBox2);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Size = new System.Drawing.Size(312, 198);
            this.TabPage4.TabIndex = 3;
            this.TabPage4.Text = "About";
            // 
            // RichTextBox4
            // 
            this.RichTextBox4.Location = new System.Drawing.Point(0, 32);
            this.RichTextBox4.Name = "RichTextBox4";
            this.RichTextBox4.Size = new System.Drawing.Size(168, 120);
            this.RichTextBox4.TabIndex = 1;
            this.RichTextBox4.Text = "Developed by:\nAlex Doe\n\nsoftgrid@traytool.example\nhttp://www.traytool.example\nhttp://portal.consultancy.example\n\nVersion 0.6";
            // 
            // PictureBox2
            // 
            this.PictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox2.Image")));
            this.PictureBox2.Location = new System.Drawing.Point(176, 32);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(128, 120);
            this.PictureBox2.TabIndex = 0;
            this.PictureBox2.TabStop = false;
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.RichTextBox2);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(312, 198);
            this.TabPage2.TabIndex = 4;
            this.TabPage2.Text = "Release Notes";
            // 
            // RichTextBox2
            // 
            this.RichTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBox2.Location = new System.Drawing.Point(0, 0);
            this.RichTextBox2.Name = "RichTextBox2";
            this.RichTextBox2.Size = new System.Drawing.Size(312, 198);
            this.RichTextBox2.TabIndex = 1;
            this.RichTextBox2.Text = "0.6 23-04-2005\n\nFixed a bug where the refresh function did not\nwork with a space in the configured Mime server.\nChanged minor code, titles and text messages.\n\n0.5 22-04-2005\n\nDouble Clicking the System Tray Utility now\nautomatically refreshes the SoftGrid Application\nList.\n\n0.4 18-03-2005\n\nFixed crashes when recalling the About screen\na couple of times.\nImproved \"Refresh\" function.\n\n0.3 10-03-2005 (first public release)\n\nI decided to make this utility a System Tray utility.\nThis way i will try to make it a more end-user friendly\nutility which can be deployed along side the SoftGrid \nClient for Windows Desktops and Terminal Server.\n\n0.2 16-11-2004 (no public release)\n\nI added the \"Clear Cache\" button which cleares the\ncomplete SoftGrid Client Cache including all personal\nsettings of the user clicking this button.\nSee the \"How to\" tab to see how to get it working.\n\n0.1 01-10-2004 (no public release)\n\nJust created this tool for myself because i was doing\na lot of Sequencing and testing. The only button was\nthe \"Refresh\" button which refreshes the SoftGrid\napplication list.";
            // 
            // TabPage3
            // 
            this.TabPage3.Controls.Add(this.RichTextBox1);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(312, 198);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "How To";
            // 
            // RichTextBox1
            // 
            this.RichTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBox1.Location = new System.Drawing.Point(0, 0);
            this.RichTextBox1.Name = "RichTextBox1";
            this.RichTextBox1.Size = new System.Drawing.Size(312, 198);
            this.RichTextBox1.TabIndex = 0;
            this.RichTextBox1.Text = "How to:\n\n1. Use the utility. Rightclick the System Tray Icon to\nsee the options. Double Click the System Tray Icon\nto Refresh the SoftGrid Application List.\n\n2. Get the \"Clear Cache\" button to work.\nWith local admins rights this shouldn\'t be a problem.\nFor users to be able to clear the complete cache the\nfollowing registry key should be set on the client\nmachine:\n\nHKLM\\Software\\Softricity\\SoftGrid Client\\CurrentVersion\\Permissions\nRemoveAppComplete \"REG_DWORD\" = 1 (default = 0)\n\nOr use the SoftGrid Client 3.1 Policy Template to\nconfigure this through Active Directory. The\nPolicy Template can be found on:\nhttp://www.traytool.example";
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.RichTextBox3);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(312, 198);
            this.TabPage1.TabIndex = 5;
            this.TabPage1.Text = "Sys. Req.";
            // 
            // RichTextBox3
            // 
            this.RichTextBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBox3.Location = new System.Drawing.Point(0, 0);
            this.RichTextBox3.Name = "RichTextBox3";
            this.RichTextBox3.Size = new System.Drawing.Size(312, 198);
            this.RichTextBox3.TabIndex = 1;
            this.RichTextBox3.Text = "System requirements:\n\nSoftricity SoftGrid Client 3.1 or higher installed.\n\n.Net Framework 1.1 or higher installed.";
            // 
            // Options
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 229);
            this.Controls.Add(this.TabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoftGrid System Tray Utility";
            this.TabControl1.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        /// <summary>
        /// Empty handler, attached in the constructor and run when the dialog first loads.
        /// </summary>
        private void Options_Load(object sender, System.EventArgs e)
        {
        }

        private void StatusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
        {

        }

        /// <summary>
        /// ProjectData.EndApp from the Visual Basic runtime ends the whole application, not only
        /// this dialog.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {


            ProjectData.EndApp();
        }

        private void StatusBar1_PanelClick_1(object sender, StatusBarPanelClickEventArgs e)
        {
            // no action
        }

        private void PictureBox1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler, attached by the RichTextBox1 setter.
        /// </summary>
        private void RichTextBox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler, attached by the TabControl1 setter; changing tabs has no side effects.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void TextBox2_TextChanged(object sender, System.EventArgs e)
        {

        }

    }

}
