/*
 * Pairs a display name with an integer value through automatic properties, which start as null and
 * 0.
 */
using System;

namespace PELNODEX.Model
{
    /// <summary>
    /// 枚举
    /// </summary>
     [Serializable]
    public class ReadEnum
    {
        public string Name {get;set;}
        public int Value { get; set; }

    }
}
