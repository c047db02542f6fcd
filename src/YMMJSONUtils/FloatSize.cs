/*
 * Two float precision codes: Double is 0 and Single is 1.
 */
using UnityEngine;
using System;

namespace YMMJSONUtils
{
    public enum FloatSize
    {
        Double = 0x00,
        Single = 0x01
    }
}
