// Stand-in for the licence activation check (GestoreLicenzeBL), which can't be had here. It
// always refuses, so nothing passes the check.
namespace GestoreLicenzeBL
{
    public class Activation
    {
        public Activation(string configFileName, int uniqueSoftwareId)
        {
        }

        /// <summary>
        /// Always false: no licence is ever active.
        /// </summary>
        public bool CheckAttivazione()
        {
            return false;
        }
    }
}
