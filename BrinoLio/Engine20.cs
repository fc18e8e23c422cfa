/*
 * Computes number statistics over a range of draw indices read from an ArchivioEstrazioni, and
 * checks a prediction against the draws that follow a given one. Each statistics method clears the
 * shared public Statistica and rebuilds it, with one entry per chosen wheel plus an aggregate
 * entry under INDICE_RUOTA_TUTTE, so only the latest call's results stay there. These methods and
 * CalcolaUscite walk draw indices inclusively. They keep only draws whose month index and weekday
 * are allowed, then fetch each wheel's draw for that index and skip wheels that have none.
 * CalcolaUscite and ValutaPrevisione return their results instead of storing them.
 */
#region Helpers
using System;
using System.Collections.Generic;
using static BrinoLio.Consts;
#endregion
namespace BrinoLio
{
    public class Engine20
    {
        /// <summary>
        /// Set once by the constructor. Every method reads draws only through GetEstrazioneDiIndice
        /// and GetEstrazioneDelSullaRuotaDi on it.
        /// </summary>
        private ArchivioEstrazioni _archivio;

        /// <summary>
        /// Output of the Calcola* statistics methods, which callers read after the call. Entries
        /// are keyed by Ruota.Indice, plus INDICE_RUOTA_TUTTE for the aggregate.
        /// </summary>
        public StatisticaEstrazioni Statistica = new StatisticaEstrazioni();
        public Engine20(ArchivioEstrazioni archivio)
        {
            _archivio = archivio;
        }
        /// <summary>
        /// For each number from 1 to MAX_NUMERI on each wheel, counts frequency, current delay and
        /// maximum delay. Any null list argument is replaced by a default that admits everything.
        /// </summary>
        public void CalcolaStatistiche(int startIdxEstr, int endIdxEstr, List<Ruota> ruoteCalcolo, List<int> indiceMensiliAmmessi, List<DayOfWeek> giorniAmmessi)
        {
            // Only _dati is cleared here, so _datiEstratti keeps whatever an earlier
            // CalcolaStatisticheExt or CalcolaStatisticheNumeriche call left in it.
            this.Statistica._dati.Clear();
            // A null wheel list means every wheel in Consts.DictRuote.
            if (ruoteCalcolo == null)
            {
                ruoteCalcolo = new List<Ruota>();
                foreach (Ruota r in Consts.DictRuote)
                    ruoteCalcolo.Add(r);
            }

            StatisticaRuota ss;
            foreach (Ruota ruota in ruoteCalcolo)
            {
                ss = new StatisticaRuota();
                // Keys are the number as an unpadded decimal string ("1", "2", ...). The lookups
                // below use k.ToString(), so both sides must keep the same format.
                for (int i = 1; i <= Consts.MAX_NUMERI;i++ )
                    ss.statisticaNumeriRuota.Add(i.ToString(), new StatisticaNumeroRuota());
                this.Statistica._dati.Add(ruota.Indice, ss);
            }
            if (indiceMensiliAmmessi == null)
            {
                indiceMensiliAmmessi = new List<int>();
                // The default month filter admits indices 1 through 20.
                for (int i = 1; i <= 20; i++)
                    indiceMensiliAmmessi.Add(i);
            }
            if (giorniAmmessi == null)
            {
                giorniAmmessi = new List<DayOfWeek>();
                giorniAmmessi.Add(DayOfWeek.Monday);
                giorniAmmessi.Add(DayOfWeek.Tuesday);
                giorniAmmessi.Add(DayOfWeek.Wednesday);
                giorniAmmessi.Add(DayOfWeek.Thursday);
                giorniAmmessi.Add(DayOfWeek.Friday);
                giorniAmmessi.Add(DayOfWeek.Saturday);
                giorniAmmessi.Add(DayOfWeek.Sunday);
            }
            // The aggregate entry is built like a wheel entry. A number counts as drawn in it when
            // it appears on any chosen wheel in that draw.
            ss = new StatisticaRuota();
            for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                ss.statisticaNumeriRuota.Add(i.ToString(), new StatisticaNumeroRuota());
            this.Statistica._dati.Add(Consts.INDICE_RUOTA_TUTTE, ss);

            EstrazioneData estrazione;
            EstrazioneRuota estrRuota;
            // The range is inclusive, and a start greater than the end leaves only zeroed entries.
            // Draws rejected by the filters do not advance any delay, so delays count qualifying
            // draws only.
            for (int idxEstr = startIdxEstr; idxEstr <= endIdxEstr; idxEstr++)
            {
                estrazione = _archivio.GetEstrazioneDiIndice(idxEstr);
                if (indiceMensiliAmmessi.Contains(estrazione.IndiceNelMese))
                {
                    if (giorniAmmessi.Contains(estrazione.Data.DayOfWeek))
                    {
                        // Gathers the numbers of every wheel in this draw for the aggregate pass.
                        // Duplicates can occur, but only membership is tested later.
                        Numeri estratti = new Numeri();
                        foreach (Ruota ruota in ruoteCalcolo)
                        {
                            estrRuota = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstr,ruota.Indice);
                            // A wheel with no draw at this index is left untouched, and its delays
                            // do not grow.
                            if (estrRuota != null)
                            {
                                estratti.Elementi.AddRange(estrRuota.Numeri.Elementi);

                                ss = null;
                                this.Statistica._dati.TryGetValue(ruota.Indice, out ss);
                                for (int k = 1; k <= Consts.MAX_NUMERI; k++)
                                {
                                    // Example: number 7 is absent in three qualifying draws, so
                                    // ritAttuale goes 1, 2, 3 and ritMassimo becomes 3. When 7 is
                                    // then drawn, ritAttuale resets to 0, frequenza rises by 1 and
                                    // ritMassimo stays 3.
                                    if (!estrRuota.Numeri.Elementi.Contains(k))
                                    {
                                        ss.statisticaNumeriRuota[k.ToString()].ritAttuale++;
                                        if (ss.statisticaNumeriRuota[k.ToString()].ritAttuale > ss.statisticaNumeriRuota[k.ToString()].ritMassimo)
                                            ss.statisticaNumeriRuota[k.ToString()].ritMassimo = ss.statisticaNumeriRuota[k.ToString()].ritAttuale;
                                    }
                                    else
                                    {
                                        ss.statisticaNumeriRuota[k.ToString()].ritAttuale = 0;
                                        ss.statisticaNumeriRuota[k.ToString()].frequenza++;
                                    }
                                }
                            }
                        }
                        // If 7 comes out on two wheels in the same draw, the aggregate frequenza
                        // rises only once. If no wheel has a draw at this index, estratti is empty
                        // and every aggregate delay grows by one.
                        this.Statistica._dati.TryGetValue(Consts.INDICE_RUOTA_TUTTE, out ss);
                        for (int k = 1; k <= Consts.MAX_NUMERI; k++)
                        {
                            if (!estratti.Elementi.Contains(k))
                            {
                                ss.statisticaNumeriRuota[k.ToString()].ritAttuale++;
                                if (ss.statisticaNumeriRuota[k.ToString()].ritAttuale > ss.statisticaNumeriRuota[k.ToString()].ritMassimo)
                                    ss.statisticaNumeriRuota[k.ToString()].ritMassimo = ss.statisticaNumeriRuota[k.ToString()].ritAttuale;
                            }
                            else
                            {
                                ss.statisticaNumeriRuota[k.ToString()].ritAttuale = 0;
                                ss.statisticaNumeriRuota[k.ToString()].frequenza++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same delay and frequency counting as CalcolaStatistiche, but for the given combinations,
        /// keyed by Numeri.Key. A combination counts as drawn on a wheel only when that wheel holds
        /// all of its numbers. The method also fills histograms in _datiEstratti and per-position
        /// statistics. Null lists are not replaced by defaults here, so every list argument must be
        /// non-null.
        /// </summary>
        public void CalcolaStatisticheExt(int startIdxEstr, int endIdxEstr, List<Ruota> ruoteCalcolo, List<int> indiceMensiliAmmessi, List<DayOfWeek> giorniAmmessi, List<Numeri> combinazioni)
        {
            this.Statistica._dati.Clear();
            this.Statistica._datiEstratti.Clear();

            StatisticaRuota ss;
            StatisticaEstrattiRuota se;
            foreach (Ruota ruota in ruoteCalcolo)
            {
                ss = new StatisticaRuota();
                foreach (Numeri n in combinazioni)
                    ss.statisticaNumeriRuota.Add(n.Key, new StatisticaNumeroRuota());
                this.Statistica._dati.Add(ruota.Indice, ss);
                // Positions are iterated from whatever keys StatisticaRuota already holds. In
                // ritardoStoricoNumeroPerPosizione, -1 marks a number not yet seen at that
                // position. The aggregate entry's positions are not reset in this loop.
                foreach (int pos in ss.statisticaPosizioni.Keys)
                {
                    StatisticaPosizione sp = null;
                    ss.statisticaPosizioni.TryGetValue(pos, out sp);
                    for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                    {
                        sp.occorrenzeNumeroPerPosizione[i] = 0;
                        sp.ritardoNumeroPerPosizione[i] = 0;
                        sp.ritardoStoricoNumeroPerPosizione[i] = -1;
                    }
                }
                se = new StatisticaEstrattiRuota();
                this.Statistica._datiEstratti.Add(ruota.Indice, se);
            }
            ss = new StatisticaRuota();
            foreach (Numeri n in combinazioni)
                ss.statisticaNumeriRuota.Add(n.Key, new StatisticaNumeroRuota());
            this.Statistica._dati.Add(Consts.INDICE_RUOTA_TUTTE, ss);

            se = new StatisticaEstrattiRuota();
            this.Statistica._datiEstratti.Add(Consts.INDICE_RUOTA_TUTTE, se);
            

            EstrazioneData estrazione;
            EstrazioneRuota estrRuota;
            for (int idxEstr = startIdxEstr; idxEstr <= endIdxEstr; idxEstr++)
            {
                estrazione = _archivio.GetEstrazioneDiIndice(idxEstr);
                if (indiceMensiliAmmessi.Contains(estrazione.IndiceNelMese))
                {
                    if (giorniAmmessi.Contains(estrazione.Data.DayOfWeek))
                    {
                        foreach (Ruota ruota in ruoteCalcolo)
                        {
                            estrRuota = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstr,ruota.Indice);
                            if (estrRuota != null)
                            {
                                ss = null;
                                this.Statistica._dati.TryGetValue(ruota.Indice, out ss);
                                // Per-wheel combination delays follow the same increment, maximum
                                // and reset pattern as CalcolaStatistiche.
                                foreach (Numeri n in combinazioni)
                                {
                                    if (!estrRuota.ContainsAll(n))
                                    {
                                        ss.statisticaNumeriRuota[n.Key].ritAttuale++;
                                        if (ss.statisticaNumeriRuota[n.Key].ritAttuale > ss.statisticaNumeriRuota[n.Key].ritMassimo)
                                            ss.statisticaNumeriRuota[n.Key].ritMassimo = ss.statisticaNumeriRuota[n.Key].ritAttuale;
                                    }
                                    else
                                    {
                                        ss.statisticaNumeriRuota[n.Key].ritAttuale = 0;
                                        ss.statisticaNumeriRuota[n.Key].frequenza++;
                                    }
                                }
                                se = null;
                                this.Statistica._datiEstratti.TryGetValue(ruota.Indice, out se);
                                // Each histogram is indexed by the value the Numeri method
                                // returns. For example, a draw with three even numbers adds one to
                                // pari[3].
                                se.ctaMassima[estrRuota.Numeri.GetCtaMax()]++;
                                se.pari[estrRuota.Numeri.GetQtaPari()]++;
                                se.dispari[estrRuota.Numeri.GetQtaDispari()]++;


                                StatisticaEstrattiRuota sere;
                                sere = null;
                                // The aggregate histograms receive every wheel's draw separately.
                                // So 10 qualifying draws on 2 wheels add 20 to each aggregate
                                // histogram's total.
                                this.Statistica._datiEstratti.TryGetValue(Consts.INDICE_RUOTA_TUTTE, out sere);
                                sere.ctaMassima[estrRuota.Numeri.GetCtaMax()]++;
                                sere.pari[estrRuota.Numeri.GetQtaPari()]++;
                                sere.dispari[estrRuota.Numeri.GetQtaDispari()]++;




                                // Positions run from 1 and map to Elementi[pos-1]. The draw must
                                // therefore hold at least MAX_NUMERI_RUOTA numbers.
                                for (int pos=1; pos <= Consts.MAX_NUMERI_RUOTA; pos++)
                                {
                                    int numeroPos = estrRuota.Numeri.Elementi[pos-1];                                    

                                    StatisticaPosizione sp = null;
                                    ss.statisticaPosizioni.TryGetValue(pos, out sp);
                                    sp.occorrenzeNumeroPerPosizione[numeroPos]++;
                                    //incremento ritardi per tutti
                                    for (int i = 1; i <= Consts.MAX_NUMERI; i++)
                                    { 
                                        // Every number's delay at this position grows, the drawn
                                        // one included. That is why the drawn number's delay
                                        // before this draw is read as ritardo minus 1 just below.
                                        sp.ritardoNumeroPerPosizione[i]++;                                       
                                    }

                                    // Example: 12 had a delay of 4 at position 1 before this draw.
                                    // After the increment it is 5, so 4 is compared with the
                                    // stored -1, storico becomes 4, and the delay then resets to
                                    // 0.
                                    if (sp.ritardoNumeroPerPosizione[numeroPos]-1 > sp.ritardoStoricoNumeroPerPosizione[numeroPos])
                                        sp.ritardoStoricoNumeroPerPosizione[numeroPos] = sp.ritardoNumeroPerPosizione[numeroPos]- 1;
                                    //azzero ritardo estratto
                                    sp.ritardoNumeroPerPosizione[numeroPos] = 0;
                                }





                            }
                        }

                        /* calcolo statistica ruota tutte */
                        StatisticaRuota statRuotaTutte = null;
                        this.Statistica._dati.TryGetValue(Consts.INDICE_RUOTA_TUTTE, out statRuotaTutte);
                        // For each combination, the aggregate delay is first increased and then
                        // set to 0 if any wheel holds the combination. The maximum is checked only
                        // after all wheels, so a hit never raises it.
                        foreach (Numeri n in combinazioni)
                        {
                            statRuotaTutte.statisticaNumeriRuota[n.Key].ritAttuale++;
                            foreach (Ruota ruota in ruoteCalcolo)
                            {
                                // Wheel draws are fetched again for each combination instead of
                                // reusing those from the loop above.
                                EstrazioneRuota er = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstr, ruota.Indice);
                                if (er != null)
                                {
                                    if (er.ContainsAll(n))
                                    {
                                        statRuotaTutte.statisticaNumeriRuota[n.Key].ritAttuale = 0;
                                        // In the aggregate entry, frequency goes up once for each
                                        // wheel that has the combination, unlike in
                                        // CalcolaStatistiche.
                                        statRuotaTutte.statisticaNumeriRuota[n.Key].frequenza++;
                                    }
                                }
                            }
                            if (statRuotaTutte.statisticaNumeriRuota[n.Key].ritAttuale > statRuotaTutte.statisticaNumeriRuota[n.Key].ritMassimo)
                                statRuotaTutte.statisticaNumeriRuota[n.Key].ritMassimo = statRuotaTutte.statisticaNumeriRuota[n.Key].ritAttuale;
                        }
                    }
                }
            }

            // Numbers never seen at a position get a historic delay equal to the range length,
            // counting every index including filtered draws. For example, 100 to 149 gives 50. The
            // aggregate entry is included in this pass.
            foreach (StatisticaRuota statRuo in this.Statistica._dati.Values)
            {
                foreach (int pos in statRuo.statisticaPosizioni.Keys)
                {
                    StatisticaPosizione sp = null;
                    statRuo.statisticaPosizioni.TryGetValue(pos, out sp);
                    for (int k = 1; k <= Consts.MAX_NUMERI; k++)
                    {
                        if (sp.ritardoStoricoNumeroPerPosizione[k] == -1)
                            sp.ritardoStoricoNumeroPerPosizione[k] = endIdxEstr - startIdxEstr + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Fills only the histograms in _datiEstratti. _dati is cleared and left empty. No list
        /// argument may be null.
        /// </summary>
        public void CalcolaStatisticheNumeriche(int startIdxEstr, int endIdxEstr, List<Ruota> ruoteCalcolo, List<int> indiceMensiliAmmessi, List<DayOfWeek> giorniAmmessi)
        {
            this.Statistica._dati.Clear();
            this.Statistica._datiEstratti.Clear();

            StatisticaEstrattiRuota se;
            foreach (Ruota ruota in ruoteCalcolo)
            {
                se = new StatisticaEstrattiRuota();
                this.Statistica._datiEstratti.Add(ruota.Indice, se);
            }
            se = new StatisticaEstrattiRuota();
            this.Statistica._datiEstratti.Add(Consts.INDICE_RUOTA_TUTTE, se);

            EstrazioneData estrazione;
            EstrazioneRuota estrRuota;
            for (int idxEstr = startIdxEstr; idxEstr <= endIdxEstr; idxEstr++)
            {
                estrazione = _archivio.GetEstrazioneDiIndice(idxEstr);
                if (indiceMensiliAmmessi.Contains(estrazione.IndiceNelMese))
                {
                    if (giorniAmmessi.Contains(estrazione.Data.DayOfWeek))
                    {
                        // Each wheel's Numeri is kept so the aggregate histograms can be updated
                        // after the wheel loop. The totals equal adding each wheel directly.
                        List<Numeri> estratti = new List<Numeri>();
                        foreach (Ruota ruota in ruoteCalcolo)
                        {
                            estrRuota = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstr, ruota.Indice);
                            if (estrRuota != null)
                            {
                                se = null;
                                this.Statistica._datiEstratti.TryGetValue(ruota.Indice, out se);
                                se.ctaMassima[estrRuota.Numeri.GetCtaMax()]++;
                                se.pari[estrRuota.Numeri.GetQtaPari()]++;
                                se.dispari[estrRuota.Numeri.GetQtaDispari()]++;
                                estratti.Add(estrRuota.Numeri);
                            }
                        }

                        /* calcolo statistica ruota tutte */
                        StatisticaEstrattiRuota sere = null;
                        this.Statistica._datiEstratti.TryGetValue(Consts.INDICE_RUOTA_TUTTE, out sere);
                        foreach (Numeri numeri in estratti)
                        {
                            sere.ctaMassima[numeri.GetCtaMax()]++;
                            sere.pari[numeri.GetQtaPari()]++;
                            sere.dispari[numeri.GetQtaDispari()]++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns one Sortita for each qualifying draw and wheel whose draw holds every number of
        /// combinazione. Results are ordered by draw index, then by wheel order in ruoteCalcolo.
        /// Statistica is not touched.
        /// </summary>
        public List<Sortita> CalcolaUscite(int startIdxEstr, int endIdxEstr, List<Ruota> ruoteCalcolo, List<int> indiceMensiliAmmessi, List<DayOfWeek> giorniAmmessi, Numeri combinazione)
        {
            List<Sortita> uscite = new List<Sortita>();

            EstrazioneData estrazione;
            EstrazioneRuota estrRuota;
            for (int idxEstr = startIdxEstr; idxEstr <= endIdxEstr; idxEstr++)
            {
                estrazione = _archivio.GetEstrazioneDiIndice(idxEstr);
                if (indiceMensiliAmmessi.Contains(estrazione.IndiceNelMese))
                {
                    if (giorniAmmessi.Contains(estrazione.Data.DayOfWeek))
                    {
                        foreach (Ruota ruota in ruoteCalcolo)
                        {
                            estrRuota = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstr, ruota.Indice);
                            if (estrRuota != null)
                            {
                                List<int> posizioni = null;
                                // Positions come from Numeri.GetPosizione, in the order of the
                                // combination's elements.
                                if (estrRuota.ContainsAllGetPosizioni(combinazione, out posizioni))
                                {
                                    Sortita sortita = new Sortita();
                                    sortita.Data = estrazione.Data;
                                    sortita.IdxEstrazione = idxEstr;
                                    sortita.IdxRuota = ruota.Indice;
                                    sortita.IndiceNelMese = estrazione.IndiceNelMese;
                                    // The result gets a new Numeri built from the combination's
                                    // Key string rather than a reference to combinazione.
                                    sortita.Numeri = new Numeri(combinazione.Key);
                                    sortita.Posizioni.AddRange(posizioni);
                                    uscite.Add(sortita);
                                }
                            }
                        }
                    }
                }
            }
            return uscite;
        }

        /// <summary>
        /// Checks the prediction on the numColpi draws after idxEstrPrevisione, on the given
        /// wheels. Month and weekday filters are not applied here. Hits are returned grouped by
        /// kind.
        /// </summary>
        public EsitoValutazionePrevisione ValutaPrevisione(int idxEstrPrevisione, int numColpi, Numeri previsione, List<Ruota> ruote, bool fermaAlPrimoColpoVincente, int idxLastEstr,List<int> posizioniDeterminate,List<int> tipoGiocate)
        {
            EsitoValutazionePrevisione esito = new EsitoValutazionePrevisione();
            EstrazioneData estrazionePrevisione = _archivio.GetEstrazioneDiIndice(idxEstrPrevisione);
            
                
            List<int> tipoGiocata = new List<int>();
            // A null tipoGiocate means the values 1 through 5.
            if (tipoGiocate == null)
            {
                tipoGiocata.Add(1);
                tipoGiocata.Add(2);
                tipoGiocata.Add(3);
                tipoGiocata.Add(4);
                tipoGiocata.Add(5);
            }
            else
                tipoGiocata.AddRange(tipoGiocate);

            for (int colpo = 1; colpo <= numColpi; colpo++)
            {
                // Colpo 1 is the draw right after the prediction draw.
                int idxEstrazione = idxEstrPrevisione + colpo;
                // An idxLastEstr of -1 removes the upper bound. Colpi beyond the bound are
                // skipped, but the loop still runs to numColpi.
                if (idxEstrazione<=idxLastEstr || idxLastEstr==-1)
                {
                    bool estratto = false;
                    foreach (Ruota ruota in ruote)
                    {
                        EstrazioneRuota estrRuota = _archivio.GetEstrazioneDelSullaRuotaDi(idxEstrazione, ruota.Indice);
                        if (estrRuota != null)
                        {
                            foreach (int tipoG in tipoGiocata)
                            {
                                // Every combination that the draw fully contains is recorded on
                                // its own. So one draw can add entries to several lists, for
                                // example an ambo together with the ambate of its numbers.
                                List<Numeri> combinazioni = utility.GetCombinazioniInt(previsione, tipoG, null);
                                foreach (Numeri comb in combinazioni)
                                {
                                    
                                    List<int> posizioni=new List<int>();
                                    if (estrRuota.ContainsAllGetPosizioni(comb,out posizioni))
                                    {
                                        estratto = true;
                                        Sortita sortita = new Sortita();
                                        sortita.Colpi = colpo;
                                        sortita.Data = estrRuota.DataEstrazione;
                                        sortita.DataRiferimento = estrazionePrevisione.Data;
                                        sortita.IdxEstrazione = idxEstrazione;
                                        sortita.IdxRuota = ruota.Indice;
                                        sortita.Numeri.Elementi.AddRange(comb.Elementi);
                                        sortita.TipoSortita = utility.GetTipoSortita(comb);
                                        sortita.IdxEstrazioneRiferimento = idxEstrPrevisione;
                                        // primoColpoVincente stays -1 until the first hit and then
                                        // keeps that colpo.
                                        if (esito.primoColpoVincente == -1)
                                            esito.primoColpoVincente = colpo;
                                        switch (sortita.TipoSortita)
                                        {
                                            case TipoSortita.Estratto:
                                                // EDeterminata is set only for Estratto hits. It
                                                // becomes true when any position where the number
                                                // came out is in posizioniDeterminate.
                                                sortita.EDeterminata = false;
                                                if (posizioniDeterminate!=null)
                                                {
                                                    foreach (int pos in posizioniDeterminate)
                                                        if (posizioni.Contains(pos))
                                                        {
                                                            sortita.EDeterminata = true;
                                                        }
                                                }
                                                esito.ambate.Add(sortita);
                                                break;
                                            case TipoSortita.Ambo:
                                                esito.ambi.Add(sortita);
                                                break;
                                            case TipoSortita.Terno:
                                                esito.terni.Add(sortita);
                                                break;
                                            case TipoSortita.Quaterna:
                                                esito.quaterne.Add(sortita);
                                                break;
                                            case TipoSortita.Cinquina:
                                                esito.cinquine.Add(sortita);
                                                break;
                                        }
                                    }
                                    /*ambetti dell'ambo*/
                                    if (utility.GetTipoSortita(comb) == TipoSortita.Ambo)
                                    {
                                        List<Numeri> ambetti = utility.GetAmbetti(comb);
                                        foreach (Numeri n in ambetti)
                                        {
                                            if (estrRuota.ContainsAll(n))
                                            {
                                                estratto = true;
                                                Sortita s = new Sortita();
                                                s.Colpi = colpo;
                                                s.Data = estrRuota.DataEstrazione;
                                                s.DataRiferimento = estrazionePrevisione.Data;
                                                s.IdxEstrazione = idxEstrazione;
                                                s.IdxRuota = ruota.Indice;
                                                s.Numeri.Elementi.AddRange(n.Elementi);
                                                s.TipoSortita = utility.GetTipoSortita(n);
                                                if (esito.primoColpoVincente == -1)
                                                    esito.primoColpoVincente = colpo;
                                                esito.ambetti.Add(s);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The break comes only after all wheels of the current colpo are processed, so
                    // every hit of the winning colpo is kept.
                    if (fermaAlPrimoColpoVincente & estratto)
                        break;
                }
            }
            return esito;
        }


        /// <summary>
        /// Holds the hits of one prediction check, one list per kind, plus the first winning colpo.
        /// </summary>
        public class EsitoValutazionePrevisione
        {
            /// <summary>
            /// Looks only at ambate, ambi, terni, quaterne and cinquine. A result with only ambetti
            /// gives false here, even though primoColpoVincente may be set.
            /// </summary>
            public bool EVincente
            {
                get
                {
                    if (ambate.Count>0 || ambi.Count > 0 || terni.Count > 0 || quaterne.Count > 0 || cinquine.Count>0)
                        return true;
                    else
                        return false;
                }
            }
            public List<Sortita> ambetti = new List<Sortita>();
            public List<Sortita> ambate = new List<Sortita>();
            public List<Sortita> ambi = new List<Sortita>();
            public List<Sortita> terni = new List<Sortita>();
            public List<Sortita> quaterne = new List<Sortita>();
            public List<Sortita> cinquine = new List<Sortita>();
            /// <summary>
            /// -1 means no colpo produced a hit.
            /// </summary>
            public int primoColpoVincente = -1;
            public EsitoValutazionePrevisione()
            { 
            }
        }
    }
}
