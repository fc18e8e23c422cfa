/*
 * Computes statistics over an inclusive range of draw indices read from an ArchivioEstrazioni. It
 * covers gaps between outings of every pair, per-number frequency, delay and gap data on wheel
 * index 0, and delay, frequency, hit and companion counts across wheels. EsaminaUsciteAmbi and
 * EsaminaUsciteEstratti rebuild the two dictionaries the engine holds and report progress through
 * Callback. The NumeriOrdinatiPer... rankings read only _usciteEstratti, so they return an empty
 * list until EsaminaUsciteEstratti has run. ValutaNumeri and the Calcola... methods touch no
 * engine field: they return new results or refill caller-supplied lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSUtilities;

namespace BrinoLio
{
    public class Engine
    {
        /// <summary>
        /// Progress notification: both Esamina methods pass an empty message and a percentage
        /// computed from the outer loop counter.
        /// </summary>
        public delegate void Callback(string message, int percentuale);

        /// <summary>
        /// Keyed by Numeri.Key of a two-number set; an entry exists only for pairs that came out at
        /// least twice in the scanned range, see EsaminaUsciteAmbi.
        /// </summary>
        Dictionary<string, DatoAnalisi> _usciteAmbi;
        public Dictionary<string, DatoAnalisi> UsciteAmbi { get { return _usciteAmbi; } }
        /// <summary>
        /// Keyed by Numeri.Key of a one-number set; after EsaminaUsciteEstratti every number from 1
        /// to Consts.MAX_NUMERI has an entry.
        /// </summary>
        Dictionary<string, DatoAnalisi> _usciteEstratti;
        public Dictionary<string, DatoAnalisi> UsciteEstratti { get { return _usciteEstratti; } }

        private ArchivioEstrazioni _archivio;

        /// <summary>
        /// The archive is read on every analysis call; both result dictionaries start empty.
        /// </summary>
        public Engine(ArchivioEstrazioni archivio)
        {
            _archivio = archivio;
            _usciteAmbi = new Dictionary<string, DatoAnalisi>();
            _usciteEstratti = new Dictionary<string, DatoAnalisi>();
        }

        /// <summary>
        /// Enumerates every pair u &lt; z of numbers up to Consts.MAX_NUMERI and, for each, scans
        /// draws startIdxEstr..endIdxEstr inclusive on wheel index 0 only, recording the gap
        /// between consecutive draws containing both numbers. Draws the archive returns null for
        /// are skipped, but gaps are plain index differences, so they still span such draws.
        /// </summary>
        public void EsaminaUsciteAmbi(int startIdxEstr, int endIdxEstr, Callback callback)
        {
           
            // Results of a previous run are discarded, so the dictionary reflects only this range.
            _usciteAmbi.Clear();
           
            for (int u = 1; u < Consts.MAX_NUMERI; u++)
            {
                // The percentage depends on u alone, with integer division: u = 45 gives 50 and u
                // = 89 gives 100.
                callback("", u * 100/89 );

                for (int z = u + 1; z <= Consts.MAX_NUMERI; z++)
                {
                    // -1 means the pair has not yet been seen in this range; it is reset for each
                    // pair.
                    int lastIdxEstrazioneUscita = -1;

                    Numeri numeriDaValutare = new Numeri(new List<int>() { u, z });

                    for (int i = startIdxEstr; i <= endIdxEstr; i++)
                    {
                        EstrazioneRuota estrDellaRuota = _archivio.GetEstrazioneDelSullaRuotaDi(i, 0);
                        if (estrDellaRuota != null)
                        {
                            if (estrDellaRuota.ContainsAll( numeriDaValutare ))
                            {
                                // The first hit only sets the reference index and produces no
                                // Sortita, having no earlier hit to measure from. Example: hits at
                                // draws 5, 9 and 20 give two sortite with distances 4 and 11.
                                if (lastIdxEstrazioneUscita >= 0)
                                {
                                    Sortita sortita = new Sortita();
                                    
                                    sortita.IdxEstrazione = i;
                                    sortita.IdxRuota = 0;
                                    sortita.DistanzaDaPrecedente = i - lastIdxEstrazioneUscita;

                                    lastIdxEstrazioneUscita = i;

                                    // The entry is created lazily on the second hit, so pairs seen
                                    // zero times or once are absent from UsciteAmbi.
                                    DatoAnalisi datoAnalisi = null;
                                    _usciteAmbi.TryGetValue(numeriDaValutare.Key, out datoAnalisi);
                                    if (datoAnalisi == null)
                                    {
                                        datoAnalisi = new DatoAnalisi();
                                        _usciteAmbi.Add(numeriDaValutare.Key, datoAnalisi);
                                    }
                                    datoAnalisi.Sortite.Add(sortita);
                                }
                                else
                                    lastIdxEstrazioneUscita = i;

                            }
                        }
                    }

                } // fine for{z..}
            } // fine for{u..}
        }

        /// <summary>
        /// Per-number statistics for 1..90 on wheel index 0. Every number gets an entry even if it
        /// never came out.
        /// </summary>
        public void EsaminaUsciteEstratti(int startIdxEstr, int endIdxEstr, Callback callback)
        {
            // Clearing first is required because every number is then added with Add, which would
            // throw on a key left from an earlier run.
            _usciteEstratti.Clear();

            for (int u = 1; u <= Consts.MAX_NUMERI; u++)
            {
                // Progress reaches 100 exactly when u equals Consts.MAX_NUMERI.
                callback("", u * 100 / Consts.MAX_NUMERI);

                // Starting from startIdxEstr rather than -1 makes the first outing produce a
                // Sortita too, with its distance measured from the range start. With start 10 and
                // hits at 12 and 15 the distances are 2 and 3; a hit on the start draw itself
                // gives 0.
                int lastIdxEstrazioneUscita = startIdxEstr;

                Numeri numeriDaValutare = new Numeri(new List<int>() { u });
                // Created and added before scanning, so numbers that never come out still get an
                // entry with zero frequency and an empty Sortite list.
                DatoAnalisi datoAnalisi = new DatoAnalisi();
                _usciteEstratti.Add(numeriDaValutare.Key, datoAnalisi);

                for (int i = startIdxEstr; i <= endIdxEstr; i++)
                {
                    EstrazioneRuota estrDellaRuota = _archivio.GetEstrazioneDelSullaRuotaDi(i, 0);
                    // Draws the archive returns null for count as neither hits nor misses.
                    // RitardoAttuale therefore counts only draws with data since the last hit,
                    // while DistanzaDaPrecedente is an index difference.
                    if (estrDellaRuota != null)
                    {
                        if (estrDellaRuota.ContainsAll(numeriDaValutare))
                        {
                            datoAnalisi.Frequenza++;
                            // On a hit the running delay is compared with the maximum before being
                            // reset to 0, so the streak that just ended is not lost.
                            if (datoAnalisi.RitardoAttuale > datoAnalisi.RitardoMassimo)
                                datoAnalisi.RitardoMassimo = datoAnalisi.RitardoAttuale;

                            Sortita sortita = new Sortita();

                            sortita.IdxEstrazione = i;
                            sortita.IdxRuota = 0;
                            sortita.DistanzaDaPrecedente = i - lastIdxEstrazioneUscita;

                            datoAnalisi.Sortite.Add(sortita);
                            datoAnalisi.RitardoAttuale = 0;
                            lastIdxEstrazioneUscita = i;

                        }
                        else
                            datoAnalisi.RitardoAttuale++;
                    }
                }

                // The trailing streak after the last hit, or the whole range if the number never
                // came out, is checked here because no later hit would do it. Example: in range
                // 10..20 with hits at 12 and 15, the streaks are 2, 2 and a trailing 5, so
                // RitardoMassimo ends at 5.
                if (datoAnalisi.RitardoAttuale > datoAnalisi.RitardoMassimo)
                    datoAnalisi.RitardoMassimo = datoAnalisi.RitardoAttuale;


                /////// Rispetto alla sola ultima estrazione
                foreach (Sortita sortita in datoAnalisi.Sortite)
                {
                    // MediaDistanze first accumulates the sum of the distances and is divided
                    // below.
                    datoAnalisi.MediaDistanze += sortita.DistanzaDaPrecedente;
                    lastIdxEstrazioneUscita = sortita.IdxEstrazione;
                }
                // Mean gap truncated to a whole number, e.g. gaps 3, 4, 6 sum to 13 and give 4.
                // With no outings mean and variance stay 0.
                if (datoAnalisi.Sortite.Count > 0)
                    datoAnalisi.MediaDistanze = Math.Truncate( datoAnalisi.MediaDistanze / datoAnalisi.Sortite.Count);

                ////// Rispetto a tutta la media
                foreach (Sortita sortita in datoAnalisi.Sortite)
                    datoAnalisi.VarianzaDistanze += Math.Pow(sortita.DistanzaDaPrecedente - datoAnalisi.MediaDistanze, 2);
                // Divides the summed squared deviations from the truncated mean by the outing
                // count, giving a population variance. Distances 3, 4, 6 with mean 4 give (1 + 0 +
                // 4) / 3 ≈ 1.67.
                if (datoAnalisi.Sortite.Count > 0)
                    datoAnalisi.VarianzaDistanze = datoAnalisi.VarianzaDistanze / datoAnalisi.Sortite.Count;
            }
        }

        /// <summary>
        /// Ranks the per-number results by Frequenza, highest first, and keeps the first
        /// cardinalita entries. List.Sort is not stable, so the order among equal frequencies is
        /// not fixed. A cardinalita of 0 or less returns an empty list.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriOrdinatiPerFrequenza(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                // Negating the comparison turns the ascending order into descending.
                return -pair1.Value.Frequenza.CompareTo(pair2.Value.Frequenza);
            });

            // Trimming from the end drops the lowest-ranked entries; if cardinalita is at least
            // the count, the list is returned whole.
            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }

        /// <summary>
        /// Reads UsciteEstratti, not UsciteAmbi, ranking single numbers by MediaDistanze ascending,
        /// shortest mean gap first; trimming works as in NumeriOrdinatiPerFrequenza.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriAmbiOrdinatiPerMediaDistanza(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                return pair1.Value.MediaDistanze.CompareTo(pair2.Value.MediaDistanze);
            });

            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }

        /// <summary>
        /// Ascending by VarianzaDistanze, so numbers whose gaps vary least come first; numbers with
        /// no outings have variance 0 and sort first as well.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriOrdinatiPerVarianzaDistanza(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                return pair1.Value.VarianzaDistanze.CompareTo(pair2.Value.VarianzaDistanze);
            });

            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }

        /// <summary>
        /// Ascending by RitardoAttuale, so the most recently drawn numbers come first and the
        /// longest-absent ones are trimmed when cardinalita is smaller than the count.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriOrdinatiPerRitardoAttuale(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                return pair1.Value.RitardoAttuale.CompareTo(pair2.Value.RitardoAttuale);
            });

            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }

        /// <summary>
        /// Ascending by RitardoMassimo, smallest longest absence first.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriOrdinatiPerRitardoMassimo(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                return pair1.Value.RitardoMassimo.CompareTo(pair2.Value.RitardoMassimo);
            });

            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }

        /// <summary>
        /// Ascending by RitardoPesato; EsaminaUsciteEstratti assigns no value to this field.
        /// </summary>
        public List<KeyValuePair<string, DatoAnalisi>> NumeriOrdinatiPerRitardoPesato(int cardinalita)
        {
            List<KeyValuePair<string, DatoAnalisi>> lst = _usciteEstratti.ToList();

            lst.Sort(delegate(KeyValuePair<string, DatoAnalisi> pair1, KeyValuePair<string, DatoAnalisi> pair2)
            {
                return pair1.Value.RitardoPesato.CompareTo(pair2.Value.RitardoPesato);
            });

            while (lst.Count > cardinalita)
            {
                lst.RemoveAt(lst.Count - 1);
            }

            return lst;
        }


        /// <summary>
        /// Valuta un insieme di numeri rapportandoli in base a tutte le occorrenze fra tutte le ruote.
        /// </summary>
        /// <param name="numeriDaValutare">insieme di numeri da valutare</param>
        /// <param name="startIdxEstr">inizio valutazione all'estrazione in considerazione</param>
        /// <param name="endIdxEstr">fine valutazione all'estrazione in considerazione</param>
        /// <returns>quantita di volte in cui i numeri da valutare sono usciti in qualsiasi ruota nel'intervallo di estrazioni considerate</returns>
        public int ValutaNumeri(Numeri numeriDaValutare, int startIdxEstr, int endIdxEstr)
        {
            // Counts hits of each number on each wheel, not draws: a draw holding two of the given
            // numbers, or one of them on two wheels, adds 2.
            int numberOfTimesNumbersAppeared = 0;

            // Each draw in the inclusive range is checked on every wheel index from 0 to
            // Consts.MAX_RUOTE - 1, skipping wheels without data.
            for (int i = startIdxEstr; i <= endIdxEstr; i++)
            {
                for (int idxRuota = 0; idxRuota < Consts.MAX_RUOTE; idxRuota++)
                {
                    EstrazioneRuota estrDellaRuota = _archivio.GetEstrazioneDelSullaRuotaDi(i, idxRuota);
                    if (estrDellaRuota != null)
                    {
                        foreach (int numero in numeriDaValutare.Elementi)
                        {
                            // Each number is tested on its own, so hits are counted per number and
                            // no draw needs to hold all of them together.
                            Numeri nums = new Numeri(new List<int>() { numero });

                            if (estrDellaRuota.ContainsAll(nums))
                            {
                                numberOfTimesNumbersAppeared++;
                            }
                        }

                    } // fine if(estrDellaRuota != null)
                }

            } // fine for{i...}

            return numberOfTimesNumbersAppeared;

        } // fine sub

        /// <summary>
        /// Refills Ritardi with one dictionary per wheel index. Each maps numbers
        /// 1..Consts.MAX_NUMERI to the count of draws with data on that wheel since the number last
        /// came out in startIdxEstr..endIdxEstr. A number never drawn ends with the count of all
        /// such draws. Example: on a wheel with data in 5 draws, a number drawn only in the third
        /// ends at 2.
        /// </summary>
        public void CalcolaRitardi(int startIdxEstr, int endIdxEstr, List<Dictionary<int, int>> Ritardi)
        {
            List<int> ruote = new List<int>();

            // The caller's list is cleared and rebuilt so that list positions match wheel indices.
            Ritardi.Clear();

            for (int idxRuota = 0; idxRuota < Consts.MAX_RUOTE; idxRuota++)
            {
                ruote.Add(idxRuota);

                Dictionary<int, int> rit = new Dictionary<int, int>();
                for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                    rit.Add(i, 0);
                Ritardi.Add(rit);
            }

            for (int i = startIdxEstr; i <= endIdxEstr; i++)
            {
                // Draw i is fetched as index i - 1, whereas the GetEstrazioneDelSullaRuotaDi calls
                // in this class take i directly.
                EstrazioneData estrDelGioco = _archivio.GetEstrazioneDiIndice(i - 1);

                foreach (int idxRuota in ruote)
                {
                    EstrazioneRuota estrDellaRuota = estrDelGioco.GetEstrazione(idxRuota);
                    if (estrDellaRuota != null)
                    {
                        // The dictionary is chosen by the wheel's own Indice, which must fall in
                        // 0..Consts.MAX_RUOTE - 1.
                        Dictionary<int, int> rit = Ritardi[estrDellaRuota.Ruota.Indice];

                        // Every number ages by one first, then the numbers of this draw are reset;
                        // the reverse order would leave the drawn numbers at 1.
                        for (int n = 1; n <= Consts.MAX_NUMERI; n++)
                            rit[n]++;

                        foreach (int numero in estrDellaRuota.Numeri.Elementi)
                            rit[numero] = 0;

                    }
                }
            }
        }

        /// <summary>
        /// Refills Frequenze with one dictionary per wheel index and counts how often each number
        /// was drawn, but only on the wheels listed in ruote; dictionaries of other wheels stay at
        /// 0. Draws are fetched as index i - 1, as in CalcolaRitardi.
        /// </summary>
        public void CalcolaFrequenze(int startIdxEstr, int endIdxEstr, List<Dictionary<int, int>> Frequenze, List<int> ruote)
        {
            Frequenze.Clear();
            for (int idxRuota = 0; idxRuota < Consts.MAX_RUOTE; idxRuota++)
            {
                Dictionary<int, int> rit = new Dictionary<int, int>();
                for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                    rit.Add(i, 0);
                Frequenze.Add(rit);
            }

            for (int i = startIdxEstr; i <= endIdxEstr; i++)
            {
                EstrazioneData estrDelGioco = _archivio.GetEstrazioneDiIndice(i - 1);

                foreach (int idxRuota in ruote)
                {
                    EstrazioneRuota estr = estrDelGioco.GetEstrazione(idxRuota);
                    if (estr != null)
                    {
                        Dictionary<int, int> rit = Frequenze[estr.Ruota.Indice];

                        // Only the first Consts.MAX_NUMERI_RUOTA numbers of each wheel draw are
                        // counted; each must lie in 1..Consts.MAX_NUMERI, or the dictionary
                        // indexer throws.
                        for (int k = 0; k < Consts.MAX_NUMERI_RUOTA; k++)
                        {
                            rit[estr.Numeri.Elementi[k]]++;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Counts, for each number, how many wheel draws in the range on the given wheels held it
        /// together with estratto. It returns all numbers 1..Consts.MAX_NUMERI, estratto included
        /// with 0, added in descending count order. Example: if estratto came out twice, both times
        /// with 17, key 17 maps to 2.
        /// </summary>
        public Dictionary<int, int> CalcolaMigliorAbbinato(int startIdxEstr, int endIdxEstr, int estratto, List<Ruota> ruote)
        {
            Dictionary<int, int> abbinatoMenoRitardi = new Dictionary<int, int>();
            Dictionary<int, int> abbinatoMenoRitardiOrdinato = new Dictionary<int, int>();

            for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                abbinatoMenoRitardi.Add(i, 0);

            for (int i = startIdxEstr; i <= endIdxEstr; i++)
            {
                foreach (Ruota ruo in ruote)
                {
                    EstrazioneRuota estrDellaRuota = _archivio.GetEstrazioneDelSullaRuotaDi(i, ruo.Indice);
                    if (estrDellaRuota != null)
                    {
                        if (estrDellaRuota.Numeri.Contains(estratto))
                        {
                            foreach (int ab in estrDellaRuota.Numeri.Elementi)
                            {
                                if (ab != estratto)
                                    abbinatoMenoRitardi[ab]++;
                            }
                        }
                    }
                }
            }

            List< KeyValuePair<int, int> > MyList =  abbinatoMenoRitardi.ToList();

            // Descending by count; ties come out in no fixed order because List.Sort is not
            // stable.
            MyList.Sort(delegate(KeyValuePair<int, int> pair1, KeyValuePair<int, int> pair2)
            {
                return -pair1.Value.CompareTo(pair2.Value);
            });
            // The new dictionary receives the keys in sorted order and holds the same keys and
            // counts as abbinatoMenoRitardi.
            foreach (KeyValuePair<int, int> pair in MyList)
            {
                abbinatoMenoRitardiOrdinato.Add(pair.Key, pair.Value);
            }


            return abbinatoMenoRitardiOrdinato;

        }
    }
}
