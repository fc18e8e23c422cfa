/*
 * Pairs a name with a set of numbers, and its text form is just the name.
 */
#region Helpers
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    public class Figura
    {
        private string _nome;
        private Numeri _numeri;

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public Numeri Numeri
        {
            get { return _numeri; }
            set { _numeri = value; }
        }
        public Figura()
        {
            _numeri = new Numeri();
        }
        /// <summary>
        /// Copies the elements into the Figura's own Numeri, so later changes to the list passed in
        /// do not affect it.
        /// </summary>
        public Figura(string nome,Numeri numeri)
            :this()
        {
            _nome = nome;
            _numeri.Elementi.AddRange(numeri.Elementi);
        }
        /// <summary>
        /// Returns null for a Figura built with the default constructor.
        /// </summary>
        public override string ToString()
        {
            return _nome;
        }
    }
}
