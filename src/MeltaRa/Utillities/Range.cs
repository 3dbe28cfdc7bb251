/*
 * A serializable min/max pair that tests whether a value lies between Min and Max.
 */
using System;
using UnityEngine;

namespace MeltaRa.Utillities
{
    [Serializable]
    public class Range
    {
        public float Min;
        public float Max;

        public bool WithinRange(float value)
        {
            // Both ends count as inside. If Min is greater than Max, no value passes.
            return (Min <= value && Max >= value);
        }
    }
}
