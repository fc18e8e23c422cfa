using System;
using System.Windows.Forms;

using BrinoLio;

namespace LottoLibraryUI.UserControls
{
    /// <summary>
    /// Picks a draw of the archive: the date the user chooses selects the nearest draw on or after
    /// it, the last one when none follows.
    /// </summary>
    public class UC_SelezionaEstrazione : System.Windows.Forms.UserControl
    {
        private DateTimePicker dateTimePickerData;

        private ArchivioEstrazioni _archivio = null;
        private int _idxEstrazione = 0;

        /// <summary>Le componenti del controllo</summary>
        private System.ComponentModel.IContainer components = null;

        public UC_SelezionaEstrazione()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Archive index (the 0-based key) of the selected draw.
        /// </summary>
        public int IdxEstrazione
        {
            get { return _idxEstrazione; }
            set
            {
                _idxEstrazione = value;
                EstrazioneData estrazione = null;
                if (_archivio != null)
                    estrazione = _archivio.GetEstrazioneDiIndice(value);
                if (estrazione != null)
                    dateTimePickerData.Value = estrazione.Data;
            }
        }

        /// <summary>
        /// Date of the selected draw; setting a date selects the nearest draw. Before Startup, or
        /// on an empty archive, a date selects nothing.
        /// </summary>
        public DateTime Value
        {
            get { return dateTimePickerData.Value; }
            set
            {
                if (_archivio != null && _archivio.NumeroEstrazioni > 0)
                    IdxEstrazione = _archivio.FindNearestIdx(value);
            }
        }

        /// <summary>
        /// Selects the numero-th draw of the archive, 1 the oldest.
        /// </summary>
        public void Startup(ArchivioEstrazioni archivio, int numero)
        {
            _archivio = archivio;
            IdxEstrazione = numero - 1;
        }

        private void dateTimePickerData_ValueChanged(object sender, EventArgs e)
        {
            Value = dateTimePickerData.Value;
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
            this.dateTimePickerData = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // dateTimePickerData
            // 
            this.dateTimePickerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerData.Location = new System.Drawing.Point(0, 0);
            this.dateTimePickerData.Name = "dateTimePickerData";
            this.dateTimePickerData.Size = new System.Drawing.Size(261, 20);
            this.dateTimePickerData.TabIndex = 0;
            this.dateTimePickerData.ValueChanged += new System.EventHandler(this.dateTimePickerData_ValueChanged);
            // 
            // UC_SelezionaEstrazione
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimePickerData);
            this.Name = "UC_SelezionaEstrazione";
            this.Size = new System.Drawing.Size(261, 20);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
