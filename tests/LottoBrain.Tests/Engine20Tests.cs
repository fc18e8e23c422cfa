/*
 * Tests Engine20 on two small archives. The first has four draws on Bari and Cagliari, for delays,
 * frequencies, runs, even and odd counts, and outings. The second has five Bari draws, for
 * forecast checks on ambate, ambi and ambetti. Every expected value can be traced from the rows
 * below; for the statistics, a null wheel, month-position or weekday filter admits everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoLio;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class Engine20Tests
    {
        private static readonly List<Ruota> BariCagliari = new List<Ruota> { new Ruota(0), new Ruota(1) };
        private static readonly List<int> TuttiGliIndici = Enumerable.Range(1, 20).ToList();
        private static readonly List<DayOfWeek> TuttiIGiorni = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().ToList();

        /// <summary>
        /// Thursday 29 and Saturday 31 January, Tuesday 3 and Thursday 5 February.
        /// </summary>
        private static Engine20 NuovoEngine()
        {
            // In date order these are draws 0 to 3, and by month they are first, second, first,
            // second. Number 1 comes out on Bari in draws 0 and 2 and on Cagliari in 0 and 3; 10
            // comes out on Cagliari in 0 and on Bari in 1.
            return new Engine20(Carica(
                Riga("2026/01/29", "BA", 1, 2, 3, 4, 5),
                Riga("2026/01/29", "CA", 1, 10, 11, 12, 13),
                Riga("2026/01/31", "BA", 6, 7, 8, 9, 10),
                Riga("2026/01/31", "CA", 14, 15, 16, 17, 18),
                Riga("2026/02/03", "BA", 1, 20, 21, 22, 23),
                Riga("2026/02/03", "CA", 24, 25, 26, 27, 28),
                Riga("2026/02/05", "BA", 30, 31, 32, 33, 34),
                Riga("2026/02/05", "CA", 1, 35, 36, 37, 38)));
        }

        private static StatisticaNumeroRuota Numero(StatisticaRuota statistica, int numero)
        {
            // CalcolaStatistiche keys its numbers by plain text such as "1", while
            // CalcolaStatisticheExt uses the Numeri Key, "01;".
            return statistica.statisticaNumeriRuota[numero.ToString()];
        }

        [Fact]
        public void CalcolaStatistiche_RitardiEFrequenzePerRuotaESuTutte()
        {
            Engine20 engine = NuovoEngine();

            engine.CalcolaStatistiche(0, 3, null, null, null);

            StatisticaRuota bari = engine.Statistica.LeggiStatisticaRuota(new Ruota(0));
            // On Bari, 1 came out in draws 0 and 2: one draw has passed since, its longest absence
            // is one draw, and it has two outings.
            Assert.Equal(new[] { 1, 1, 2 }, new[] { Numero(bari, 1).ritAttuale, Numero(bari, 1).ritMassimo, Numero(bari, 1).frequenza });
            Assert.Equal(new[] { 4, 4, 0 }, new[] { Numero(bari, 90).ritAttuale, Numero(bari, 90).ritMassimo, Numero(bari, 90).frequenza });
            StatisticaRuota cagliari = engine.Statistica.LeggiStatisticaRuota(new Ruota(1));
            // On Cagliari, 1 came out in draws 0 and 3: it was just drawn, after an absence of two
            // draws.
            Assert.Equal(new[] { 0, 2, 2 }, new[] { Numero(cagliari, 1).ritAttuale, Numero(cagliari, 1).ritMassimo, Numero(cagliari, 1).frequenza });
            StatisticaRuota tutte = engine.Statistica.LeggiStatisticaTutteLeRuote();
            // All wheels count a draw once, however many wheels hold the number: 1 is in draws 0,
            // 2 and 3, giving 3, not 4.
            Assert.Equal(new[] { 0, 1, 3 }, new[] { Numero(tutte, 1).ritAttuale, Numero(tutte, 1).ritMassimo, Numero(tutte, 1).frequenza });
            Assert.Equal(new[] { 2, 2, 2 }, new[] { Numero(tutte, 10).ritAttuale, Numero(tutte, 10).ritMassimo, Numero(tutte, 10).frequenza });
        }

        [Fact]
        public void CalcolaStatistiche_ContaSoloLeEstrazioniAmmesseDaiFiltri()
        {
            Engine20 engine = NuovoEngine();

            // Month position 1 admits only draws 0 and 2, and Bari drew 1 in both, so there is no
            // delay at all. Wheel 2 is not in the list and gets no statistics.
            engine.CalcolaStatistiche(0, 3, BariCagliari, new List<int> { 1 }, null);
            StatisticaNumeroRuota primeDelMese = Numero(engine.Statistica.LeggiStatisticaRuota(new Ruota(0)), 1);

            Assert.Equal(new[] { 0, 0, 2 }, new[] { primeDelMese.ritAttuale, primeDelMese.ritMassimo, primeDelMese.frequenza });
            Assert.Null(engine.Statistica.LeggiStatisticaRuota(new Ruota(2)));

            // Thursdays admit draws 0 and 3, and Bari drew 1 only in draw 0. With a null month
            // filter, draw 3, the second of February, still counts.
            engine.CalcolaStatistiche(0, 3, BariCagliari, null, new List<DayOfWeek> { DayOfWeek.Thursday });
            StatisticaNumeroRuota giovedi = Numero(engine.Statistica.LeggiStatisticaRuota(new Ruota(0)), 1);

            Assert.Equal(new[] { 1, 1, 1 }, new[] { giovedi.ritAttuale, giovedi.ritMassimo, giovedi.frequenza });
        }

        [Fact]
        public void CalcolaStatisticheExt_CombinazioniEPosizioni()
        {
            Engine20 engine = NuovoEngine();
            Numeri uno = new Numeri(new List<int> { 1 });
            Numeri ambo = new Numeri(new List<int> { 10, 1 });

            engine.CalcolaStatisticheExt(0, 3, BariCagliari, TuttiGliIndici, TuttiIGiorni, new List<Numeri> { uno, ambo });

            StatisticaRuota bari = engine.Statistica.LeggiStatisticaRuota(new Ruota(0));
            StatisticaNumeroRuota unoBari = bari.statisticaNumeriRuota["01;"];
            Assert.Equal(new[] { 1, 1, 2 }, new[] { unoBari.ritAttuale, unoBari.ritMassimo, unoBari.frequenza });
            StatisticaNumeroRuota amboCagliari = engine.Statistica.LeggiStatisticaRuota(new Ruota(1)).statisticaNumeriRuota["01;10;"];
            // 10 and 1 come out together only on Cagliari in draw 0, followed by three draws
            // without them.
            Assert.Equal(new[] { 3, 3, 1 }, new[] { amboCagliari.ritAttuale, amboCagliari.ritMassimo, amboCagliari.frequenza });
            StatisticaRuota tutte = engine.Statistica.LeggiStatisticaTutteLeRuote();
            StatisticaNumeroRuota unoTutte = tutte.statisticaNumeriRuota["01;"];
            // Unlike CalcolaStatistiche, all wheels here count each wheel's outing: 1 twice in
            // draw 0, then once each in 2 and 3, giving 4.
            Assert.Equal(new[] { 0, 1, 4 }, new[] { unoTutte.ritAttuale, unoTutte.ritMassimo, unoTutte.frequenza });
            StatisticaNumeroRuota amboTutte = tutte.statisticaNumeriRuota["01;10;"];
            Assert.Equal(new[] { 3, 3, 1 }, new[] { amboTutte.ritAttuale, amboTutte.ritMassimo, amboTutte.frequenza });
            // Position 1 holds the first number drawn. 1 opened Bari in draws 0 and 2. 30 opened
            // it only in draw 3, so its record delay is the three draws before.
            StatisticaPosizione primaPosizione = bari.statisticaPosizioni[1];
            Assert.Equal(2, primaPosizione.occorrenzeNumeroPerPosizione[1]);
            Assert.Equal(1, primaPosizione.ritardoNumeroPerPosizione[1]);
            Assert.Equal(1, primaPosizione.ritardoStoricoNumeroPerPosizione[1]);
            Assert.Equal(3, primaPosizione.ritardoStoricoNumeroPerPosizione[30]);
            Assert.Equal(4, primaPosizione.ritardoStoricoNumeroPerPosizione[90]);
            Assert.Equal(3, engine.Statistica.LeggiStatisticaEstrattiRuota(new Ruota(0)).ctaMassima[5]);
        }

        [Fact]
        public void CalcolaStatisticheNumeriche_ConsecutiviPariEDispari()
        {
            Engine20 engine = NuovoEngine();

            engine.CalcolaStatisticheNumeriche(0, 3, BariCagliari, TuttiGliIndici, TuttiIGiorni);

            StatisticaEstrattiRuota bari = engine.Statistica.LeggiStatisticaEstrattiRuota(new Ruota(0));
            // Indexed by the longest run: Bari draws 0, 1 and 3 each hold five consecutive
            // numbers, and draw 2 only 20 to 23, so [4] = 1 and [5] = 3.
            Assert.Equal(new[] { 0, 0, 0, 0, 1, 3 }, bari.ctaMassima);
            // Indexed by how many evens, or odds, a draw holds. Bari has 2, 3, 2, 3 evens and 3,
            // 2, 3, 2 odds, so two draws fall at 2 and two at 3.
            Assert.Equal(new[] { 0, 0, 2, 2, 0, 0 }, bari.pari);
            Assert.Equal(new[] { 0, 0, 2, 2, 0, 0 }, bari.dispari);
            StatisticaEstrattiRuota cagliari = engine.Statistica.LeggiStatisticaEstrattiRuota(new Ruota(1));
            Assert.Equal(new[] { 0, 0, 0, 0, 2, 2 }, cagliari.ctaMassima);
            StatisticaEstrattiRuota tutte = engine.Statistica.LeggiStatisticaEstrattiRuota(new Ruota(Consts.INDICE_RUOTA_TUTTE));
            // All wheels add up the wheel-draws of both wheels. Cagliari's runs are 4, 5, 5, 4, so
            // [4] = 1 + 2 and [5] = 3 + 2.
            Assert.Equal(new[] { 0, 0, 0, 0, 3, 5 }, tutte.ctaMassima);
            Assert.Equal(new[] { 0, 0, 4, 4, 0, 0 }, tutte.pari);
        }

        [Fact]
        public void CalcolaUscite_DaDataRuotaEPosizioni()
        {
            Engine20 engine = NuovoEngine();

            List<Sortita> uscite = engine.CalcolaUscite(0, 3, BariCagliari, TuttiGliIndici, TuttiIGiorni, new Numeri(new List<int> { 10, 1 }));

            Sortita sortita = uscite.Single();
            Assert.Equal(0, sortita.IdxEstrazione);
            Assert.Equal(1, sortita.IdxRuota);
            Assert.Equal(new DateTime(2026, 1, 29), sortita.Data);
            Assert.Equal(1, sortita.IndiceNelMese);
            Assert.Equal(new[] { 1, 10 }, sortita.Numeri.Elementi);
            // Only Cagliari in draw 0 holds both numbers. Posizioni follows the order asked,
            // {10,1}: 10 was drawn second and 1 first, while Numeri comes back as 1, 10.
            Assert.Equal(new[] { 2, 1 }, sortita.Posizioni);
            // A single number gives one outing for each wheel that drew it, in draw order: draw 0
            // twice, then draws 2 and 3.
            Assert.Equal(new[] { 0, 0, 2, 3 }, engine.CalcolaUscite(0, 3, BariCagliari, TuttiGliIndici, TuttiIGiorni, new Numeri(new List<int> { 1 })).Select(s => s.IdxEstrazione));
        }

        /// <summary>
        /// Bari only, reference draw 0: {10,20} comes out as ambetto {11,20} at colpo 2 and as
        /// ambo at colpo 3; {60,61} and its ambetto {60,62} at colpo 1; {89,90} at colpo 4.
        /// </summary>
        private static Engine20 EnginePrevisioni()
        {
            return new Engine20(Carica(
                Riga("2026/03/02", "BA", 10, 20, 30, 40, 50),
                Riga("2026/03/03", "BA", 60, 61, 62, 63, 64),
                Riga("2026/03/04", "BA", 11, 20, 5, 6, 7),
                Riga("2026/03/05", "BA", 10, 20, 8, 7, 1),
                Riga("2026/03/06", "BA", 90, 89, 3, 4, 12)));
        }

        private static readonly List<Ruota> Bari = new List<Ruota> { new Ruota(0) };

        [Fact]
        public void ValutaPrevisione_AmbataDeterminataSoloNellePosizioniScelte()
        {
            Engine20 engine = EnginePrevisioni();

            // 20 stands second in colpi 2 and 3, and 10 stands first in colpo 3. Only the ambata
            // in position 1, the value in the first list, is determinata.
            Engine20.EsitoValutazionePrevisione esito = engine.ValutaPrevisione(0, 4, new Numeri(new List<int> { 10, 20 }), Bari, false, -1, new List<int> { 1 }, new List<int> { 1 });

            Assert.Equal(new[] { "2:20:False", "3:10:True", "3:20:False" },
                esito.ambate.Select(s => s.Colpi + ":" + s.Numeri.Elementi.Single() + ":" + s.EDeterminata));
            Assert.All(esito.ambate, s => Assert.Equal(Consts.TipoSortita.Estratto, s.TipoSortita));
            Assert.Empty(esito.ambi);
            Assert.Equal(2, esito.primoColpoVincente);
            Assert.True(esito.EVincente);
        }

        [Fact]
        public void ValutaPrevisione_AmboEAmbetti()
        {
            Engine20 engine = EnginePrevisioni();
            List<int> soloAmbi = new List<int> { 2 };

            // Asking for ambi only, {10,20} comes out whole in draw 3, which is colpo 3. The
            // ambetto {11,20} at colpo 2 sets the first winning colpo, and no ambate are reported.
            Engine20.EsitoValutazionePrevisione esito = engine.ValutaPrevisione(0, 4, new Numeri(new List<int> { 10, 20 }), Bari, false, -1, null, soloAmbi);

            Sortita ambo = esito.ambi.Single();
            Assert.Equal(3, ambo.Colpi);
            Assert.Equal(3, ambo.IdxEstrazione);
            Assert.Equal(0, ambo.IdxEstrazioneRiferimento);
            Assert.Equal(new DateTime(2026, 3, 2), ambo.DataRiferimento);
            Assert.Equal(Consts.TipoSortita.Ambo, ambo.TipoSortita);
            Sortita ambetto = esito.ambetti.Single();
            Assert.Equal(2, ambetto.Colpi);
            Assert.Equal(new[] { 11, 20 }, ambetto.Numeri.Elementi);
            Assert.Equal(2, esito.primoColpoVincente);
            Assert.Empty(esito.ambate);

            // With 2 in place of -1, the ambo at colpo 3 is not reported.
            Assert.Empty(engine.ValutaPrevisione(0, 4, new Numeri(new List<int> { 10, 20 }), Bari, false, 2, null, soloAmbi).ambi);
            // 1 stepped down wraps to 90, and the moved number keeps its slot: {90,89} comes out
            // at colpo 4.
            Assert.Equal(new[] { 90, 89 }, engine.ValutaPrevisione(0, 4, new Numeri(new List<int> { 1, 89 }), Bari, false, -1, null, soloAmbi).ambetti.Single().Numeri.Elementi);
            // {60,61} itself comes out at colpo 1, yet its ambetto {60,62} is reported as well.
            // Stepping 60 up would land on the kept 61, so that pair is skipped, and {59,61} was
            // never drawn.
            Assert.Equal(new[] { 60, 62 }, engine.ValutaPrevisione(0, 1, new Numeri(new List<int> { 60, 61 }), Bari, false, -1, null, soloAmbi).ambetti.Single().Numeri.Elementi);
        }

        [Fact]
        public void ValutaPrevisione_SiFermaAlPrimoColpoVincente()
        {
            Engine20 engine = EnginePrevisioni();

            // With true, the search ends at colpo 2: the ambata 20 and the ambetto {11,20} are
            // kept, and the ambo at colpo 3 is never reached. Null lists give both ambate and
            // ambetti.
            Engine20.EsitoValutazionePrevisione esito = engine.ValutaPrevisione(0, 4, new Numeri(new List<int> { 10, 20, 40 }), Bari, true, -1, null, null);

            Assert.Equal(new[] { 20 }, esito.ambate.Select(s => s.Numeri.Elementi.Single()));
            Assert.Equal(2, esito.ambetti.Single().Colpi);
            Assert.Empty(esito.ambi);
            Assert.Empty(esito.terni);
        }
    }
}
