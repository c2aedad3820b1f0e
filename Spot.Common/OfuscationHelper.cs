using System.Text;

namespace Spot.Common
{
    public class OfuscationHelper
    {
        private static readonly int NB_CHAR = 7;

        /// <summary>
        /// Numbers are read from last to first, and each one's base-255 digits are inserted at the
        /// front, so the output keeps array order. A zero or negative entry adds no characters.
        /// </summary>
        public static string Decrypter(long[] codedUid)
        {
            int longueurUid = codedUid.Length;
            if (longueurUid == 0)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(longueurUid * NB_CHAR);
            for (int i = longueurUid - 1; i >= 0; i--)
            {
                long cUid = codedUid[i];
                for (; cUid > 0; cUid /= 255) //on calcule les caractères de 0 à 254
                {
                    char c = (char)(cUid % 255);
                    sb.Insert(0, c); //on ajoute l'octet converti au début de la chaine de sortie
                }
            }
            return sb.ToString();
        }
    }
}
