#region Helpers
using System;
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    /// <summary>
    /// A single draw date, holding the result of every wheel drawn on that date.
    /// </summary>
    public class EstrazioneData
    {
        /// <summary>
        /// Data estrazione
        /// </summary>
        private DateTime _data;
        /// <summary>
        /// Vettore estrazioni per ruota
        /// </summary>
        private List<EstrazioneRuota> _estrazioniRuota;
        /// <summary>
        /// Indice estrazione
        /// </summary>
        private int _idx;
        /// <summary>
        /// Indice dell'estrazione nel mese (quando c'erano 20 estrazioni mensili, al più 20).
        /// </summary>
        private int _indiceNelMese;
        /// <summary>
        /// True se è l'ultima estrazione del mese.
        /// </summary>
        private bool _ultimaDelMese;
        /// <summary>
        /// True se la data di estrazione è futura
        /// </summary>
        private bool _futura;
        #region Properties
        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        public int IndiceNelMese
        {
            get { return _indiceNelMese; }
            set { _indiceNelMese = value; }
        }
        public bool UltimaDelMese
        {
            get { return _ultimaDelMese; }
            set { _ultimaDelMese = value; }
        }
        public bool Futura
        {
            get { return _futura; }
            set { _futura = value; }
        }
        public List<EstrazioneRuota> EstrazioniRuota
        {
            get { return _estrazioniRuota; }
            set { _estrazioniRuota = value; }
        }
        #endregion
        /// <summary>
        /// Restituisce l'estrazione sulla ruota indicata
        /// </summary>
        /// <param name="idxRuota"></param>
        /// <returns></returns>
        public EstrazioneRuota GetEstrazione(int idxRuota)
        {
            // Returns the first wheel result whose Indice matches, or null if that wheel was not
            // drawn on this date.
            foreach (EstrazioneRuota er in _estrazioniRuota)
            {
                if (er.Ruota.Indice == idxRuota)
                {
                    return er;
                }
            }
            return null;
        }
        public EstrazioneRuota GetEstrazione(Ruota ruota)
        {
            foreach (EstrazioneRuota er in _estrazioniRuota)
            {
                if (er.Ruota.Indice == ruota.Indice)
                {
                    return er;
                }
            }
            return null;
        }
        public EstrazioneData()
        {
            _estrazioniRuota = new List<EstrazioneRuota>();
            _ultimaDelMese = false;
            _futura = false;
        }
    }
}
