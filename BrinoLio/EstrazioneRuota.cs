/*
 * Holds the numbers drawn on one wheel for one draw and answers membership queries against other
 * sets of numbers. It also builds text forms and a set of pairwise SommaNovanta results against
 * another wheel's draw.
 */
#region Helpers
using System;
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    public class EstrazioneRuota
    {
        #region Private
        private Numeri _numeri;
        private Ruota _ruota;
        private DateTime _dataEstrazione;
        private int _idxEstrazione;
        #endregion
        #region Properties
        /// <summary>
        /// Combinazione uscita sulla ruota
        /// </summary>
        public Numeri Numeri
        {
            get { return _numeri; }
            set { _numeri = value; }
        }
        /// <summary>
        /// Ruota in cui è uscita la combinazione
        /// </summary>
        public Ruota Ruota
        {
            get { return _ruota; }
            set { _ruota = value; }
        }
        /// <summary>
        /// Data estrazione
        /// </summary>
        public DateTime DataEstrazione
        {
            get { return _dataEstrazione; }
            set { _dataEstrazione = value; }
        }
        /// <summary>
        /// Indice estrazione
        /// </summary>
        public int IndiceEstrazione
        {
            get { return _idxEstrazione; }
            set { _idxEstrazione = value; }
        }
        /// <summary>
        /// Two-digit numbers joined by semicolons with no trailing one; {5,23} gives "05;23", and
        /// an empty draw gives "".
        /// </summary>
        public string ListaNumeriString
        {
            get
            {
                string s = "";
                foreach (int n in _numeri.Elementi)
                    s = s + n.ToString("00") + ";";
                if (s.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                return s;
            }
        }
        #endregion
        #region New
        /// <summary>
        /// Both constructors start with an empty Numeri, and only the Ruota differs.
        /// </summary>
        public EstrazioneRuota(int idxRuota)
        {
            _numeri = new Numeri();
            _ruota = new Ruota(idxRuota);
        }
        public EstrazioneRuota(string ruota)
        {
            _numeri = new Numeri();
            _ruota = new Ruota(ruota);
        }
        #endregion

        /// <summary>
        /// True only when every given number is in this draw. An empty set gives true.
        /// </summary>
        public bool ContainsAll(Numeri numeriEstratti)
        {
            foreach(int n in numeriEstratti.Elementi)
            {
                if (!_numeri.Elementi.Contains(n))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Positions follow the order of the given numbers. On a miss it returns false with the
        /// positions found before the miss left in the list.
        /// </summary>
        public bool ContainsAllGetPosizioni(Numeri numeriEstratti, out List<int> posizioni)
        {
            posizioni = new List<int>();
            foreach (int n in numeriEstratti.Elementi)
            {
                if (!_numeri.Elementi.Contains(n))
                {
                    return false;
                }
                posizioni.Add(_numeri.GetPosizione(n));
            }
            return true;
        }
        /// <summary>
        /// Checks only the numbers at the given positions, counted from 1 and read from
        /// Elementi[pos-1]. A null list means positions 1 to 5.
        /// </summary>
        public bool ContainsAll(Numeri numeriEstratti, List<int> posizioni)
        {
            List<int> posizioniRuota= new List<int>();
            if (posizioni==null)
                posizioni=new List<int>(){1,2,3,4,5};
            foreach (int pos in posizioni)
                posizioniRuota.Add(_numeri.Elementi[pos - 1]);
            foreach (int n in numeriEstratti.Elementi)
            {
                if (!posizioniRuota.Contains(n))
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// False for an empty set.
        /// </summary>
        public bool ContainsAtLeastOne(Numeri numeriEstratti)
        {
            foreach (int n in numeriEstratti.Elementi)
                if (this._numeri.Elementi.Contains(n))
                    return true;
            return false;
        }
        /// <summary>
        /// Two-digit wheel index plus ";", so wheel 3 gives "03;".
        /// </summary>
        public string Key
        {
            get { return _ruota.Indice.ToString("00") + ";"; }
        }
        /// <summary>
        /// Combines every pair of numbers through SommaNovanta, keeps each result once, and keeps
        /// the order of first appearance.
        /// </summary>
        public Numeri SommaRuota(EstrazioneRuota ruota)
        {
            Numeri somma = new Numeri();
            foreach (int n in this._numeri.Elementi)
                foreach (int m in ruota.Numeri.Elementi)
                {
                    int s = utility.SommaNovanta(n, m);
                    if (!somma.Contains(s))
                        somma.Elementi.Add(s);
                }
            return somma;
        }
    }
}
