/*
 * Holds statistics that other code assigns: a list of Sortita entries, an int count, and double
 * values for the mean and variance of distances, frequency, current and maximum ritardo. Only
 * RitardoPesato is derived here, from the two ritardo values.
 */
using System;
using System.Collections.Generic;

namespace BrinoLio
{
    public class DatoAnalisi
    {
        #region Variabili       
        private List<Sortita> _sortite;
        private int _usciteSuEstrazioni;
        private double _mediaDistanze;
        private double _varianzaDistanze;
        private double _frequenza;
        private double _ritardoAttuale;
        private double _ritardoMassimo;
        private double _ritardoPesato;
        #endregion

        public List<Sortita> Sortite
        {
            get { return _sortite; }
            set { _sortite = value; }
        }
        
        public int UsciteSuEstrazioni
        {
            get { return _usciteSuEstrazioni; }
            set { _usciteSuEstrazioni = value; }
        }

        public double MediaDistanze
        {
            get { return _mediaDistanze; }
            set { _mediaDistanze = value; }
        }

        public double VarianzaDistanze
        {
            get { return _varianzaDistanze; }
            set { _varianzaDistanze = value; }
        }

        public double Frequenza
        {
            get { return _frequenza; }
            set { _frequenza = value; }
        }

        public double RitardoAttuale
        {
            get { return _ritardoAttuale; }
            set { _ritardoAttuale = value; }
        }

        public double RitardoMassimo
        {
            get { return _ritardoMassimo; }
            set { _ritardoMassimo = value; }
        }

        public double RitardoPesato
        {
            // Takes the absolute gap between the maximum and current values, so their order does
            // not matter: max 120 with current 45 gives 75, and so does max 45 with current 120.
            get { return Math.Abs(_ritardoMassimo - _ritardoAttuale); }
        }

        /// <summary>
        /// Only the list needs creating; the numeric fields already default to zero, so the
        /// explicit zeros change nothing.
        /// </summary>
        public DatoAnalisi()
        {
            _sortite = new List<Sortita>();
            _frequenza = 0;
            _ritardoMassimo = 0;
            _ritardoAttuale = 0;
        }

    }
}
