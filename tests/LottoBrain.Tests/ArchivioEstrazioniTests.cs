/*
 * Tests ArchivioEstrazioni on small archives written to temp files by ArchivioDiProva. They cover
 * loading both file formats, where draws are sorted by date, bad lines are dropped and each draw's
 * place in its month is counted. They also cover a save and reload round trip, inserting a draw
 * with renumbering, the shuffle done by AlteraArchivio, and the lookups by date, index and wheel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrinoLio;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class ArchivioEstrazioniTests
    {
        [Fact]
        public void CaricaArchivioNuovo_OrdinaSaltaLeRigheMalformateEContaLIndiceNelMese()
        {
            ArchivioEstrazioni archivio = Carica(
                Riga("2026/02/03", "BA", 15, 11, 12, 13, 14),
                Riga("2026/02/03", "CA", 1, 2, 99999, 4, 5),
                Riga("2026/01/30", "BA", 1, 2, 3, 4, 5),
                Riga("2026/01/30", "CA", 6, 7, 8, 9, 10),
                "riga non valida",
                Riga("2026/02/05", "BA", 16, 17, 18, 19, 20),
                Riga("2026/02/05", "ZZ", 1, 2, 3, 4, 5));

            // Three draws remain, in date order. 01/30 keeps BA and CA. 02/03 keeps only BA,
            // because its CA row holds 99999. 02/05 keeps only BA, because ZZ is no wheel code.
            // The text line gives no draw.
            Assert.Equal(3, archivio.NumeroEstrazioni);
            Assert.Equal(new[] { 2, 1, 1 }, archivio.Estrazioni.Values.Select(e => e.EstrazioniRuota.Count));
            Assert.Equal(new[] { 15, 11, 12, 13, 14 }, archivio.GetEstrazioneDelSullaRuotaDi(1, 0).Numeri.Elementi);
            Assert.Equal(new DateTime(2026, 2, 3), archivio.GetEstrazioneDelSullaRuotaDi(1, 0).DataEstrazione);
            // 01/30 is the first draw of January, and 02/03 and 02/05 are the first and second of
            // February. Only 01/30 is flagged as last of its month; 02/05, the newest draw in the
            // archive, is expected false.
            Assert.Equal(new[] { 1, 1, 2 }, archivio.Estrazioni.Values.Select(e => e.IndiceNelMese));
            Assert.Equal(new[] { true, false, false }, archivio.Estrazioni.Values.Select(e => e.UltimaDelMese));
        }

        [Fact]
        public void CaricaArchivio_OrdinaPerDataERiportaIlProgresso()
        {
            // The rows are written newest first and in the old format, with no count line, so the
            // order has to come from the loader.
            List<string> righe = Completo(10);
            righe.Reverse();
            ArchivioEstrazioni archivio = new ArchivioEstrazioni(Scrivi(false, righe), false);
            List<string> messaggi = new List<string>();

            archivio.CaricaArchivio((messaggio, percentuale) => messaggi.Add(messaggio));

            Assert.Equal(10, archivio.NumeroEstrazioni);
            for (int i = 0; i < 10; i++)
            {
                Assert.Equal(new DateTime(2026, 1, i + 1), archivio.Estrazione(i).Data);
                Assert.Equal(i, archivio.Estrazione(i).Idx);
            }
            // Draw 0 on wheel 0 comes from Completo with e = 0 and r = 0: primo is 1, giving 1, 3,
            // 5, 7, 10.
            Assert.Equal(new[] { 1, 3, 5, 7, 10 }, archivio.GetEstrazioneDelSullaRuotaDi(0, 0).Numeri.Elementi);
            Assert.Equal(new[] { "Caricata estrazione del " + new DateTime(2026, 1, 1).ToShortDateString() + " ruota Nazionale" }, messaggi);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SalvaECarica_RileggonoLoStessoArchivio(bool nuovo)
        {
            // The archive is saved in the chosen format through a second archive that shares the
            // same Estrazioni, then read back by the matching loader.
            ArchivioEstrazioni archivio = Carica(Completo(3).ToArray());
            string file = Path.GetTempFileName();
            ArchivioEstrazioni copia = new ArchivioEstrazioni(file, nuovo);
            copia.Estrazioni = archivio.Estrazioni;

            if (nuovo)
                copia.SalvaArchivioNuovo(null);
            else
                copia.SalvaArchivio(null);
            ArchivioEstrazioni riletto = new ArchivioEstrazioni(file, nuovo);
            if (nuovo)
                riletto.CaricaArchivioNuovo(null);
            else
                riletto.CaricaArchivio(null);

            string[] righe = File.ReadAllLines(file);
            // The new format starts with the draw count, 3. The old format starts directly with
            // the oldest draw's BA row.
            Assert.Equal(nuovo ? "3" : "2026/01/01\tBA\t1\t3\t5\t7\t10", righe[0]);
            Assert.Equal(3, riletto.NumeroEstrazioni);
            for (int e = 0; e < 3; e++)
                for (int r = 0; r < Consts.MAX_RUOTE; r++)
                    Assert.Equal(archivio.GetEstrazioneDelSullaRuotaDi(e, r).Numeri.Elementi, riletto.GetEstrazioneDelSullaRuotaDi(e, r).Numeri.Elementi);
        }

        [Fact]
        public void AggiungiEstrazione_InserisceInOrdineDiDataERinumera()
        {
            ArchivioEstrazioni archivio = Carica(
                Riga("2026/01/30", "BA", 1, 2, 3, 4, 5),
                Riga("2026/02/05", "BA", 6, 7, 8, 9, 10));
            EstrazioneData nelMezzo = new EstrazioneData { Data = new DateTime(2026, 2, 3) };
            EstrazioneData inFondo = new EstrazioneData { Data = new DateTime(2026, 2, 7) };

            // Adding 03 February between the two draws moves 05 February from key 1 to key 2, and
            // its Idx moves with it; 07 February lands last, at key 3.
            archivio.AggiungiEstrazione(nelMezzo);
            archivio.AggiungiEstrazione(inFondo);

            Assert.Equal(new[] { 0, 1, 2, 3 }, archivio.Estrazioni.Keys);
            Assert.Same(nelMezzo, archivio.Estrazione(1));
            Assert.Same(inFondo, archivio.Estrazione(3));
            Assert.Equal(new DateTime(2026, 2, 5), archivio.Estrazione(2).Data);
            Assert.Equal(2, archivio.Estrazione(2).Idx);
        }

        [Fact]
        public void AlteraArchivio_ScambiaLeCinquineMaNonToccaLaNazionale()
        {
            // Completo gives distinct rows, so a change of order shows. Wheels below index 10 are
            // collected together and wheel 10 on its own.
            ArchivioEstrazioni archivio = Carica(Completo(7).ToArray());
            Func<int, List<string>> chiavi = r => archivio.Estrazioni.Values
                .SelectMany(e => e.EstrazioniRuota)
                .Where(er => r < 0 ? er.Ruota.Indice < 10 : er.Ruota.Indice == r)
                .Select(er => string.Join(";", er.Numeri.Elementi)).ToList();
            List<string> primaRuote = chiavi(-1);
            List<string> primaNazionale = chiavi(10);

            archivio.AlteraArchivio();

            List<string> dopoRuote = chiavi(-1);
            Assert.NotEqual(primaRuote, dopoRuote);
            // Sorted, the same combinations come back, so the shuffle only reorders them and wheel
            // 10 keeps its order.
            Assert.Equal(primaRuote.OrderBy(k => k), dopoRuote.OrderBy(k => k));
            Assert.Equal(primaNazionale, chiavi(10));
        }

        [Fact]
        public void Ricerche_TrovanoLEstrazionePiuVicinaELaRuota()
        {
            ArchivioEstrazioni archivio = Carica(
                Riga("2026/01/30", "BA", 1, 2, 3, 4, 5),
                Riga("2026/02/03", "BA", 6, 7, 8, 9, 10),
                Riga("2026/02/03", "CA", 11, 12, 13, 14, 15));

            // An exact date gives its own draw. 1 February gives 03 February, the next draw on or
            // after it. 1 March, past the last date, gives the last draw.
            Assert.Equal(0, archivio.FindNearestIdx(new DateTime(2026, 1, 30)));
            Assert.Equal(1, archivio.FindNearestIdx(new DateTime(2026, 2, 1)));
            Assert.Equal(1, archivio.FindNearestIdx(new DateTime(2026, 3, 1)));
            Assert.Equal(1, archivio.GetEstrazioneDel(new DateTime(2026, 2, 3)).Idx);
            // The time of day counts: 20:00 on a drawing day matches nothing.
            Assert.Null(archivio.GetEstrazioneDel(new DateTime(2026, 2, 3, 20, 0, 0)));
            Assert.Equal("CA", archivio.GetEstrazioneDelSullaRuotaDi(1, 1).Ruota.DescrizioneCorta);
            // A draw with no row for the wheel (30 January has no CA) or an index past the end
            // gives null, not an error.
            Assert.Null(archivio.GetEstrazioneDelSullaRuotaDi(0, 1));
            Assert.Null(archivio.GetEstrazioneDelSullaRuotaDi(2, 0));
            Assert.Null(archivio.GetEstrazioneDiIndice(2));
        }
    }
}
