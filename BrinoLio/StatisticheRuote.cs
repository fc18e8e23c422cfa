/*
 * Holds the result containers for wheel statistics: counters per number, per draw position and per
 * parity, grouped per wheel in StatisticaEstrazioni. The classes set starting values and expose
 * public or internal fields for other code to fill; ritardoMedio alone is computed, on each read.
 */
using System.Collections.Generic;

namespace BrinoLio
{
    public class StatisticaNumeroRuota
    {
        public int ritAttuale;
        public int ritMassimo;
        public int frequenza;
        public int consecutivitaMassima;
        public StatisticaNumeroRuota()
        {
            ritAttuale = 0;
            ritMassimo = 0;
            frequenza = 0;
            // consecutivitaMassima starts at 1, unlike the other counters, which start at 0.
            consecutivitaMassima = 1;
        }
    }

    public class StatisticaEstrattiRuota
    {
        /// <summary>
        /// Six slots each, indexed 0..5; the constructor's explicit zeroing repeats the default
        /// that an int array already has.
        /// </summary>
        public int[] ctaMassima = new int[6];
        public int[] pari = new int[6];
        public int[] dispari = new int[6];

        public StatisticaEstrattiRuota()
        {
            for (int i = 0; i <= 5; i++)
            {
                ctaMassima[i] = 0;
                pari[i] = 0;
                dispari[i] = 0;
            }
        }
    }

    public class StatisticaPosizione
    {
        public int posizione;
        /// <summary>
        /// All three dictionaries hold keys 1..Consts.MAX_NUMERI from construction on, so lookups
        /// need no existence check.
        /// </summary>
        public Dictionary<int, int> occorrenzeNumeroPerPosizione = new Dictionary<int, int>();
        public Dictionary<int, int> ritardoNumeroPerPosizione = new Dictionary<int, int>();
        public Dictionary<int, int> ritardoStoricoNumeroPerPosizione = new Dictionary<int, int>();

        public StatisticaPosizione(int laPosizione)
        {
            posizione = laPosizione;
            for (int i = 1; i <= Consts.MAX_NUMERI; i++)
            {
                occorrenzeNumeroPerPosizione.Add(i, 0);
                // Delays start at -1, a value no counted delay can take, while occurrences start
                // at 0.
                ritardoNumeroPerPosizione.Add(i, -1);
                ritardoStoricoNumeroPerPosizione.Add(i, -1);
            }
        }

    }

    public class StatisticaRuota
    {
        public Dictionary<string, StatisticaNumeroRuota> statisticaNumeriRuota = new Dictionary<string,StatisticaNumeroRuota>();
        public Dictionary<int, StatisticaPosizione> statisticaPosizioni = new Dictionary<int,StatisticaPosizione>();

        public int ritardoMedio
        {
            get
            {
                int ritMedio = 0;
                foreach (StatisticaNumeroRuota numRuota in statisticaNumeriRuota.Values)
                {
                    ritMedio += numRuota.ritAttuale;
                }
                // Sums the current delays of the entries present and divides by Consts.MAX_NUMERI,
                // not by the entry count, truncating to an integer; an empty dictionary yields 0.
                return ritMedio / Consts.MAX_NUMERI;
            }
        }

        public StatisticaRuota()
        {
            // Positions are keyed one-based, 1..Consts.MAX_NUMERI_RUOTA; statisticaNumeriRuota
            // starts empty.
            for (int i = 1; i <= Consts.MAX_NUMERI_RUOTA; i++)
            {
                statisticaPosizioni.Add(i, new StatisticaPosizione(i));
            }           
        }      
    }

    public class StatisticaEstrazioni
    {
        /// <summary>
        /// Keyed by Ruota.Indice; the entry under Consts.INDICE_RUOTA_TUTTE holds the all-wheels
        /// statistics read by LeggiStatisticaTutteLeRuote.
        /// </summary>
        internal Dictionary<int, StatisticaRuota> _dati = new Dictionary<int,StatisticaRuota>();
        internal Dictionary<int, StatisticaEstrattiRuota> _datiEstratti = new Dictionary<int,StatisticaEstrattiRuota>();

        public StatisticaRuota LeggiStatisticaRuota(Ruota ruota)
        {
            StatisticaRuota statRuota = null;

            // With no data at all it returns null without reading ruota.Indice; otherwise a
            // missing key also gives null.
            if (_dati.Count > 0)
                _dati.TryGetValue(ruota.Indice, out statRuota);
            else
                return null;

            return statRuota;
        }

        public StatisticaEstrattiRuota LeggiStatisticaEstrattiRuota(Ruota ruota)
        {
            StatisticaEstrattiRuota statRuota = null;

            // Returns null when the wheel has no entry.
            _datiEstratti.TryGetValue(ruota.Indice, out statRuota);

            return statRuota;
        }

        public StatisticaRuota LeggiStatisticaTutteLeRuote()
        {
            StatisticaRuota statRuota = null;

            _dati.TryGetValue(Consts.INDICE_RUOTA_TUTTE, out statRuota);

            return statRuota;
        }
    }
}
