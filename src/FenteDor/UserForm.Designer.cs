namespace FenteDor
{
    partial class UserForm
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
            this.UserRadioButton = new System.Windows.Forms.RadioButton();
            this.InspectorRadioButton = new System.Windows.Forms.RadioButton();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UserRadioButton
            // 
            this.UserRadioButton.AutoSize = true;
            this.UserRadioButton.Checked = true;
            this.UserRadioButton.Location = new System.Drawing.Point(20, 15);
            this.UserRadioButton.Name = "UserRadioButton";
            this.UserRadioButton.Size = new System.Drawing.Size(200, 20);
            this.UserRadioButton.TabIndex = 0;
            this.UserRadioButton.TabStop = true;
            this.UserRadioButton.Text = "Пользователь";
            // 
            // InspectorRadioButton
            // 
            this.InspectorRadioButton.AutoSize = true;
            this.InspectorRadioButton.Location = new System.Drawing.Point(20, 45);
            this.InspectorRadioButton.Name = "InspectorRadioButton";
            this.InspectorRadioButton.Size = new System.Drawing.Size(200, 20);
            this.InspectorRadioButton.TabIndex = 1;
            this.InspectorRadioButton.Text = "Налоговый инспектор";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(20, 85);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(100, 28);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.Location = new System.Drawing.Point(130, 85);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(100, 28);
            this.CancelButton1.TabIndex = 3;
            this.CancelButton1.Text = "Отмена";
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // UserForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(250, 125);
            this.Controls.Add(this.UserRadioButton);
            this.Controls.Add(this.InspectorRadioButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выбор режима работы";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton UserRadioButton;
        private System.Windows.Forms.RadioButton InspectorRadioButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
