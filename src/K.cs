/*
 * Serializable holder for one private string S, read through getS and written through setS; S
 * starts null.
 */
using System;

namespace WcfServiceLibrary_AccessDB
{
    [Serializable]
    public class K
    {
        public K()
        {

        }

        private string S;

        public string getS()
        {
            return S;
        }

        public void setS(string value)
        {
            S = value;
        }
    }

  
}
