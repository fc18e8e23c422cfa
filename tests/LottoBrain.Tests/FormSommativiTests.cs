/*
 * Drives FormSommativi through reflection on its private controls and its private Elabora method,
 * over the archive that NuovoForm puts into the shared Statiche.archivio. Each test builds and
 * shows a fresh form, sets its filters, runs Elabora and reads the ListViews back as text rows.
 * Selecting an item in one list fills the next one. The detail test relies on this chain, going
 * from pair totals to the pair's grid of sums and then to the numbers drawn beside one sum.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class FormSommativiTests
    {
        /// <summary>
        /// Firenze is missing from draw 0. With monthly index 1 the sources are draws 0 and 3:
        /// from draw 0 Bari-Cagliari scores 11 and 22 in draw 1 and 12 in draw 2; from draw 3
        /// Bari-Firenze scores 80..84 on Bari and 90, 1..4 on Firenze in draw 4.
        /// </summary>
        private static FormSommativi NuovoForm()
        {
            // The form takes no archive argument and reads this static field, so each test
            // overwrites it here.
            Statiche.archivio = Carica(
                Riga("2026/01/03", "BA", 1, 2, 3, 4, 5),
                Riga("2026/01/03", "CA", 10, 20, 30, 40, 50),
                Riga("2026/01/05", "BA", 11, 60, 61, 62, 63),
                Riga("2026/01/05", "CA", 64, 65, 66, 67, 22),
                Riga("2026/01/05", "FI", 6, 7, 8, 9, 16),
                Riga("2026/01/07", "BA", 12, 70, 71, 72, 73),
                Riga("2026/01/07", "CA", 74, 75, 76, 77, 78),
                Riga("2026/01/07", "FI", 17, 18, 19, 26, 27),
                Riga("2026/02/02", "BA", 10, 20, 30, 40, 50),
                Riga("2026/02/02", "CA", 1, 2, 3, 4, 5),
                Riga("2026/02/02", "FI", 60, 61, 62, 63, 64),
                Riga("2026/02/04", "BA", 80, 81, 82, 83, 84),
                Riga("2026/02/04", "CA", 85, 86, 87, 88, 89),
                Riga("2026/02/04", "FI", 90, 1, 2, 3, 4));
            FormSommativi form = new FormSommativi();
            form.Show();
            Campo<NumericUpDown>(form, "numericUpDownIndiceMensile").Value = 1;
            return form;
        }

        private static T Campo<T>(FormSommativi form, string nome)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // then the GetValue call throws.
            return (T)typeof(FormSommativi).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Elabora(FormSommativi form)
        {
            typeof(FormSommativi).GetMethod("Elabora", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        private static List<string> Righe(ListView listView)
        {
            // Each row is its subitems' texts joined by '|'. The first subitem is the item's own
            // text, so the pair or cell label leads.
            return listView.Items.Cast<ListViewItem>()
                .Select(li => string.Join("|", li.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        [Fact]
        public void Elabora_TotaliPerCoppiaDiRuoteOrdinatiPerTotale()
        {
            using (FormSommativi form = NuovoForm())
            {
                Elabora(form);

                // Bari-Firenze gets 5 + 5 = 10 from draw 3, Bari-Cagliari gets 2 + 1 = 3 from draw
                // 0, and Cagliari-Firenze gets nothing. Rows come sorted by total, highest first.
                Assert.Equal(new[] { "BA - FI|10", "BA - CA|3", "CA - FI|0" }, Righe(Campo<ListView>(form, "listViewEsiti")));
            }
        }

        [Fact]
        public void Elabora_IFiltriScelgonoLeEstrazioniDiPartenza()
        {
            using (FormSommativi form = NuovoForm())
            {
                Campo<ComboBox>(form, "comboBoxMeseRicerca").SelectedIndex = 2;
                Elabora(form);

                // With month entry 2, draw 0 stops contributing: Bari-Cagliari falls to 0 while
                // Bari-Firenze keeps 10. Two rows tie at 0, so their order is open and the rows
                // are sorted before comparing.
                Assert.Equal(new[] { "BA - CA|0", "BA - FI|10", "CA - FI|0" }, Righe(Campo<ListView>(form, "listViewEsiti")).OrderBy(r => r));

                // Month entry 0 is restored before the monthly index changes to 3, which picks
                // other source draws and gives new totals.
                Campo<ComboBox>(form, "comboBoxMeseRicerca").SelectedIndex = 0;
                Campo<NumericUpDown>(form, "numericUpDownIndiceMensile").Value = 3;
                Elabora(form);

                Assert.Equal(new[] { "CA - FI|21", "BA - FI|8", "BA - CA|4" }, Righe(Campo<ListView>(form, "listViewEsiti")));
            }
        }

        [Fact]
        public void Dettaglio_TotaliPrevisioneEAbbinatiDellaCoppia()
        {
            using (FormSommativi form = NuovoForm())
            {
                Elabora(form);
                ListView esiti = Campo<ListView>(form, "listViewEsiti");
                ListView dettaglio = Campo<ListView>(form, "listViewDettaglioRuota");

                // Selecting the pair fills the detail list with one row per position pair, Bari
                // position then Firenze position, giving 5 × 5 = 25 rows.
                esiti.Items.Cast<ListViewItem>().Single(li => li.Text == "BA - FI").Selected = true;

                List<string> righe = Righe(dettaglio);
                Assert.Equal(25, righe.Count);
                // Each row holds the cell label, a hit count and the sum. Bari's 30 (position 3)
                // plus Firenze's 60 (position 1) gives 90, which is out in draw 4, while 10 + 60 =
                // 70 is not out. The ten hit rows make up the pair total of 10.
                Assert.Contains("3 - 1|1|90", righe);
                Assert.Contains("2 - 5|1|84", righe);
                Assert.Contains("1 - 1|0|70", righe);
                Assert.Equal(10, righe.Count(r => r.Split('|')[1] == "1"));

                // Selecting the 90 cell lists the numbers out beside it on Firenze in draw 4: 1,
                // 2, 3 and 4, once each.
                dettaglio.Items.Cast<ListViewItem>().Single(li => li.Text == "3 - 1").Selected = true;

                Assert.Equal(new[] { "1|1", "2|1", "3|1", "4|1" }, Righe(Campo<ListView>(form, "listViewAbbinati")).OrderBy(r => r));
            }
        }
    }
}
