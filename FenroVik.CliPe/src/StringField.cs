/*
 * A fixed-size field whose bytes are decoded as text with the encoding supplied at construction; a
 * null encoding throws.
 */
using System;
using System.Text;

namespace FenroVik.CliPe
{
    public class StringField : Field, ITypedField<string>
    {
        #region Properties
        /// <summary>
        /// RawData is decoded on every access, so the whole byte range, including any padding
        /// bytes, becomes part of the string.
        /// </summary>
        public string   Value    { get { return Encoding.GetString(RawData); } }
        public Encoding Encoding { get; private set; }
        #endregion


        public StringField(int size, Encoding encoding) : base(size)
        {
            if (encoding == null) throw new ArgumentNullException("encoding");

            Encoding = encoding;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
