using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 无效的压缩整数异常.
    /// </summary>
    public class InvalidCompressedIntegerException : Exception
    {
        /// <summary>
        /// 初始化新的 <see cref="InvalidCompressedIntegerException"/> 实例.
        /// </summary>
        public InvalidCompressedIntegerException() { }
    }
}
