/*
 * Exercises Engine's draw analyses against the archive built by NuovoEngine, where draw indices
 * run 0 to 3 in date order and the two rows dated 2026/01/29 form one draw on two wheels. Each
 * test makes a fresh engine and runs one analysis over a draw range. It then checks the stored or
 * returned results against counts traced by hand from that archive.
 */
using System.Collections.Generic;
using System.Linq;
using BrinoLio;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// On Bari: 1 out in draws 0, 1, 3; 2 in 0, 1; 3 in 0, 3. Cagliari only in draw 0.
        /// </summary>
        private static Engine NuovoEngine()
        {
            return new Engine(Carica(
                Riga("2026/01/29", "BA", 1, 2, 3, 4, 5),
                Riga("2026/01/29", "CA", 1, 2, 3, 4, 5),
                Riga("2026/01/31", "BA", 1, 2, 30, 40, 50),
                Riga("2026/02/03", "BA", 6, 7, 8, 9, 10),
                Riga("2026/02/05", "BA", 1, 3, 60, 70, 80)));
        }

        [Fact]
        public void EsaminaUsciteAmbi_RegistraLeSortiteDallaSecondaUscita()
        {
            Engine engine = NuovoEngine();

            // Only pairs out in two different draws get a key: 1-2 (draws 0 and 1) and 1-3 (draws
            // 0 and 3). 4-5 is out on both wheels, but only in draw 0, so it gets none.
            engine.EsaminaUsciteAmbi(0, 3, (messaggio, percentuale) => { });

            Assert.Equal(new[] { "01;02;", "01;03;" }, engine.UsciteAmbi.Keys.OrderBy(k => k));
            // The first out of 1-3 in draw 0 is not stored as a sortita, so its only one is draw
            // 3, at distance 3 - 0 = 3.
            Sortita sortita = engine.UsciteAmbi["01;03;"].Sortite.Single();
            Assert.Equal(3, sortita.IdxEstrazione);
            Assert.Equal(3, sortita.DistanzaDaPrecedente);
            Assert.Equal(1, engine.UsciteAmbi["01;02;"].Sortite.Single().DistanzaDaPrecedente);
        }

        [Fact]
        public void EsaminaUsciteEstratti_CalcolaRitardiDistanzeEOrdinamenti()
        {
            Engine engine = NuovoEngine();
            List<int> percentuali = new List<int>();

            // The callback gets a message and a percentage, and the last reported value must reach
            // 100.
            engine.EsaminaUsciteEstratti(0, 3, (messaggio, percentuale) => percentuali.Add(percentuale));

            // There is one entry for each number from 1 to 90, whether it came out or not.
            Assert.Equal(90, engine.UsciteEstratti.Count);
            Assert.Equal(100, percentuali.Last());
            DatoAnalisi uno = engine.UsciteEstratti["01;"];
            // Frequency counts draws, not wheels: 1 is out on Bari and Cagliari in draw 0, yet the
            // count is 3, for draws 0, 1 and 3.
            Assert.Equal(3, uno.Frequenza);
            // The distances are 0 for the first out, then 1 - 0 = 1 and 3 - 1 = 2, so the mean is
            // (0+1+2)/3 = 1. The variance divides by the count: (1+0+1)/3 = 2/3.
            Assert.Equal(new[] { 0, 1, 2 }, uno.Sortite.Select(s => s.DistanzaDaPrecedente));
            Assert.Equal(1, uno.MediaDistanze);
            Assert.Equal(2.0 / 3, uno.VarianzaDistanze, 6);
            // The maximum delay counts draws without the number between outs, and only draw 2 sits
            // between draws 1 and 3.
            Assert.Equal(1, uno.RitardoMassimo);
            DatoAnalisi novanta = engine.UsciteEstratti["90;"];
            // 90 never comes out, so both delays span all four draws, and a number with no
            // distances gets 0 for mean and variance.
            Assert.Equal(4, novanta.RitardoAttuale);
            Assert.Equal(4, novanta.RitardoMassimo);
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { novanta.MediaDistanze, novanta.VarianzaDistanze });
            // Sorting by frequency puts 1 (3 outs) first. 2 and 3 tie at 2 outs, so their order is
            // open and they are sorted before comparing.
            Assert.Equal("01;", engine.NumeriOrdinatiPerFrequenza(1).Single().Key);
            Assert.Equal(new[] { "02;", "03;" }, engine.NumeriOrdinatiPerFrequenza(3).Skip(1).Select(p => p.Key).OrderBy(k => k));
            // Ordering by maximum delay is ascending, and 1 has the smallest, 1.
            Assert.Equal("01;", engine.NumeriOrdinatiPerRitardoMassimo(1).Single().Key);
        }

        [Fact]
        public void ValutaNumeri_ContaOgniNumeroUscitoSuOgniRuota()
        {
            Engine engine = NuovoEngine();

            // Every out on every wheel counts: 1 is out three times on Bari and once on Cagliari,
            // 2 twice and once, and 90 never, giving 4 + 3 + 0 = 7.
            Assert.Equal(7, engine.ValutaNumeri(new Numeri(new List<int> { 1, 2, 90 }), 0, 3));
        }

        [Fact]
        public void CalcolaRitardiEFrequenze_ContanoLeEstrazioniDaUnoEDelleRuoteScelte()
        {
            Engine engine = NuovoEngine();
            List<Dictionary<int, int>> ritardi = new List<Dictionary<int, int>>();
            List<Dictionary<int, int>> frequenze = new List<Dictionary<int, int>>();

            // These take one-based draw bounds, so 1 to 4 covers all four draws. Results go into
            // the passed list as one dictionary per wheel, keyed by number.
            engine.CalcolaRitardi(1, 4, ritardi);
            engine.CalcolaFrequenze(1, 4, frequenze, new List<int> { 0 });

            Assert.Equal(Consts.MAX_RUOTE, ritardi.Count);
            Assert.Equal(0, ritardi[0][1]);
            Assert.Equal(2, ritardi[0][2]);
            // Delays count only draws that include the wheel: 90 is 4 on Bari but 1 on Cagliari,
            // which appears in draw 0 alone.
            Assert.Equal(4, ritardi[0][90]);
            Assert.Equal(1, ritardi[1][90]);
            Assert.Equal(3, frequenze[0][1]);
            Assert.Equal(2, frequenze[0][2]);
            // Cagliari is not among the chosen wheels, so its count stays 0.
            Assert.Equal(0, frequenze[1][1]);

            // Reusing the same list with Cagliari added updates its entry.
            engine.CalcolaFrequenze(1, 4, frequenze, new List<int> { 0, 1 });

            Assert.Equal(1, frequenze[1][1]);
        }

        [Fact]
        public void CalcolaMigliorAbbinato_ContaIComuniSulleRuoteOrdinati()
        {
            Engine engine = NuovoEngine();

            // Counts how often each number comes out beside 1 on the same wheel in the same draw,
            // across Bari and Cagliari. 2 and 3 score three each (draw 0 on both wheels, plus Bari
            // draw 1 or 3), 4 scores two, 30 one and 6 none, and 1 itself scores 0.
            Dictionary<int, int> abbinati = engine.CalcolaMigliorAbbinato(0, 3, 1, new List<Ruota> { new Ruota(0), new Ruota(1) });

            Assert.Equal(3, abbinati[2]);
            Assert.Equal(3, abbinati[3]);
            Assert.Equal(2, abbinati[4]);
            Assert.Equal(1, abbinati[30]);
            Assert.Equal(0, abbinati[6]);
            Assert.Equal(0, abbinati[1]);
            // Keys come ordered by count, highest first. 2 and 3 tie, so only the set of the first
            // two is checked.
            Assert.Equal(new[] { 2, 3 }, abbinati.Keys.Take(2).OrderBy(k => k));
        }
    }
}
