/*
 * Bundles an info string with two status strings into one object.
 */
using System;

namespace DoMain.Models
{
    /// <summary>
    /// 信息字符串MODEL
    /// </summary>
    public class message
    {
        public String info { get; set; }
        public String status { get; set; }
        public String tstatus { get; set; }
    }
}
