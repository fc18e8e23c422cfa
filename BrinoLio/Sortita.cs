#region Helpers
using System;
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    /// <summary>
    /// One outing of a combination on a wheel in a draw.
    /// </summary>
    public class Sortita
    {
        #region Private
        private int _idxEstrazione;
        private int _idxRuota;
        private DateTime _data;
        private int _distanzaDaPrecedente;
        private int _indiceNelMese;
        private Numeri _numeri;
        private List<int> _posizioni;
        /// <summary>
        /// Colpo, counted from the reference draw, in which the forecast came out.
        /// </summary>
        private int _colpi;
        private DateTime _dataRiferimento;
        private int _idxEstrazioneRiferimento;
        private Consts.TipoSortita _tipoSortita;
        /// <summary>
        /// True when an ambata came out in one of the chosen positions.
        /// </summary>
        private bool _eDeterminata;
        #endregion

        #region Properties
        public int IdxEstrazione
        {
            get { return _idxEstrazione; }
            set { _idxEstrazione = value; }
        }
        public int IdxRuota
        {
            get { return _idxRuota; }
            set { _idxRuota = value; }
        }
        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public int DistanzaDaPrecedente
        {
            get { return _distanzaDaPrecedente; }
            set { _distanzaDaPrecedente = value; }
        }
        public int IndiceNelMese
        {
            get { return _indiceNelMese; }
            set { _indiceNelMese = value; }
        }
        public Numeri Numeri
        {
            get { return _numeri; }
            set { _numeri = value; }
        }
        /// <summary>
        /// Drawn positions of the numbers, in the order of Numeri.
        /// </summary>
        public List<int> Posizioni
        {
            get { return _posizioni; }
        }
        public int Colpi
        {
            get { return _colpi; }
            set { _colpi = value; }
        }
        public DateTime DataRiferimento
        {
            get { return _dataRiferimento; }
            set { _dataRiferimento = value; }
        }
        public int IdxEstrazioneRiferimento
        {
            get { return _idxEstrazioneRiferimento; }
            set { _idxEstrazioneRiferimento = value; }
        }
        public Consts.TipoSortita TipoSortita
        {
            get { return _tipoSortita; }
            set { _tipoSortita = value; }
        }
        public bool EDeterminata
        {
            get { return _eDeterminata; }
            set { _eDeterminata = value; }
        }
        #endregion

        public Sortita()
        {
            _numeri = new Numeri();
            _posizioni = new List<int>();
        }
    }
}
