using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Wraps one layout in a class so Unity can serialize a list of lists, which it cannot do
    /// directly.
    /// </summary>
    [Serializable]
    public class Pair // Start of Pair
    {
        public List<Vector3> list = new List<Vector3>();

        public Pair() // Start of ctor
        {
        } // End of ctor

        /// <summary>
        /// Replaces pair_'s contents with this list's values. Vector3 is a struct, so the copy is
        /// independent.
        /// </summary>
        public void MakeCopy(Pair pair_)
        {
            pair_.list.Clear();
            foreach(Vector3 localPosition_ in list)
            {
                pair_.list.Add(localPosition_);
            }
        }
    } // End of Pair
} // End of namespace
