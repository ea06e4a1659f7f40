using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 没有找到 PE 文件结构.
    /// </summary>
    public class MissingPeSignatureException : Exception
    {
        /// <summary>
        /// 初始化新的 <see cref="MissingPeSignatureException"/> 实例.
        /// </summary>
        public MissingPeSignatureException() { }
    }
}
