namespace TerminalFAUtility
{
    partial class CompareForm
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

        private void InitializeComponent()
        {
            this.btnLoadEtalon = new System.Windows.Forms.Button();
            this.btnLoadDevice = new System.Windows.Forms.Button();
            this.lblEtalon = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.lstEtalon = new System.Windows.Forms.ListBox();
            this.lstDevice = new System.Windows.Forms.ListBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnLoadEtalon
            // 
            this.btnLoadEtalon.Location = new System.Drawing.Point(12, 12);
            this.btnLoadEtalon.Name = "btnLoadEtalon";
            this.btnLoadEtalon.Size = new System.Drawing.Size(180, 28);
            this.btnLoadEtalon.TabIndex = 0;
            this.btnLoadEtalon.Text = "Загрузить эталон...";
            this.btnLoadEtalon.Click += new System.EventHandler(this.btnLoadEtalon_Click);
            // 
            // btnLoadDevice
            // 
            this.btnLoadDevice.Location = new System.Drawing.Point(480, 12);
            this.btnLoadDevice.Name = "btnLoadDevice";
            this.btnLoadDevice.Size = new System.Drawing.Size(180, 28);
            this.btnLoadDevice.TabIndex = 1;
            this.btnLoadDevice.Text = "Загрузить из ККТ";
            this.btnLoadDevice.Click += new System.EventHandler(this.btnLoadDevice_Click);
            // 
            // lblEtalon
            // 
            this.lblEtalon.Location = new System.Drawing.Point(12, 45);
            this.lblEtalon.Name = "lblEtalon";
            this.lblEtalon.Size = new System.Drawing.Size(460, 50);
            // 
            // lblDevice
            // 
            this.lblDevice.Location = new System.Drawing.Point(480, 45);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(460, 50);
            // 
            // lstEtalon
            // 
            this.lstEtalon.Font = new System.Drawing.Font("Consolas", 9F);
            this.lstEtalon.Location = new System.Drawing.Point(12, 100);
            this.lstEtalon.Name = "lstEtalon";
            this.lstEtalon.Size = new System.Drawing.Size(460, 300);
            this.lstEtalon.TabIndex = 2;
            // 
            // lstDevice
            // 
            this.lstDevice.Font = new System.Drawing.Font("Consolas", 9F);
            this.lstDevice.Location = new System.Drawing.Point(480, 100);
            this.lstDevice.Name = "lstDevice";
            this.lstDevice.Size = new System.Drawing.Size(460, 300);
            this.lstDevice.TabIndex = 3;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 412);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(400, 24);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(860, 408);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(36, 32);
            this.btnPrev.TabIndex = 4;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(904, 408);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(36, 32);
            this.btnNext.TabIndex = 5;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // CompareForm
            // 
            this.ClientSize = new System.Drawing.Size(954, 450);
            this.Controls.Add(this.btnLoadEtalon);
            this.Controls.Add(this.btnLoadDevice);
            this.Controls.Add(this.lblEtalon);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lstEtalon);
            this.Controls.Add(this.lstDevice);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CompareForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Сверка прошивки";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnLoadEtalon;
        private System.Windows.Forms.Button btnLoadDevice;
        private System.Windows.Forms.Label lblEtalon;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ListBox lstEtalon;
        private System.Windows.Forms.ListBox lstDevice;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
    }
}
