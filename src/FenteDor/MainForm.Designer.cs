namespace FenteDor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CmdTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewImages = new System.Windows.Forms.ImageList(this.components);
            this.SplitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ParamsGroupBox = new System.Windows.Forms.GroupBox();
            this.ParamPanel = new System.Windows.Forms.Panel();
            this.ExecButton = new System.Windows.Forms.Button();
            this.SplitContainer3 = new System.Windows.Forms.SplitContainer();
            this.ProtocolGroupBox = new System.Windows.Forms.GroupBox();
            this.ProtocolTextBox = new System.Windows.Forms.RichTextBox();
            this.ResultGroupBox = new System.Windows.Forms.GroupBox();
            this.ResultTextBox = new System.Windows.Forms.RichTextBox();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.CmdLabel = new System.Windows.Forms.Label();
            this.CmdLabelCaption = new System.Windows.Forms.Label();
            this.MainMenuStrip.SuspendLayout();
            this.MainStatusStrip.SuspendLayout();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.SplitContainer2.Panel1.SuspendLayout();
            this.SplitContainer2.Panel2.SuspendLayout();
            this.SplitContainer2.SuspendLayout();
            this.ParamsGroupBox.SuspendLayout();
            this.ParamPanel.SuspendLayout();
            this.SplitContainer3.Panel1.SuspendLayout();
            this.SplitContainer3.Panel2.SuspendLayout();
            this.SplitContainer3.SuspendLayout();
            this.ProtocolGroupBox.SuspendLayout();
            this.ResultGroupBox.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenuStrip
            // 
            this.MainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.SettingsToolStripMenuItem,
            this.ReferenceToolStripMenuItem});
            this.MainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip.Name = "MainMenuStrip";
            this.MainMenuStrip.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.MainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MainMenuStrip.Size = new System.Drawing.Size(984, 24);
            this.MainMenuStrip.TabIndex = 2;
            this.MainMenuStrip.Text = "MainMenuStrip";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitToolStripMenuItem,
            this.compareToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.FileToolStripMenuItem.Text = "Файл";
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.ExitToolStripMenuItem.Text = "Выход";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // compareToolStripMenuItem
            // 
            this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
            this.compareToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.compareToolStripMenuItem.Text = "Сверка прошивки";
            this.compareToolStripMenuItem.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
            // 
            // SettingsToolStripMenuItem
            // 
            this.SettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectionToolStripMenuItem});
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            this.SettingsToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.SettingsToolStripMenuItem.Text = "Настройки";
            // 
            // ConnectionToolStripMenuItem
            // 
            this.ConnectionToolStripMenuItem.Name = "ConnectionToolStripMenuItem";
            this.ConnectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ConnectionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.ConnectionToolStripMenuItem.Text = "Подключение";
            this.ConnectionToolStripMenuItem.Click += new System.EventHandler(this.ConnectionSettings_Click);
            // 
            // ReferenceToolStripMenuItem
            // 
            this.ReferenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutToolStripMenuItem});
            this.ReferenceToolStripMenuItem.Name = "ReferenceToolStripMenuItem";
            this.ReferenceToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ReferenceToolStripMenuItem.Text = "Справка";
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.AboutToolStripMenuItem.Text = "О программе";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // MainStatusStrip
            // 
            this.MainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel});
            this.MainStatusStrip.Location = new System.Drawing.Point(0, 540);
            this.MainStatusStrip.Name = "MainStatusStrip";
            this.MainStatusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.MainStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.MainStatusStrip.Size = new System.Drawing.Size(984, 22);
            this.MainStatusStrip.TabIndex = 3;
            this.MainStatusStrip.Text = "MainStatusStrip";
            // 
            // ToolStripStatusLabel
            // 
            this.ToolStripStatusLabel.Name = "ToolStripStatusLabel";
            this.ToolStripStatusLabel.Size = new System.Drawing.Size(112, 17);
            this.ToolStripStatusLabel.Text = "toolStripStatusLabel";
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer1.Location = new System.Drawing.Point(0, 24);
            this.SplitContainer1.Name = "SplitContainer1";
            // 
            // SplitContainer1.Panel1
            // 
            this.SplitContainer1.Panel1.Controls.Add(this.CmdTreeView);
            this.SplitContainer1.Panel1.Margin = new System.Windows.Forms.Padding(0, 30, 0, 30);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.Controls.Add(this.SplitContainer2);
            this.SplitContainer1.Panel2.Controls.Add(this.TopPanel);
            this.SplitContainer1.Size = new System.Drawing.Size(984, 516);
            this.SplitContainer1.SplitterDistance = 252;
            this.SplitContainer1.TabIndex = 4;
            // 
            // CmdTreeView
            // 
            this.CmdTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CmdTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdTreeView.ImageIndex = 0;
            this.CmdTreeView.ImageList = this.TreeViewImages;
            this.CmdTreeView.Location = new System.Drawing.Point(0, 0);
            this.CmdTreeView.Name = "CmdTreeView";
            this.CmdTreeView.SelectedImageIndex = 0;
            this.CmdTreeView.Size = new System.Drawing.Size(252, 516);
            this.CmdTreeView.TabIndex = 0;
            this.CmdTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CmdTreeView_NodeMouseDoubleClick);
            // 
            // TreeViewImages
            // 
            this.TreeViewImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewImages.ImageStream")));
            this.TreeViewImages.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewImages.Images.SetKeyName(0, "select.png");
            this.TreeViewImages.Images.SetKeyName(1, "group.png");
            this.TreeViewImages.Images.SetKeyName(2, "command.png");
            this.TreeViewImages.Images.SetKeyName(3, "stop.png");
            // 
            // SplitContainer2
            // 
            this.SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer2.Location = new System.Drawing.Point(0, 37);
            this.SplitContainer2.Name = "SplitContainer2";
            // 
            // SplitContainer2.Panel1
            // 
            this.SplitContainer2.Panel1.Controls.Add(this.ParamsGroupBox);
            // 
            // SplitContainer2.Panel2
            // 
            this.SplitContainer2.Panel2.Controls.Add(this.SplitContainer3);
            this.SplitContainer2.Size = new System.Drawing.Size(728, 479);
            this.SplitContainer2.SplitterDistance = 358;
            this.SplitContainer2.TabIndex = 2;
            // 
            // ParamsGroupBox
            // 
            this.ParamsGroupBox.Controls.Add(this.ParamPanel);
            this.ParamsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ParamsGroupBox.Name = "ParamsGroupBox";
            this.ParamsGroupBox.Size = new System.Drawing.Size(358, 479);
            this.ParamsGroupBox.TabIndex = 1;
            this.ParamsGroupBox.TabStop = false;
            this.ParamsGroupBox.Text = "Параметры команды:";
            // 
            // ParamPanel
            // 
            this.ParamPanel.Controls.Add(this.ExecButton);
            this.ParamPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamPanel.Location = new System.Drawing.Point(3, 19);
            this.ParamPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ParamPanel.Name = "ParamPanel";
            this.ParamPanel.Size = new System.Drawing.Size(352, 457);
            this.ParamPanel.TabIndex = 1;
            // 
            // ExecButton
            // 
            this.ExecButton.Enabled = false;
            this.ExecButton.Location = new System.Drawing.Point(3, 3);
            this.ExecButton.Name = "ExecButton";
            this.ExecButton.Size = new System.Drawing.Size(131, 28);
            this.ExecButton.TabIndex = 1;
            this.ExecButton.Text = "Выполнить";
            this.ExecButton.UseVisualStyleBackColor = true;
            this.ExecButton.Click += new System.EventHandler(this.ExecButton_Click);
            // 
            // SplitContainer3
            // 
            this.SplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer3.Name = "SplitContainer3";
            this.SplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer3.Panel1
            // 
            this.SplitContainer3.Panel1.Controls.Add(this.ProtocolGroupBox);
            // 
            // SplitContainer3.Panel2
            // 
            this.SplitContainer3.Panel2.Controls.Add(this.ResultGroupBox);
            this.SplitContainer3.Size = new System.Drawing.Size(366, 479);
            this.SplitContainer3.SplitterDistance = 210;
            this.SplitContainer3.TabIndex = 0;
            // 
            // ProtocolGroupBox
            // 
            this.ProtocolGroupBox.Controls.Add(this.ProtocolTextBox);
            this.ProtocolGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProtocolGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ProtocolGroupBox.Name = "ProtocolGroupBox";
            this.ProtocolGroupBox.Size = new System.Drawing.Size(366, 210);
            this.ProtocolGroupBox.TabIndex = 1;
            this.ProtocolGroupBox.TabStop = false;
            this.ProtocolGroupBox.Text = "Протокол:";
            // 
            // ProtocolTextBox
            // 
            this.ProtocolTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProtocolTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProtocolTextBox.Location = new System.Drawing.Point(3, 19);
            this.ProtocolTextBox.Name = "ProtocolTextBox";
            this.ProtocolTextBox.ReadOnly = true;
            this.ProtocolTextBox.Size = new System.Drawing.Size(360, 188);
            this.ProtocolTextBox.TabIndex = 0;
            this.ProtocolTextBox.Text = "";
            // 
            // ResultGroupBox
            // 
            this.ResultGroupBox.Controls.Add(this.ResultTextBox);
            this.ResultGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ResultGroupBox.Name = "ResultGroupBox";
            this.ResultGroupBox.Size = new System.Drawing.Size(366, 265);
            this.ResultGroupBox.TabIndex = 1;
            this.ResultGroupBox.TabStop = false;
            this.ResultGroupBox.Text = "Результат:";
            // 
            // ResultTextBox
            // 
            this.ResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResultTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultTextBox.Location = new System.Drawing.Point(3, 19);
            this.ResultTextBox.Name = "ResultTextBox";
            this.ResultTextBox.ReadOnly = true;
            this.ResultTextBox.Size = new System.Drawing.Size(360, 243);
            this.ResultTextBox.TabIndex = 0;
            this.ResultTextBox.Text = "";
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.CmdLabel);
            this.TopPanel.Controls.Add(this.CmdLabelCaption);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(728, 37);
            this.TopPanel.TabIndex = 1;
            // 
            // CmdLabel
            // 
            this.CmdLabel.AutoSize = true;
            this.CmdLabel.Location = new System.Drawing.Point(87, 13);
            this.CmdLabel.Name = "CmdLabel";
            this.CmdLabel.Size = new System.Drawing.Size(14, 15);
            this.CmdLabel.TabIndex = 5;
            this.CmdLabel.Text = "-";
            // 
            // CmdLabelCaption
            // 
            this.CmdLabelCaption.AutoSize = true;
            this.CmdLabelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CmdLabelCaption.Location = new System.Drawing.Point(3, 11);
            this.CmdLabelCaption.Name = "CmdLabelCaption";
            this.CmdLabelCaption.Size = new System.Drawing.Size(78, 17);
            this.CmdLabelCaption.TabIndex = 4;
            this.CmdLabelCaption.Text = "Команда:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.SplitContainer1);
            this.Controls.Add(this.MainStatusStrip);
            this.Controls.Add(this.MainMenuStrip);
            this.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TerminalFAUtility";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MainMenuStrip.ResumeLayout(false);
            this.MainMenuStrip.PerformLayout();
            this.MainStatusStrip.ResumeLayout(false);
            this.MainStatusStrip.PerformLayout();
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.ResumeLayout(false);
            this.SplitContainer2.Panel1.ResumeLayout(false);
            this.SplitContainer2.Panel2.ResumeLayout(false);
            this.SplitContainer2.ResumeLayout(false);
            this.ParamsGroupBox.ResumeLayout(false);
            this.ParamPanel.ResumeLayout(false);
            this.SplitContainer3.Panel1.ResumeLayout(false);
            this.SplitContainer3.Panel2.ResumeLayout(false);
            this.SplitContainer3.ResumeLayout(false);
            this.ProtocolGroupBox.ResumeLayout(false);
            this.ResultGroupBox.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReferenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip MainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel;
        private System.Windows.Forms.SplitContainer SplitContainer1;
        private System.Windows.Forms.TreeView CmdTreeView;
        private System.Windows.Forms.SplitContainer SplitContainer2;
        private System.Windows.Forms.SplitContainer SplitContainer3;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Label CmdLabel;
        private System.Windows.Forms.Label CmdLabelCaption;
        private System.Windows.Forms.GroupBox ParamsGroupBox;
        private System.Windows.Forms.GroupBox ProtocolGroupBox;
        private System.Windows.Forms.RichTextBox ProtocolTextBox;
        private System.Windows.Forms.GroupBox ResultGroupBox;
        private System.Windows.Forms.RichTextBox ResultTextBox;
        private System.Windows.Forms.Panel ParamPanel;
        private System.Windows.Forms.Button ExecButton;
        private System.Windows.Forms.ImageList TreeViewImages;
        private System.Windows.Forms.ToolStripMenuItem compareToolStripMenuItem;
    }
}
