/*
 * Carries one certificate record's values; the type has only auto-properties and no behaviour.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 授权证书：License 目录下的一个 域名.cer 文件
    /// </summary>
    public class M_PanoramicCer
    {
        public int id { get; set; }
        public string domain { get; set; }
        public DateTime exp { get; set; }
        public string start { get; set; }
        public string filename { get; set; }
    }
}
