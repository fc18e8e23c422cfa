using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrinoLio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LottoBrain.Tests
{
    /// <summary>
    /// Small archives written to temp files, one line "yyyy/MM/dd TAB XX TAB n1 ... TAB n5" a wheel.
    /// </summary>
    static class ArchivioDiProva
    {
        public static string Riga(string data, string ruota, params int[] numeri)
        {
            return data + "\t" + ruota + "\t" + string.Join("\t", numeri);
        }

        /// <summary>
        /// The new format starts with the number of draws.
        /// </summary>
        public static string Scrivi(bool nuovo, IEnumerable<string> righe)
        {
            string file = Path.GetTempFileName();
            List<string> contenuto = new List<string>();
            if (nuovo)
                contenuto.Add(righe.Select(r => r.Split('\t')[0]).Distinct().Count().ToString());
            contenuto.AddRange(righe);
            File.WriteAllLines(file, contenuto);
            return file;
        }

        public static ArchivioEstrazioni Carica(params string[] righe)
        {
            ArchivioEstrazioni archivio = new ArchivioEstrazioni(Scrivi(true, righe), true);
            archivio.CaricaArchivioNuovo(null);
            File.Delete(archivio.ArchivioFilename);
            return archivio;
        }

        /// <summary>
        /// numeroEstrazioni draws on every wheel, a day apart from 2026/01/01, each row distinct.
        /// </summary>
        public static List<string> Completo(int numeroEstrazioni)
        {
            List<string> righe = new List<string>();
            for (int e = 0; e < numeroEstrazioni; e++)
                for (int r = 0; r < Consts.MAX_RUOTE; r++)
                {
                    int primo = (e * Consts.MAX_RUOTE + r) % 80 + 1;
                    righe.Add(Riga("2026/01/" + (e + 1).ToString("00"), Consts.RuoteBreve[r], primo, primo + 2, primo + 4, primo + 6, primo + 9));
                }
            return righe;
        }
    }
}
