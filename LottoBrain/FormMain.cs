/*
 * Main window with a single toolbar button that opens FormSommativi as a modal dialog owned by
 * this window. The designer code builds the toolbar and hooks the button's Click to its handler,
 * and Dispose frees the designer's components before the base form.
 */
using System;
using System.Windows.Forms;

namespace LottoBrain
{
    /// <summary>Finestra principale: apre le schermate di statistica</summary>
    public class FormMain : System.Windows.Forms.Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonSommativi;

        /// <summary>Le componenti del controllo</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Costruttore</summary>
        public FormMain()
        {
            InitializeComponent();
        }

        private void toolStripButtonSommativi_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once ShowDialog returns, because a form shown
            // modally is only hidden when it closes.
            using (FormSommativi formSommativi = new FormSommativi())
            {
                formSommativi.ShowDialog(this);
            }
        }

        #region Dispose
        /// <summary>Distruzione oggetto</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSommativi = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSommativi});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(792, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSommativi
            // 
            this.toolStripButtonSommativi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSommativi.Name = "toolStripButtonSommativi";
            this.toolStripButtonSommativi.Size = new System.Drawing.Size(165, 22);
            this.toolStripButtonSommativi.Text = "Sommativi per coppia di ruote";
            this.toolStripButtonSommativi.Click += new System.EventHandler(this.toolStripButtonSommativi_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 506);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LottoBrain";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
