/*
 * The six JSON value kinds, with fixed numeric codes 0 through 5.
 */
using UnityEngine;
using System;

namespace YMMJSONUtils
{
    public enum JObjectKind
    {
        Object = 0x00,
        Array = 0x01,
        String = 0x02,
        Number = 0x03,
        Boolean = 0x04,
        Null = 0x05
    }
}
