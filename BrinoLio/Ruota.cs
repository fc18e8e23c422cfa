#region Helpers
using System;
#endregion
namespace BrinoLio
{
    /// <summary>
    /// A wheel, by its index in Consts.Ruote and Consts.RuoteBreve.
    /// </summary>
    public class Ruota
    {
        private int _indice;

        #region Properties
        public int Indice
        {
            get { return _indice; }
        }
        public string Descrizione
        {
            get { return Consts.Ruote[_indice]; }
        }
        /// <summary>
        /// The two-letter code of the archive lines, e.g. "BA".
        /// </summary>
        public string DescrizioneCorta
        {
            get { return Consts.RuoteBreve[_indice]; }
        }
        #endregion

        #region New
        public Ruota(int indice)
        {
            _indice = indice;
        }
        /// <summary>
        /// A code not in Consts.RuoteBreve throws, so the loaders skip its line.
        /// </summary>
        public Ruota(string breve)
        {
            _indice = Array.IndexOf(Consts.RuoteBreve, breve);
            if (_indice < 0)
                throw new ArgumentException("Ruota sconosciuta: " + breve);
        }
        #endregion

        public override string ToString()
        {
            return Descrizione;
        }
    }
}
