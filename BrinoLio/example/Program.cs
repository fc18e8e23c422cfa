/*
 * Loads the archive named in the first argument, computes statistics over all its draws and
 * prints, for each wheel in Consts.DictRuote, the five numbers with the highest ritAttuale. It
 * then checks the forecast in the third argument from the draw index in the second, on those
 * wheels, and prints each ambata and ambo found with its colpo and date. It returns 1 on a wrong
 * argument count and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoLio.Esempio
{
    /// <summary>
    /// Loads an archive in the new format, prints the five most delayed numbers of each wheel and
    /// checks a forecast over the draws that follow a given one.
    /// </summary>
    static class Program
    {
        private const int NUM_COLPI = 9;

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Uso: Esempio.exe <archivio> <indice estrazione> <numeri separati da virgola, es. 10,20>");
                return 1;
            }

            ArchivioEstrazioni archivio = new ArchivioEstrazioni(args[0], true);
            archivio.CaricaArchivioNuovo(null);
            // Draw indices run from 0 to NumeroEstrazioni - 1, so this is the newest draw; it
            // bounds both the statistics and the forecast check.
            int idxUltima = archivio.NumeroEstrazioni - 1;
            Console.WriteLine("Estrazioni: " + archivio.NumeroEstrazioni);

            Engine20 engine = new Engine20(archivio);
            engine.CalcolaStatistiche(0, idxUltima, null, null, null);
            Console.WriteLine("Numeri piu' ritardatari (ritardo):");
            foreach (Ruota ruota in Consts.DictRuote)
            {
                // Orders the wheel's entries by ritAttuale, highest first, and keeps five, each
                // formatted as "number (ritardo)".
                IEnumerable<string> ritardatari = engine.Statistica.LeggiStatisticaRuota(ruota).statisticaNumeriRuota
                    .OrderByDescending(n => n.Value.ritAttuale).Take(5)
                    .Select(n => n.Key + " (" + n.Value.ritAttuale + ")");
                Console.WriteLine("  " + ruota.Descrizione.PadRight(10) + string.Join(", ", ritardatari));
            }

            int idxEstrazione = Convert.ToInt32(args[1]);
            // "10,20" becomes a Numeri holding 10 then 20; an item that is not a number makes
            // Convert.ToInt32 throw.
            Numeri previsione = new Numeri(args[2].Split(',').Select(n => Convert.ToInt32(n)).ToList());
            Engine20.EsitoValutazionePrevisione esito = engine.ValutaPrevisione(idxEstrazione, NUM_COLPI, previsione, Consts.DictRuote, false, idxUltima, null, null);
            Console.WriteLine("Previsione " + args[2] + " dall'estrazione del " + archivio.Estrazione(idxEstrazione).Data.ToShortDateString() + ", " + NUM_COLPI + " colpi su tutte le ruote:");
            // Ambate are printed first, then ambi.
            foreach (Sortita sortita in esito.ambate.Concat(esito.ambi))
                Console.WriteLine("  " + sortita.TipoSortita + " " + string.Join("-", sortita.Numeri.Elementi) + " a " + Consts.Ruote[sortita.IdxRuota] + " al colpo " + sortita.Colpi + " (" + sortita.Data.ToShortDateString() + ")");
            Console.WriteLine("Ambate: " + esito.ambate.Count + ", ambi: " + esito.ambi.Count + ", primo colpo vincente: " + esito.primoColpoVincente);
            return 0;
        }
    }
}
