/*
 * Holds a lottery archive of draw dates, each with the numbers drawn on every wheel, in a
 * dictionary keyed by a zero-based index that follows date order after loading. CaricaArchivio and
 * CaricaArchivioNuovo read a tab-separated text file, group consecutive lines of the same date
 * into one draw, then sort by date, renumber, and compute each draw's position within its month.
 * SalvaArchivio and SalvaArchivioNuovo write the same layout back, the Nuovo pair adding a leading
 * line with the draw count. The lookup methods and AggiungiEstrazione rely on keys and Idx values
 * staying equal and consecutive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace BrinoLio
{
    public class ArchivioEstrazioni
    {
        #region variabile
        /// <summary>
        /// Keys equal each draw's Idx; after loading or AggiungiEstrazione they run from 0 to
        /// Count-1 in date order, which the fallback in FindNearestIdx depends on.
        /// </summary>
        private Dictionary<int, EstrazioneData> _estrazioni = new Dictionary<int, EstrazioneData>();
        /// <summary>
        /// Path used both for reading and for overwriting on save; it is set only by the
        /// constructor.
        /// </summary>
        private string _fileName = null;
        private bool _nuovo = false;
        #endregion

        public bool Nuovo
        {
            get { return _nuovo; }
            set { _nuovo = value; }
        }

        public string ArchivioFilename
        {
            get { return _fileName; }
        }

        public ArchivioEstrazioni(string fileName, bool nuovo)
        {
            _fileName = fileName;
            _nuovo = nuovo;
        }

        /// <summary>
        /// The setter replaces the whole dictionary, so the caller must keep keys equal to Idx and
        /// consecutive from 0, or the key Count-1 lookup in FindNearestIdx can fail.
        /// </summary>
        public Dictionary<int, EstrazioneData> Estrazioni
        {
            get { return _estrazioni; }
            set { _estrazioni = value; }
        }

        /// <summary>
        /// Returns null when no draw has that key, because TryGetValue leaves data at null.
        /// </summary>
        public EstrazioneData Estrazione(int idxEstrazione)
        {
            EstrazioneData data = null;
            _estrazioni.TryGetValue(idxEstrazione, out data);
            return data;
        }

        /// <summary>
        /// Returns the Idx of the first draw, in dictionary enumeration order, dated on or after
        /// the given date; with draws on the 3rd, 5th and 7th, a query for the 4th gives the draw
        /// of the 5th. When every draw is earlier, it returns the draw keyed Count-1. On an empty
        /// archive that indexer throws KeyNotFoundException.
        /// </summary>
        public int FindNearestIdx(DateTime dataEstrazione)
        {
            foreach (EstrazioneData data in _estrazioni.Values)
            {
                if (data.Data >= dataEstrazione)
                    return data.Idx;
            }
            return _estrazioni[_estrazioni.Count - 1].Idx;
        }

        public int NumeroEstrazioni
        {
            get
            {
                return _estrazioni.Keys.Count;
            }
        }

        /// <summary>
        /// Scans every wheel of the draw without stopping, so if two wheels share the same Indice
        /// the later one wins. Returns null when the draw or wheel is missing, or when any
        /// exception occurs while scanning.
        /// </summary>
        public EstrazioneRuota GetEstrazioneDelSullaRuotaDi(int idxEstrazione, int idxRuota)
        {
            EstrazioneRuota estrRuota = null;
            EstrazioneData estrData = null;
            try
            {
                estrData = Estrazione(idxEstrazione);
                if (estrData != null)
                {
                    foreach (EstrazioneRuota er in estrData.EstrazioniRuota)
                    {
                        if (er.Ruota.Indice == idxRuota)
                            estrRuota = er;
                    }
                }
            }
            catch
            {
                estrRuota = null;
            }
            return estrRuota;
        }

        /// <summary>
        /// Gives the same result as Estrazione, with any exception turned into null.
        /// </summary>
        public EstrazioneData GetEstrazioneDiIndice(int idxEstrazione)
        {
            EstrazioneData estrazione = null;
            try
            {
                estrazione = Estrazione(idxEstrazione);
            }
            catch
            {
                estrazione = null;
            }
            return estrazione;
        }

        /// <summary>
        /// Matches with full DateTime equality, time of day included, and returns the first match
        /// in enumeration order, or null.
        /// </summary>
        public EstrazioneData GetEstrazioneDel(DateTime data)
        {
            foreach (EstrazioneData est in _estrazioni.Values)
            {
                if (est.Data.Equals(data))
                    return est;
            }
            return null;
        }

        /// <summary>
        /// Progress callback taking a message and a percentage; CaricaArchivio always passes 0 as
        /// the percentage.
        /// </summary>
        public delegate void Loader(string message, int percentuale);

        /// <summary>
        /// Reads the plain format, which has no header line. Lines are parsed by position: a
        /// 10-character date, a separator, a two-character wheel code, a separator, then
        /// tab-separated numbers, matching the layout SalvaArchivio writes. The whole file is
        /// parsed before _estrazioni is cleared and rebuilt.
        /// </summary>
        public void CaricaArchivio(Loader loader)
        {
            #region 0. Preparazione
            Dictionary<int, EstrazioneData> dictEstrDaVerificare = new Dictionary<int, EstrazioneData>();
            // Next index to assign; it is incremented right after a new date is added, so the
            // current draw sits at indiceEstrazione - 1.
            int indiceEstrazione = 0;
            StreamReader sr = new StreamReader(_fileName);
            string line = "";
            int numeroRigaLetta = 0;
            // Starts at MinValue so that the first parsed line, unless it is itself dated
            // MinValue, opens a new draw.
            DateTime dataRecordPrecedente = DateTime.MinValue;
            #endregion

            #region 1. Leggo dal file e creo la lista di estrazioni da verificare
            while ((line = sr.ReadLine()) != null)
            {
                // Any exception in the body is swallowed and the line skipped: a short line, an
                // unparsable date or fewer than five numbers. A new draw that this line already
                // added to dictEstrDaVerificare stays in it. A wheel is added only once all its
                // numbers have parsed.
                try
                {
                    // Parsing della riga letta
                    string dateString = line.Substring(0, 10);
                    string ruotaString = line.Substring(11, 2);
                    DateTime dataRecordCorrente = Convert.ToDateTime(dateString);

                    // Creazione dell'estrazione (di tutte le ruote) corrispondente alla data
                    EstrazioneData estrazioneData = null;
                    bool nuovaDataEstrazione = false;
                    numeroRigaLetta++;
                    // Only a date equal to the immediately preceding line's joins the same draw.
                    // If the same date appears again later, it creates a second draw with that
                    // date, and the sort in step 2 keeps it as a separate entry.
                    if (dataRecordCorrente == dataRecordPrecedente)
                    {
                        // Siamo alla stessa data dell'estrazione precedente, non cambiamo l'indice
                        dictEstrDaVerificare.TryGetValue(indiceEstrazione - 1, out estrazioneData);
                    }
                    else
                    {
                        // Abbiamo una nuova data di estrazione
                        estrazioneData = new EstrazioneData();
                        estrazioneData.Data = dataRecordCorrente;
                        estrazioneData.Idx = indiceEstrazione;
                        dictEstrDaVerificare.Add(indiceEstrazione, estrazioneData);
                        nuovaDataEstrazione = true;
                        indiceEstrazione++;
                        dataRecordPrecedente = dataRecordCorrente;
                    }

                    // Creazione delle estrazioni di una data per una ruota
                    EstrazioneRuota estrazioneRuota = new EstrazioneRuota(ruotaString);
                    // Substring(14) drops the date and wheel code; only the first MAX_NUMERI_RUOTA
                    // fields are read, so extra columns are ignored.
                    string[] splitString = line.Substring(14).Split('\t');
                    for (int i = 0; i < Consts.MAX_NUMERI_RUOTA; i++)
                    {
                        estrazioneRuota.Numeri.Elementi.Add(Convert.ToInt16(splitString[i]));
                        estrazioneRuota.DataEstrazione = estrazioneData.Data;
                        // IndiceEstrazione keeps this pre-sort index, because step 2 renumbers
                        // only EstrazioneData.Idx.
                        estrazioneRuota.IndiceEstrazione = estrazioneData.Idx;
                    }
                    estrazioneData.EstrazioniRuota.Add(estrazioneRuota);

                    // Report, se richiesto
                    int modulo;
                    Math.DivRem(numeroRigaLetta, 100, out modulo);
                    if (modulo == 0 && nuovaDataEstrazione && loader != null) loader("Caricata estrazione del " + dataRecordCorrente.ToShortDateString() + " ruota " + estrazioneRuota.Ruota.ToString(), 0);
                }
                catch (Exception)
                {
                }
            }
            sr.Close();
            #endregion

            #region 2. Creo il dizionario ordinato delle estrazioni
            //Convert to list.
            List<KeyValuePair<int, EstrazioneData>> listVal = dictEstrDaVerificare.ToList();

            // Sorting by date and renumbering Idx fixes the order of the file; each draw is keyed
            // by its new Idx.
            listVal.Sort((pair1, pair2) => pair1.Value.Data.CompareTo(pair2.Value.Data));
            // Clearing happens only after the file has been read without a read error, so a failed
            // open or ReadLine leaves the previous content in place.
            _estrazioni.Clear();
            for (int i = 0; i < listVal.Count; i++)
            {
                // Renumbering makes Idx equal to its new key, 0 to n-1 in date order; draws read
                // as 0:10/03 and 1:03/03 become 0:03/03 and 1:10/03. List.Sort is not stable, so
                // draws with equal dates may swap places.
                listVal[i].Value.Idx = i;
                _estrazioni.Add(i, listVal[i].Value);
            }
            #endregion

            #region 3. Calcolo l'indice nel mese e se si tratta dell'ultima estrazione del mese
            // "00" matches no real month, so the first draw always starts a month with
            // IndiceNelMese 1.
            string mmStringPrecedente = "00";
            int indiceNelMese = 0;
            EstrazioneData estrazioneDataPrecedente = null;
            // Walks draws in dictionary enumeration order and compares only the two-digit month,
            // not the year, so two draws a year apart with nothing between count as the same
            // month. The previous draw is marked UltimaDelMese when the month changes, and the
            // last draw of the archive is never marked here. Example: 05/03, 12/03 and 02/04 get
            // indices 1, 2 and 1, and 12/03 is marked as the last of March.
            foreach (EstrazioneData est in _estrazioni.Values)
            {
                string mm = est.Data.Month.ToString("00");
                if (!mm.Equals(mmStringPrecedente))
                {
                    indiceNelMese = 1;
                    mmStringPrecedente = mm;
                    if (estrazioneDataPrecedente != null)
                        estrazioneDataPrecedente.UltimaDelMese = true;
                }
                else
                    indiceNelMese++;
                est.IndiceNelMese = indiceNelMese;
                estrazioneDataPrecedente = est;
            }
            #endregion
        }

        /// <summary>
        /// Reads the format written by SalvaArchivioNuovo: a first line holding the draw count,
        /// used only to compute progress, then the same positional lines as CaricaArchivio. If
        /// Convert.ToInt16 cannot parse the count, or it exceeds 32767, the reader is closed and
        /// the exception rethrown. A null first line yields 0.
        /// </summary>
        public void CaricaArchivioNuovo(Loader loader)
        {
            #region 0. Preparazione
            Dictionary<int, EstrazioneData> dictEstrDaVerificare = new Dictionary<int, EstrazioneData>();
            // Index of the current draw. Unlike in CaricaArchivio, it is raised before each new
            // date except the first, so same-date lines look it up directly.
            int indiceEstrazione = 0;
            StreamReader sr = new StreamReader(_fileName);
            string line = "";
            int numeroRigaLetta = 0;
            DateTime dataRecordPrecedente = DateTime.MinValue;
            string tot = sr.ReadLine();
            int totale;
            try
            {
                totale = Convert.ToInt16(tot);
            }
            catch
            {
                sr.Close();
                throw;
            }
            #endregion

            #region 1. Leggo dal file e creo la lista di estrazioni da verificare
            while ((line = sr.ReadLine()) != null)
            {
                try
                {
                    // Parsing della riga letta
                    string dateString = line.Substring(0, 10);
                    string ruotaString = line.Substring(11, 2);
                    DateTime dataRecordCorrente = Convert.ToDateTime(dateString);

                    // Creazione dell'estrazione (di tutte le ruote) corrispondente alla data
                    EstrazioneData estrazioneData = null;
                    numeroRigaLetta++;
                    if (dataRecordCorrente == dataRecordPrecedente)
                    {
                        // Siamo alla stessa data dell'estrazione precedente, non cambiamo l'indice
                        dictEstrDaVerificare.TryGetValue(indiceEstrazione, out estrazioneData);
                    }
                    else
                    {
                        // Abbiamo una nuova data di estrazione
                        if (dataRecordPrecedente != DateTime.MinValue) indiceEstrazione++;
                        estrazioneData = new EstrazioneData();
                        estrazioneData.Data = dataRecordCorrente;
                        estrazioneData.Idx = indiceEstrazione;
                        dictEstrDaVerificare.Add(indiceEstrazione, estrazioneData);
                        dataRecordPrecedente = dataRecordCorrente;
                    }

                    // Creazione delle estrazioni di una data per una ruota
                    EstrazioneRuota estrazioneRuota = new EstrazioneRuota(ruotaString);
                    string[] splitString = line.Substring(14).Split('\t');
                    for (int i = 0; i < Consts.MAX_NUMERI_RUOTA; i++)
                    {
                        estrazioneRuota.Numeri.Elementi.Add(Convert.ToInt16(splitString[i]));
                        estrazioneRuota.DataEstrazione = estrazioneData.Data;
                        estrazioneRuota.IndiceEstrazione = estrazioneData.Idx;
                    }
                    estrazioneData.EstrazioniRuota.Add(estrazioneRuota);

                    // Report, se richiesto
                    int percent = (indiceEstrazione * 100) / totale;
                    if (percent > 0 && percent % 20 == 0 && loader != null)
                        loader("Caricata estrazione del " + dataRecordCorrente.ToShortDateString() + " ruota " + estrazioneRuota.Ruota.ToString(), percent);
                }
                catch (Exception)
                {
                }
            }
            sr.Close();
            #endregion

            #region 2. Creo il dizionario ordinato delle estrazioni
            //Convert to list.
            List<KeyValuePair<int, EstrazioneData>> listVal = dictEstrDaVerificare.ToList();

            // Same sort and renumbering as CaricaArchivio, putting keys and Idx back to 0..n-1 by
            // date.
            listVal.Sort((pair1, pair2) => pair1.Value.Data.CompareTo(pair2.Value.Data));
            _estrazioni.Clear();
            for (int i = 0; i < listVal.Count; i++)
            {
                listVal[i].Value.Idx = i;
                _estrazioni.Add(i, listVal[i].Value);
            }
            #endregion

            #region 3. Calcolo l'indice nel mese e se si tratta dell'ultima estrazione del mese
            string mmStringPrecedente = "00";
            int indiceNelMese = 0;
            EstrazioneData estrazioneDataPrecedente = null;
            // Same month-position pass as CaricaArchivio, with the same year-blind month
            // comparison and the last draw left unmarked.
            foreach (EstrazioneData est in _estrazioni.Values)
            {
                string mm = est.Data.Month.ToString("00");
                if (!mm.Equals(mmStringPrecedente))
                {
                    indiceNelMese = 1;
                    mmStringPrecedente = mm;
                    if (estrazioneDataPrecedente != null)
                        estrazioneDataPrecedente.UltimaDelMese = true;
                }
                else
                    indiceNelMese++;
                est.IndiceNelMese = indiceNelMese;
                estrazioneDataPrecedente = est;
            }
            #endregion
        }

        /// <summary>
        /// Overwrites the file in the plain format, one line per wheel: the date as yyyy/MM/dd, a
        /// tab, the wheel's DescrizioneCorta, then the first MAX_NUMERI_RUOTA numbers separated by
        /// tabs. With an empty archive the loop never runs, so the division never meets a zero
        /// count and an empty file is written.
        /// </summary>
        public void SalvaArchivio(Loader loader)
        {
            #region 0. Preparazione
            StreamWriter sr = new StreamWriter(_fileName, false);
            int percent = 0;
            int cont = 0;
            #endregion

            #region 1. Salvo il file
            foreach (EstrazioneData estrData in _estrazioni.Values)
            {
                cont++;
                // Percentage of draws handled so far; the 100th of 2000 draws gives 5.
                percent = (cont * 100) / _estrazioni.Values.Count;
                // salvo estrazioni
                string line = "";
                foreach (EstrazioneRuota estrRuota in estrData.EstrazioniRuota)
                {
                    // non salvo estrazioni dove ci sono numeri negativi
                    int somma = 0;
                    foreach (int num in estrRuota.Numeri.Elementi)
                    {
                        somma += num;
                    }
                    if (somma >= 0)
                    {
                        line = estrData.Data.Year.ToString("0000") + "/" + estrData.Data.Month.ToString("00") + "/" + estrData.Data.Day.ToString("00") + "\t" + estrRuota.Ruota.DescrizioneCorta + "\t";
                        for (int i = 1; i <= Consts.MAX_NUMERI_RUOTA; i++)
                        {
                            line = line + estrRuota.Numeri.Elementi[i - 1].ToString() + "\t";
                        }
                        // Removes the trailing tab left by the loop.
                        line = line.Substring(0, line.Length - 1);
                        sr.WriteLine(line);
                    }
                    if (loader != null)
                    {
                        // Progress depends on the draw counter, so when it is a multiple of 100
                        // the callback fires once per wheel of that draw, skipped wheels included.
                        int modulo;
                        Math.DivRem(cont, 100, out modulo);
                        if (modulo == 0)
                            loader("Salvata estrazione del " + estrData.Data.ToShortDateString() + " ruota " + estrRuota.Ruota.Descrizione, percent);
                    }
                }
            }
            sr.Close();
            #endregion
        }

        /// <summary>
        /// Same as SalvaArchivio except for a first line holding the draw count, which
        /// CaricaArchivioNuovo reads back as its progress total.
        /// </summary>
        public void SalvaArchivioNuovo(Loader loader)
        {
            #region 0. Preparazione
            StreamWriter sr = new StreamWriter(_fileName, false);
            int percent = 0;
            int cont = 0;
            #endregion

            #region 1. Salvo il file
            // The count includes every draw, so a draw whose wheels are all skipped still adds to
            // the reader's total even though none of its lines are written.
            sr.WriteLine(_estrazioni.Count);
            foreach (EstrazioneData estrData in _estrazioni.Values)
            {
                cont++;
                percent = (cont * 100) / _estrazioni.Values.Count;
                // salvo estrazioni
                string line = "";
                foreach (EstrazioneRuota estrRuota in estrData.EstrazioniRuota)
                {
                    // non salvo estrazioni dove ci sono numeri negativi
                    int somma = 0;
                    foreach (int num in estrRuota.Numeri.Elementi)
                    {
                        somma += num;
                    }
                    if (somma >= 0)
                    {
                        line = estrData.Data.Year.ToString("0000") + "/" + estrData.Data.Month.ToString("00") + "/" + estrData.Data.Day.ToString("00") + "\t" + estrRuota.Ruota.DescrizioneCorta + "\t";
                        for (int i = 1; i <= Consts.MAX_NUMERI_RUOTA; i++)
                        {
                            line = line + estrRuota.Numeri.Elementi[i - 1].ToString() + "\t";
                        }
                        line = line.Substring(0, line.Length - 1);
                        sr.WriteLine(line);
                    }
                    if (loader != null)
                    {
                        int modulo;
                        Math.DivRem(cont, 100, out modulo);
                        if (modulo == 0)
                            loader("Salvata estrazione del " + estrData.Data.ToShortDateString() + " ruota " + estrRuota.Ruota.Descrizione, percent);
                    }
                }
            }
            sr.Close();
            #endregion
        }

        /// <summary>
        /// Swaps the first five numbers between two randomly chosen draw-and-wheel pairs, 1000
        /// times. The fixed seed makes the choices repeat on every call for an archive of the same
        /// size. Wheels are picked only from 0 to 9, so index 10 is never touched. Pairs where
        /// either lookup returns null are skipped, as always happens on an empty archive, and
        /// picking the same pair twice swaps nothing.
        /// </summary>
        public void AlteraArchivio()
        {
            Random rnd = new Random(60967);

            for (int i = 1; i <= 1000; i++)
            {
                int idx1 = rnd.Next(_estrazioni.Count);
                int idx2 = rnd.Next(_estrazioni.Count);
                int ruota1 = rnd.Next(10);
                int ruota2 = rnd.Next(10);

                EstrazioneRuota estr1 = GetEstrazioneDelSullaRuotaDi(idx1, ruota1);
                EstrazioneRuota estr2 = GetEstrazioneDelSullaRuotaDi(idx2, ruota2);
                if (estr1 != null && estr2 != null)
                {
                    // Uses a fixed bound of five positions, independent of MAX_NUMERI_RUOTA; a
                    // wheel with fewer numbers makes the indexer throw.
                    for (int num = 0; num <= 4; num++)
                    {
                        int nn = estr1.Numeri.Elementi[num];
                        estr1.Numeri.Elementi[num] = estr2.Numeri.Elementi[num];
                        estr2.Numeri.Elementi[num] = nn;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a draw before the first existing one whose date is equal or later, renumbering
        /// Idx for all draws so they stay consecutive, then rebuilds the dictionary from the new
        /// list. Example: with dates 1, 3 and 5 and a new date 4, the new draw gets Idx 2 and date
        /// 5 moves to 3. IndiceNelMese and UltimaDelMese are not recomputed.
        /// </summary>
        public void AggiungiEstrazione(EstrazioneData estrDataDaAggiungere)
        {
            List<EstrazioneData> temp = new List<EstrazioneData>();
            bool aggiunta = false;
            int idx = -1;

            foreach (EstrazioneData data in _estrazioni.Values)
            {
                idx++;
                // Once aggiunta is set, every later draw simply takes the next index.
                if (data.Data < estrDataDaAggiungere.Data || aggiunta == true)
                {
                    data.Idx = idx;
                    temp.Add(data);
                }
                else
                {
                    estrDataDaAggiungere.Idx = idx;
                    temp.Add(estrDataDaAggiungere);
                    idx++;
                    data.Idx = idx;
                    temp.Add(data);
                    aggiunta = true;
                }
            }
            // No equal or later date was found, so the draw goes at the end with Idx equal to the
            // old count; that is 0 for an empty archive, since idx is still -1.
            if (!aggiunta)
            {
                estrDataDaAggiungere.Idx = idx + 1;
                temp.Add(estrDataDaAggiungere);
            }
            _estrazioni.Clear();
            foreach (EstrazioneData est in temp)
                _estrazioni.Add(est.Idx, est);
        }
    }
}
