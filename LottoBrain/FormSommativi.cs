/*
 * Counts, for every pair of wheels and every pair of positions on them, how often the value that
 * utility.SommaNovanta makes from the two numbers at those positions in a filtered source draw
 * comes out on either wheel in the next few draws. The Elabora button builds a nested result
 * (Statistica, then StatisticaCoppiaRuote, then StatisticaCoppiaIndici, then a list of Sortita)
 * from Statiche.archivio. MostraRisultatiStatistica then lists the wheel pairs. Selecting a pair
 * fills the position list, which shows a forecast for each position pair. Selecting a position
 * asks Engine for the numbers that came out with that forecast. The three lists are chained
 * through selection events and share data only through each row's Tag, so the pair list must be
 * filled before the other two can show anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using MSUtilities;
using BrinoLio;
using LottoLibraryUI;
using LottoLibraryUI.UserControls;

namespace LottoBrain
{
	/// <summary>Contiene l'interfaccia per statistica sommativi su coppie di ruote</summary>
	public class FormSommativi : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownIndiceMensile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxMeseRicerca;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ListView listViewEsiti;
        private ColumnHeader columnHeader1;
        private Label label4;
        /// <summary>
        /// How many draws after each source draw are searched for the sum. PrepareForm narrows the
        /// range to 1..100 and sets the start value to 7.
        /// </summary>
        private NumericUpDown numericUpDownNumColpi;
        private ColumnHeader columnHeader5;
        private ListView listViewDettaglioRuota;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        /// <summary>
        /// Third list in the chain. It is filled only by
        /// listViewDettaglioRuota_SelectedIndexChanged and has no ListViewItemSorter.
        /// </summary>
        private ListView listViewAbbinati;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader6;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton2;
        private StatusStrip statusStripStatusMain;
        private ToolStripStatusLabel toolStripStatusLabelStato;
        private ToolStripProgressBar toolStripProgressBar1;
        private UC_SelezionaEstrazione uC_SelezionaEstrazioneAl;
        private UC_SelezionaEstrazione uC_SelezionaEstrazioneDal;
        private Panel panel1;
        private Label label6;
        private Label label7;
        private Label label8;

        /// <summary>
        /// Each sorter is bound to one list in PrepareForm, starting on column 1 in descending
        /// order. The type array lists string for the name column and int for the count column.
        /// </summary>
        ListViewSorter _sorterEsiti = new ListViewSorter(new Type[] { typeof(string), typeof(int) });
        ListViewSorter _sorterDettaglio = new ListViewSorter(new Type[] { typeof(string), typeof(int) });

        /// <summary>
        /// Hits for one position pair: position 1..5 on the first wheel and position 1..5 on the
        /// second.
        /// </summary>
        class StatisticaCoppiaIndici
        {
            /// <summary>
            /// These positions are 1-based. Elabora and the detail handler subtract 1 before
            /// indexing Numeri.Elementi.
            /// </summary>
            public int indiceRuotaUno;
            public int indiceRuotaDue;

            /// <summary>
            /// One Sortita per hit, holding the later draw's index, its date and the wheel index.
            /// The list's Count is the figure shown in both result lists.
            /// </summary>
            public List<Sortita> sortiteAmbata = new List<Sortita>();
        }

        /// <summary>
        /// Per wheel pair, keyed by the position-pair key built in Elabora.
        /// </summary>
        class StatisticaCoppiaRuote
        {
            /// <summary>
            /// These are taken from the source draw that first creates the entry. The detail
            /// handler later uses their Indice to fetch the forecast draw.
            /// </summary>
            public Ruota ruotaUno;
            public Ruota ruotaDue;

            public Dictionary<string, StatisticaCoppiaIndici> statCoppiaIndici = new Dictionary<string, StatisticaCoppiaIndici>();
        }

        /// <summary>
        /// Keyed by the two wheel keys joined together, lower wheel index first.
        /// </summary>
        class Statistica
        {
            /// <summary>
            /// Rebuilt from nothing on each Elabora run. After the run it lives on only through the
            /// Tag of the listViewEsiti rows.
            /// </summary>
            public Dictionary<string, StatisticaCoppiaRuote> statCoppiaRuote = new Dictionary<string, StatisticaCoppiaRuote>();
        }

        /// <summary>Le componenti del controllo</summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>Costruttore</summary>
		public FormSommativi()
		{
			// InitializeComponent must run first, because PrepareForm configures the controls it
			// creates.
			InitializeComponent();
            PrepareForm();
		}

        /// <summary>
        /// Reads Statiche.archivio, including its NumeroEstrazioni, so the archive must be assigned
        /// before this form is constructed.
        /// </summary>
        private void PrepareForm()
        {
            // Estrazioni sulle quali effettuare la ricerca
            uC_SelezionaEstrazioneDal.Startup(Statiche.archivio, 1);
            // Draw indices are 1-based here. The default range runs from draw 1 to the last draw
            // in the archive.
            uC_SelezionaEstrazioneAl.Startup(Statiche.archivio, Statiche.archivio.NumeroEstrazioni);

            // Mesi per ricerca periodica
            comboBoxMeseRicerca.Items.Add("Tutti");
            // Month items start at index 1, so SelectedIndex equals DateTime.Month when Elabora
            // filters. Index 0 ("Tutti") turns the month filter off.
            for (int idxMese = 1; idxMese <= 12; idxMese++)
            {
                // Month names follow the current culture. Filtering only compares the item index,
                // so the display language does not change the result.
                comboBoxMeseRicerca.Items.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(idxMese));
            }
            // Starts on "Tutti", so a freshly opened form filters source draws only by the monthly
            // index.
            comboBoxMeseRicerca.SelectedIndex = 0;
            numericUpDownIndiceMensile.Minimum = 1;
            // Value is set after Minimum and while the designer Maximum of 10000 still applies, so
            // 12 lies within range both before and after Maximum drops to 18.
            numericUpDownIndiceMensile.Value = 12;
            numericUpDownIndiceMensile.Maximum = 18;

            // Minimum and Maximum are set before Value, so 7 already lies in 1..100 when it is
            // assigned and is not rejected.
            numericUpDownNumColpi.Minimum = 1;
            numericUpDownNumColpi.Maximum = 100;
            numericUpDownNumColpi.Value = 7;

            // Ordinamento listview esiti
            this.listViewEsiti.ListViewItemSorter = _sorterEsiti;
            _sorterEsiti.SortColumn = 1;
            _sorterEsiti.Order = SortOrder.Descending;

            // The position list also starts sorted by its hit count, highest first, like the pair
            // list.
            this.listViewDettaglioRuota.ListViewItemSorter = _sorterDettaglio;
            _sorterDettaglio.SortColumn = 1;
            _sorterDettaglio.Order = SortOrder.Descending;
        }


		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
            // The form is disabled while Elabora runs synchronously. The finally block re-enables
            // it and shows the end message even when Elabora throws, and the exception then
            // propagates.
            try
            {
                // No messages are processed while Elabora runs, so the wait cursor stays until the
                // finally block resets it.
                Cursor.Current = Cursors.WaitCursor;
                // With the form disabled, the lists and toolbar cannot raise their handlers
                // against a half-built result.
                this.Enabled = false;

                Elabora();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
                MessageBox.Show("Elaborazione terminata", "Informazione", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>Esegue l'elaborazione</summary>
        private void Elabora()
        {
            // The range, monthly index and number of draws are read once here. Only
            // comboBoxMeseRicerca.SelectedIndex is read again for each draw, and the disabled form
            // keeps it stable.
            int idxEstrazioneDal = uC_SelezionaEstrazioneDal.IdxEstrazione;
            int idxEstrazioneAl = uC_SelezionaEstrazioneAl.IdxEstrazione;
            int indiceMensile = (int)numericUpDownIndiceMensile.Value;
            int numColpi = (int)numericUpDownNumColpi.Value;

            // Each run starts from an empty result, so nothing is merged with earlier runs.
            Statistica laStatistica = new Statistica();

            try
            {
                toolStripStatusLabelStato.Text = "Elaboro...";
                toolStripProgressBar1.Minimum = idxEstrazioneDal;
                toolStripProgressBar1.Maximum = idxEstrazioneAl;
                toolStripProgressBar1.Value = idxEstrazioneDal;
                statusStripStatusMain.Refresh();

                // Only draws that pass the month and monthly-index filters act as sources. The
                // later draws checked for hits are not filtered.
                for (int idxEst = idxEstrazioneDal; idxEst <= idxEstrazioneAl; idxEst++)
                {
                    toolStripProgressBar1.Value = idxEst;
                    // The loop runs on the UI thread with no message pumping, so the status strip
                    // is repainted by hand on each draw.
                    statusStripStatusMain.Refresh();

                    // The draw-level record supplies Data and IndiceNelMese for the two filters.
                    // The numbers on each wheel come from GetEstrazioneDelSullaRuotaDi.
                    EstrazioneData estraz = Statiche.archivio.GetEstrazioneDiIndice(idxEst);

                    // Se i mesi corrispondono..
                    if (comboBoxMeseRicerca.SelectedIndex == 0 ||
                        (estraz.Data.Month == comboBoxMeseRicerca.SelectedIndex))
                    {
                        // .. se l'indice mensile è corretto
                        if (estraz.IndiceNelMese == indiceMensile)
                        {
                            // Considero tutte le coppie di ruote
                            for (int r1 = 0; r1 <= 10; r1++)
                            {
                                // r1 runs 0..10 and r2 from r1+1 to 11, so each unordered pair of
                                // the 12 wheel indices is visited once: 12*11/2 = 66 pairs, never
                                // a wheel with itself.
                                for (int r2 = r1 + 1; r2 <= 11; r2++)
                                {
                                    // r1 and r2 are wheel indices 0..11, and the same two indices
                                    // are used again for every later draw checked below.
                                    EstrazioneRuota eRuotaUno = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEst, r1);
                                    EstrazioneRuota eRuotaDue = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEst, r2);

                                    // A wheel with no draw at this index returns null, and the
                                    // whole pair is skipped for this source draw.
                                    if (eRuotaUno != null && eRuotaDue != null)
                                    {
                                        // Since r1 < r2, the two keys always join in the same
                                        // order, so each pair of wheels maps to one key.
                                        string keyCoppiaRuote = eRuotaUno.Key + eRuotaDue.Key;

                                        StatisticaCoppiaRuote statCoppiaRuote = null;

                                        // Entries are created on first use. A pair or position
                                        // pair that never gets a source draw does not appear in
                                        // the results.
                                        laStatistica.statCoppiaRuote.TryGetValue(keyCoppiaRuote, out statCoppiaRuote);
                                        // TryGetValue sets the out value to null when the key is
                                        // missing, so this null test detects a pair seen for the
                                        // first time.
                                        if (statCoppiaRuote == null)
                                        {
                                            statCoppiaRuote = new StatisticaCoppiaRuote();
                                            statCoppiaRuote.ruotaUno = eRuotaUno.Ruota;
                                            statCoppiaRuote.ruotaDue = eRuotaDue.Ruota;

                                            laStatistica.statCoppiaRuote.Add(keyCoppiaRuote, statCoppiaRuote);
                                        }

                                        // Considero tutte le opzioni sulle due ruote
                                        for (int ir1 = 1; ir1 <= Consts.MAX_NUMERI_RUOTA; ir1++)
                                        {
                                            // Every position pair is visited for every source
                                            // draw, even if it never scores, so each pair listed
                                            // in the results carries every position pair.
                                            for (int ir2 = 1; ir2 <= Consts.MAX_NUMERI_RUOTA; ir2++)
                                            {
                                                // The key for positions 1..5 on each wheel takes the
                                                // form "2;5". Up to 25 entries exist per wheel pair.
                                                string keyCoppiaIndici = ir1 + ";" + ir2;

                                                StatisticaCoppiaIndici statCoppiaIndici = null;

                                                statCoppiaRuote.statCoppiaIndici.TryGetValue(keyCoppiaIndici, out statCoppiaIndici);
                                                if (statCoppiaIndici == null)
                                                {
                                                    statCoppiaIndici = new StatisticaCoppiaIndici();

                                                    statCoppiaIndici.indiceRuotaUno = ir1;
                                                    statCoppiaIndici.indiceRuotaDue = ir2;

                                                    statCoppiaRuote.statCoppiaIndici.Add(keyCoppiaIndici, statCoppiaIndici);
                                                }

                                                // Calcolo il sommativo delle due ruote
                                                int som = utility.SommaNovanta(
                                                    eRuotaUno.Numeri.Elementi[ir1 - 1],
                                                    eRuotaDue.Numeri.Elementi[ir2 - 1]);

                                                // Vedo in quale estrazione successiva ricorre
                                                for (int i = 1; i <= numColpi; i++)
                                                {
                                                    // i starts at 1, so the source draw itself is never
                                                    // checked. Example: with idxEst=50 and numColpi=7,
                                                    // draws 51..57 are checked. A sum found on the first
                                                    // wheel in draw 52 and on both wheels in draw 55
                                                    // adds three Sortita.
                                                    int idxEstrSucc = idxEst + i;

                                                    // The look-ahead stops at the last selected draw, so
                                                    // late source draws get fewer chances. With Al=100,
                                                    // idxEst=97 and numColpi=7, only draws 98..100 are
                                                    // checked.
                                                    if (idxEstrSucc > idxEstrazioneAl)
                                                        break;

                                                    // Positions no longer matter here: Contains searches
                                                    // all the numbers of the later draw on the same two
                                                    // wheels.
                                                    EstrazioneRuota eRuotaUnoSucc = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEstrSucc, r1);
                                                    EstrazioneRuota eRuotaDueSucc = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEstrSucc, r2);

                                                    // A hit is recorded only when both wheels have a
                                                    // draw at that later index, even a hit on just one
                                                    // of them.
                                                    if (eRuotaUnoSucc != null && eRuotaDueSucc != null)
                                                    {
                                                        // Each later draw and each wheel adds its own
                                                        // Sortita. One sum can score on both wheels and in
                                                        // several draws, so totals count hits, not source
                                                        // draws.
                                                        if (eRuotaUnoSucc.Numeri.Contains(som))
                                                        {
                                                            // IdxRuota stores the wheel index r1 (0..11), not
                                                            // the position on the wheel.
                                                            Sortita s1 = new Sortita();
                                                            s1.IdxEstrazione = idxEstrSucc;
                                                            s1.Data = eRuotaUnoSucc.DataEstrazione;
                                                            s1.IdxRuota = r1;
                                                            statCoppiaIndici.sortiteAmbata.Add(s1);
                                                        }

                                                        if (eRuotaDueSucc.Numeri.Contains(som))
                                                        {
                                                            Sortita s1 = new Sortita();
                                                            s1.IdxEstrazione = idxEstrSucc;
                                                            s1.Data = eRuotaUnoSucc.DataEstrazione;
                                                            s1.IdxRuota = r2;
                                                            statCoppiaIndici.sortiteAmbata.Add(s1);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Results are shown only if the whole loop completes. The finally block resets the
                // status bar either way.
                MostraRisultatiStatistica(laStatistica);
            }
            finally
            {
                toolStripStatusLabelStato.Text = "Pronto";
                toolStripProgressBar1.Value = idxEstrazioneDal;
            }
        }

        /// <summary>Mostra i risultati delle statistiche su coppie di ruote e sommativi</summary>
        private void MostraRisultatiStatistica(Statistica laStatistica)
        {
            // Removes the previous run's rows along with the StatisticaCoppiaRuote objects held in
            // their Tag.
            this.listViewEsiti.Items.Clear();

            foreach(StatisticaCoppiaRuote stcr in laStatistica.statCoppiaRuote.Values)
            {
                ListViewItem li = new ListViewItem();
                // The row name joins the short names of both wheels. The first wheel is always the
                // one with the lower index.
                li.Text = stcr.ruotaUno.DescrizioneCorta + " - " + stcr.ruotaDue.DescrizioneCorta;

                int totALiDentro = 0;

                foreach (StatisticaCoppiaIndici stci in stcr.statCoppiaIndici.Values)
                {
                    // A pair's total is the sum of the hits of all its position pairs.
                    totALiDentro += stci.sortiteAmbata.Count;
                }

                li.SubItems.Add(totALiDentro.ToString());
                // The Tag carries the whole pair result, so the selection handlers read it back
                // without recomputing.
                li.Tag = stcr;

                this.listViewEsiti.Items.Add(li);
            }

            if (this.listViewEsiti.Items.Count > 0)
            {
                // Selecting an item fires listViewEsiti_SelectedIndexChanged and fills the detail
                // list. The selection happens before Sort, so the selected item is the first one
                // added, not necessarily the top row after sorting.
                this.listViewEsiti.Items[0].Selected = true;
            }

            // Sort uses _sorterEsiti with its current SortColumn, so a column clicked during an
            // earlier run stays in effect.
            listViewEsiti.Sort();
        }

        /// <summary>
        /// Rebuilds the position list from the selected pair's Tag. Selecting its first row then
        /// cascades into listViewDettaglioRuota_SelectedIndexChanged, so the third list follows
        /// too.
        /// </summary>
        private void listViewEsiti_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listViewDettaglioRuota.Items.Clear();
            this.listViewDettaglioRuota.BeginUpdate();

            // MultiSelect is off, but the event also fires while the selection moves and the count
            // is 0. In that case the list stays empty.
            if (this.listViewEsiti.SelectedItems.Count == 1)
            {
                // Al is read at selection time rather than taken from the run. Changing it after
                // Elabora moves the forecast draw without recomputing the totals.
                int idxEstrazioneAl = uC_SelezionaEstrazioneAl.IdxEstrazione;

                // The cast holds because MostraRisultatiStatistica is the only code that adds rows
                // to listViewEsiti, and each row gets a StatisticaCoppiaRuote Tag.
                StatisticaCoppiaRuote stcr = ((StatisticaCoppiaRuote) this.listViewEsiti.SelectedItems[0].Tag);

                foreach (StatisticaCoppiaIndici stci in stcr.statCoppiaIndici.Values)
                {
                    ListViewItem li = new ListViewItem();
                    // Shows the position pair as "2 - 5", the same two numbers as the dictionary
                    // key "2;5".
                    li.Text = stci.indiceRuotaUno + " - " + stci.indiceRuotaDue;
                    li.SubItems.Add(stci.sortiteAmbata.Count.ToString());

                    // The forecast sum comes from the draw just before the selected last draw, at
                    // the same two positions as the statistic.
                    EstrazioneRuota rueEstraz1 = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEstrazioneAl - 1, stcr.ruotaUno.Indice);
                    EstrazioneRuota rueEstraz2 = Statiche.archivio.GetEstrazioneDelSullaRuotaDi(idxEstrazioneAl - 1, stcr.ruotaDue.Indice);

                    int som = utility.SommaNovanta(
                        rueEstraz1.Numeri.Elementi[stci.indiceRuotaUno - 1],
                        rueEstraz2.Numeri.Elementi[stci.indiceRuotaDue - 1]);

                    // The "##" format prints no leading zero.
                    li.SubItems.Add(som.ToString("##"));
                    // The forecast is kept as a boxed int.
                    // listViewDettaglioRuota_SelectedIndexChanged casts it back.
                    li.Tag = som;

                    this.listViewDettaglioRuota.Items.Add(li);
                }

            }

            listViewDettaglioRuota.EndUpdate();

            // Selecting row 0 fires listViewDettaglioRuota_SelectedIndexChanged, which fills the
            // third list for that row's forecast.
            if (this.listViewDettaglioRuota.Items.Count > 0)
            {
                this.listViewDettaglioRuota.Items[0].Selected = true;
            }
        }

        private void listViewEsiti_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicks on the name column are ignored. Order is never toggled, so sorting stays
            // descending on the clicked column.
            if (e.Column >= 1)
            {
                _sorterEsiti.SortColumn = e.Column;
                this.listViewEsiti.Sort();
            }
        }

        /// <summary>
        /// Same rule as the pair list: the name column is ignored and the order stays as set in
        /// PrepareForm.
        /// </summary>
        private void listViewDettaglioRuota_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column >= 1)
            {
                _sorterDettaglio.SortColumn = e.Column;
                this.listViewDettaglioRuota.Sort();
            }
        }

        /// <summary>
        /// Fills the third list with the counts Engine returns for the selected forecast number on
        /// the two wheels of the selected pair, over the current Dal..Al range.
        /// </summary>
        private void listViewDettaglioRuota_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listViewAbbinati.Items.Clear();
            this.listViewAbbinati.BeginUpdate();

            // When the count is not exactly 1, the list stays cleared.
            if (this.listViewDettaglioRuota.SelectedItems.Count == 1)
            {
                // The detail list is filled only while exactly one item in listViewEsiti is
                // selected, so index 0 is present here.
                StatisticaCoppiaRuote stcr = ((StatisticaCoppiaRuote)this.listViewEsiti.SelectedItems[0].Tag);

                // The unboxing cast needs the Tag to be exactly a boxed int, which
                // listViewEsiti_SelectedIndexChanged stores.
                int ambataDaCercare = (int) this.listViewDettaglioRuota.SelectedItems[0].Tag;

                List<Ruota> ruoteDaGiocare = new List<Ruota>();
                // New Ruota objects are built from the stored indices and passed to Engine, rather
                // than the stored instances themselves.
                ruoteDaGiocare.Add(new Ruota(stcr.ruotaUno.Indice));
                ruoteDaGiocare.Add(new Ruota(stcr.ruotaDue.Indice));

                // Dal and Al are read now, so they may differ from the range Elabora used if they
                // were changed after the run.
                int idxEstrazioneAl = uC_SelezionaEstrazioneAl.IdxEstrazione;
                int idxEstrazioneDal = uC_SelezionaEstrazioneDal.IdxEstrazione;

                // A new Engine is created over the shared archive on every selection change.
                Engine engine = new Engine(Statiche.archivio);

                Dictionary<int, int> abbinati = engine.CalcolaMigliorAbbinato(
                    idxEstrazioneDal, idxEstrazioneAl, ambataDaCercare, ruoteDaGiocare);

                // Rows follow the dictionary's enumeration order, since listViewAbbinati has no
                // sorter.
                foreach(int numAbbinato in abbinati.Keys)
                {
                    int volte = abbinati[numAbbinato];

                    // Numbers that never came out together with the forecast are left out.
                    if (volte >= 1)
                    {
                        ListViewItem li = new ListViewItem();
                        // "##" prints no leading zero, matching the forecast column.
                        li.Text = numAbbinato.ToString("##");
                        li.SubItems.Add(volte.ToString());

                        this.listViewAbbinati.Items.Add(li);
                    }

                }
            }

            listViewAbbinati.EndUpdate();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Same exit path as the Escape key in FormSommativi_KeyDown.
            CloseForm();
        }

        private void CloseForm()
        {
            this.Close();
        }

        private void FormSommativi_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
                CloseForm();
        }




		#region Dispose
		/// <summary>Distruzione oggetto</summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing is true; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSommativi));
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownNumColpi = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownIndiceMensile = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMeseRicerca = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.listViewEsiti = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.listViewDettaglioRuota = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.listViewAbbinati = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.statusStripStatusMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelStato = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.uC_SelezionaEstrazioneAl = new LottoLibraryUI.UserControls.UC_SelezionaEstrazione();
            this.uC_SelezionaEstrazioneDal = new LottoLibraryUI.UserControls.UC_SelezionaEstrazione();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumColpi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndiceMensile)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStripStatusMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label4.Location = new System.Drawing.Point(641, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 17);
            this.label4.TabIndex = 51;
            this.label4.Text = "Colpi";
            // 
            // numericUpDownNumColpi
            // 
            this.numericUpDownNumColpi.BackColor = System.Drawing.Color.White;
            this.numericUpDownNumColpi.Location = new System.Drawing.Point(700, 52);
            this.numericUpDownNumColpi.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownNumColpi.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownNumColpi.Name = "numericUpDownNumColpi";
            this.numericUpDownNumColpi.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownNumColpi.TabIndex = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(387, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 17);
            this.label2.TabIndex = 49;
            this.label2.Text = "Indice mensile";
            // 
            // numericUpDownIndiceMensile
            // 
            this.numericUpDownIndiceMensile.BackColor = System.Drawing.Color.White;
            this.numericUpDownIndiceMensile.Location = new System.Drawing.Point(491, 52);
            this.numericUpDownIndiceMensile.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownIndiceMensile.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownIndiceMensile.Name = "numericUpDownIndiceMensile";
            this.numericUpDownIndiceMensile.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownIndiceMensile.TabIndex = 48;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label3.Location = new System.Drawing.Point(4, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 17);
            this.label3.TabIndex = 47;
            this.label3.Text = "Ricerca periodica nei mesi di";
            // 
            // comboBoxMeseRicerca
            // 
            this.comboBoxMeseRicerca.BackColor = System.Drawing.Color.White;
            this.comboBoxMeseRicerca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeseRicerca.FormattingEnabled = true;
            this.comboBoxMeseRicerca.Location = new System.Drawing.Point(204, 52);
            this.comboBoxMeseRicerca.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxMeseRicerca.Name = "comboBoxMeseRicerca";
            this.comboBoxMeseRicerca.Size = new System.Drawing.Size(144, 21);
            this.comboBoxMeseRicerca.TabIndex = 46;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label1.Location = new System.Drawing.Point(393, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 17);
            this.label1.TabIndex = 35;
            this.label1.Text = "all\'estrazione";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label25.Location = new System.Drawing.Point(4, 12);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(101, 17);
            this.label25.TabIndex = 32;
            this.label25.Text = "Dall\'estrazione";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(792, 25);
            this.toolStrip1.TabIndex = 51;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton1.Text = "Elabora";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(68, 22);
            this.toolStripButton2.Text = "Indietro";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // listViewEsiti
            // 
            this.listViewEsiti.BackColor = System.Drawing.Color.White;
            this.listViewEsiti.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5});
            this.listViewEsiti.FullRowSelect = true;
            this.listViewEsiti.HideSelection = false;
            this.listViewEsiti.Location = new System.Drawing.Point(12, 166);
            this.listViewEsiti.MultiSelect = false;
            this.listViewEsiti.Name = "listViewEsiti";
            this.listViewEsiti.Size = new System.Drawing.Size(223, 298);
            this.listViewEsiti.TabIndex = 52;
            this.listViewEsiti.UseCompatibleStateImageBehavior = false;
            this.listViewEsiti.View = System.Windows.Forms.View.Details;
            this.listViewEsiti.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewEsiti_ColumnClick);
            this.listViewEsiti.SelectedIndexChanged += new System.EventHandler(this.listViewEsiti_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Ruote";
            this.columnHeader1.Width = 79;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Totale ambate";
            this.columnHeader5.Width = 100;
            // 
            // listViewDettaglioRuota
            // 
            this.listViewDettaglioRuota.BackColor = System.Drawing.Color.White;
            this.listViewDettaglioRuota.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewDettaglioRuota.FullRowSelect = true;
            this.listViewDettaglioRuota.HideSelection = false;
            this.listViewDettaglioRuota.Location = new System.Drawing.Point(245, 166);
            this.listViewDettaglioRuota.MultiSelect = false;
            this.listViewDettaglioRuota.Name = "listViewDettaglioRuota";
            this.listViewDettaglioRuota.Size = new System.Drawing.Size(322, 298);
            this.listViewDettaglioRuota.TabIndex = 53;
            this.listViewDettaglioRuota.UseCompatibleStateImageBehavior = false;
            this.listViewDettaglioRuota.View = System.Windows.Forms.View.Details;
            this.listViewDettaglioRuota.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDettaglioRuota_ColumnClick);
            this.listViewDettaglioRuota.SelectedIndexChanged += new System.EventHandler(this.listViewDettaglioRuota_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Posizioni";
            this.columnHeader2.Width = 79;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Totale sortite";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Previsione ambata";
            this.columnHeader4.Width = 100;
            // 
            // listViewAbbinati
            // 
            this.listViewAbbinati.BackColor = System.Drawing.Color.White;
            this.listViewAbbinati.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader6});
            this.listViewAbbinati.FullRowSelect = true;
            this.listViewAbbinati.HideSelection = false;
            this.listViewAbbinati.Location = new System.Drawing.Point(579, 166);
            this.listViewAbbinati.MultiSelect = false;
            this.listViewAbbinati.Name = "listViewAbbinati";
            this.listViewAbbinati.Size = new System.Drawing.Size(201, 298);
            this.listViewAbbinati.TabIndex = 54;
            this.listViewAbbinati.UseCompatibleStateImageBehavior = false;
            this.listViewAbbinati.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Abbinati";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Volte";
            // 
            // statusStripStatusMain
            // 
            this.statusStripStatusMain.BackColor = System.Drawing.SystemColors.Control;
            this.statusStripStatusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelStato,
            this.toolStripProgressBar1});
            this.statusStripStatusMain.Location = new System.Drawing.Point(0, 484);
            this.statusStripStatusMain.Name = "statusStripStatusMain";
            this.statusStripStatusMain.Size = new System.Drawing.Size(792, 22);
            this.statusStripStatusMain.TabIndex = 55;
            this.statusStripStatusMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabelStato
            // 
            this.toolStripStatusLabelStato.Name = "toolStripStatusLabelStato";
            this.toolStripStatusLabelStato.Size = new System.Drawing.Size(43, 17);
            this.toolStripStatusLabelStato.Text = "Pronto";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // uC_SelezionaEstrazioneAl
            // 
            this.uC_SelezionaEstrazioneAl.IdxEstrazione = 0;
            this.uC_SelezionaEstrazioneAl.Location = new System.Drawing.Point(491, 10);
            this.uC_SelezionaEstrazioneAl.Name = "uC_SelezionaEstrazioneAl";
            this.uC_SelezionaEstrazioneAl.Size = new System.Drawing.Size(261, 20);
            this.uC_SelezionaEstrazioneAl.TabIndex = 53;
            this.uC_SelezionaEstrazioneAl.Value = new System.DateTime(((long)(0)));
            // 
            // uC_SelezionaEstrazioneDal
            // 
            this.uC_SelezionaEstrazioneDal.IdxEstrazione = 0;
            this.uC_SelezionaEstrazioneDal.Location = new System.Drawing.Point(112, 10);
            this.uC_SelezionaEstrazioneDal.Name = "uC_SelezionaEstrazioneDal";
            this.uC_SelezionaEstrazioneDal.Size = new System.Drawing.Size(261, 20);
            this.uC_SelezionaEstrazioneDal.TabIndex = 52;
            this.uC_SelezionaEstrazioneDal.Value = new System.DateTime(((long)(0)));
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.uC_SelezionaEstrazioneAl);
            this.panel1.Controls.Add(this.numericUpDownNumColpi);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.uC_SelezionaEstrazioneDal);
            this.panel1.Controls.Add(this.numericUpDownIndiceMensile);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBoxMeseRicerca);
            this.panel1.Location = new System.Drawing.Point(12, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 89);
            this.panel1.TabIndex = 56;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label6.Location = new System.Drawing.Point(12, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(191, 17);
            this.label6.TabIndex = 58;
            this.label6.Text = "Coppia ruote e totale ambate";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label7.Location = new System.Drawing.Point(242, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(280, 17);
            this.label7.TabIndex = 59;
            this.label7.Text = "Posizione sulle due ruote e relative ambate";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label8.Location = new System.Drawing.Point(576, 146);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(211, 17);
            this.label8.TabIndex = 60;
            this.label8.Text = "Abbinati all\'ambata in previsione";
            // 
            // FormSommativi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Orange;
            this.ClientSize = new System.Drawing.Size(792, 506);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStripStatusMain);
            this.Controls.Add(this.listViewAbbinati);
            this.Controls.Add(this.listViewDettaglioRuota);
            this.Controls.Add(this.listViewEsiti);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormSommativi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sommativi per coppia di ruote";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSommativi_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumColpi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndiceMensile)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStripStatusMain.ResumeLayout(false);
            this.statusStripStatusMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


	}
}
