namespace TerminalFAUtility
{
    partial class MassTesting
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
            this.SuspendLayout();
            // 
            // MassTesting
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "MassTesting";
            this.Text = "Массовое тестирование";
            this.ResumeLayout(false);
        }
    }
}
