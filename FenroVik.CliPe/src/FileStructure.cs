/*
 * Base for binary structures described as named fields. A subclass registers its fields in
 * OnRegisterFields, and Read then reads them one by one from the current stream position, calling
 * the before and after hooks around each field and recording where the structure began and how
 * many bytes it used. Fields stay unregistered until Read runs, so the indexer and every typed
 * accessor built on it fail before that. GetDetailString and ToString turn the fields back into
 * text; only GetDetailString also expands fields that refer to other structures.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 表达一个文件结构, 文件结构由一些字段组成, 其中一些字段可能引用另一个或多个文件结构.
    /// </summary>
    public abstract class FileStructure : IFileContent
    {
        /// <summary>
        /// Start offset and byte count of the last completed Read; both are -1 until a Read
        /// finishes, and are reset to -1 at the start of every Read.
        /// </summary>
        private Int32 _position;
        private Int32 _size;

        /// <summary>
        /// Registered fields by name. Read walks them in the order this dictionary enumerates its
        /// names, so the byte layout follows that order.
        /// </summary>
        private Dictionary<String, IField> _fields = new Dictionary<String, IField>();

        /// <summary>
        /// True while GetDetailString expands this structure's references, so a reference cycle
        /// that leads back here lists its fields without expanding them again.
        /// </summary>
        private Boolean _expanding;
        #region Constructors
        /// <summary>
        /// 初始化新的 <see cref="FileStructure"/> 类型的实例.
        /// </summary>
        protected FileStructure()
        {
            this._position = -1;
            this._size = -1;
        }
        #endregion

        /// <summary>
        /// 子类重写后将该类所具有的字段依次注册至此类型中.
        /// </summary>
        protected abstract void OnRegisterFields();

        /// <summary>
        /// 当字段被读取前触发该方法.
        /// </summary>
        /// <param name="name">被读取的字段名称.</param>
        /// <param name="reader">用于读取字段值的读取器.</param>
        protected virtual void OnBeforeReadField(String name, BinaryReader reader)
        {
        }

        /// <summary>
        /// 当字段被读取后触发该方法.
        /// </summary>
        /// <param name="name">被读取的字段名称.</param>
        protected virtual void OnAfterReadField(String name)
        {
        }

        /// <summary>
        /// 向此类型中添加一个字段, 如果该字段用于引用另一个或多个文件结构, 请使用后一个参数存储该引用, 该引用可能最终产生循环引用.
        /// </summary>
        /// <param name="name">字段名称, 请勿以下划线开头 (<c>_</c>), 这些字段名保留供系统使用.</param>
        /// <param name="field">字段.</param>
        protected void AddField(String name, IField field)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (name == String.Empty) throw new ArgumentException();
            // Dictionary.Add throws ArgumentException on a repeated name, so registering a name
            // twice, or running OnRegisterFields a second time, fails here.
            _fields.Add(name, field);
        }

        /// <summary>
        /// Exposed only through the interface; both values are -1 before Read completes, or if a
        /// field read threw partway through.
        /// </summary>
        int IFileContent.Position { get { return _position; } }
        int IFileContent.Size { get { return _size;} }

        /// <summary>
        /// 读取该文件结构.
        /// </summary>
        /// <param name="reader">二进制读取器.</param>
        public void Read(BinaryReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            // Fields are registered here rather than in the constructor, so values set after
            // construction (such as a table header) are in place when the fields are built. A
            // second Read on the same instance registers the same names again and AddField throws.
            OnRegisterFields();
            this._position = _size = -1;
            Int32 pos = (Int32)reader.BaseStream.Position;
            // The names are copied first, so the loop does not enumerate the live dictionary while
            // OnBeforeReadField may replace a field through the protected indexer.
            String[] keys = new String[_fields.Count];
            _fields.Keys.CopyTo(keys, 0);
            foreach (String fieldName in keys)
            {
                OnBeforeReadField(fieldName, reader);
                // The field is looked up after the hook runs, so a replacement made in
                // OnBeforeReadField is the one that reads.
                this[fieldName].Read(reader);
                OnAfterReadField(fieldName);
            }
            this._position = pos;
            // Size is the distance the stream moved; for example, starting at 0x200 and ending at
            // 0x248 gives 0x48 bytes.
            this._size = (Int32)reader.BaseStream.Position - pos;
        }
        /// <summary>
        /// 获取或设置指定名称的字段.
        /// </summary>
        /// <param name="name">字段名称.</param>
        /// <returns>指定名称的字段.</returns>
        public IField this[String name]
        {
            // An unknown name throws ArgumentOutOfRangeException, which is also what each typed
            // accessor throws if it is used before Read.
            get { if (_fields.ContainsKey(name)) return _fields[name]; else throw new ArgumentOutOfRangeException("name");  }
            // The setter can only replace an existing entry; it never adds a new name.
            protected set { if (_fields.ContainsKey(name)) _fields[name] = value; else throw new ArgumentOutOfRangeException("name"); }
        }
        /// <summary>
        /// 获取该文件结构中的所有字段.
        /// </summary>
        public IDictionary<String, IField> AllFields
        {
            // Returns the same dictionary Read uses, so it stays empty until Read has registered
            // the fields.
            get { return _fields; }
        }

        #region Diagnostics
        /// <summary>
        /// 根据镜像数据获取用于调试的字符串信息, 该信息详细列出了此文件结构的组成.
        /// </summary>
        /// <param name="image">镜像.</param>
        /// <returns>描述信息.</returns>
        public String GetDetailString(PeImage image)
        {
            StringBuilder sb = new StringBuilder();
            foreach (String key in AllFields.Keys)
            {
                sb.AppendFormat("[[[{0}]]]:", key);
                IField f = AllFields[key];
                // Each line of the field's text gets four spaces of indent. A nested structure's
                // text gets eight more on top of its own indent, so deeper references show as
                // growing indent.
                String info = MakeIndent(f.ToString(), "    ");
                sb.AppendLine(info);
                IFileStructureReference fsr = f as IFileStructureReference;
                if (fsr != null && !_expanding)
                {
                    // Each referenced structure is expanded recursively, except one that is still
                    // expanding further up, which ends a reference cycle.
                    FileStructure referencedStructure = fsr.GetReferencedStructure(image);
                    // A reference that resolves to null adds nothing beyond the field's own line.
                    if (referencedStructure != null)
                    {
                        String subInfo;
                        _expanding = true;
                        try
                        {
                            subInfo = MakeIndent(referencedStructure.GetDetailString(image), "        ");
                        }
                        finally
                        {
                            // Cleared in finally, so an exception thrown during the expansion does
                            // not leave this structure blocked from expanding on later calls.
                            _expanding = false;
                        }
                        sb.AppendLine(subInfo);
                    }
                }
            }
            return sb.ToString();
        }
        #endregion

        #region Overridden
        /// <summary>
        /// 输出此类型的名称和所有字段.
        /// </summary>
        /// <returns>该类型的名称和所有字段.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Puts each field's name and its value on separate lines, and never follows
            // references.
            foreach (String key in AllFields.Keys)
            {
                sb.AppendFormat("[[[{0}]]]:", key);
                sb.AppendLine();
                sb.Append(AllFields[key].ToString());
                sb.AppendLine();
            }
            return sb.ToString();
        }

        #endregion

        private String MakeIndent(String source, String prefix)
        {
            // Splitting on both CRLF and LF handles either line ending. A trailing newline leaves
            // a final empty piece, so the text a, newline, b, newline becomes the lines "    a", "
            // b" and a line holding only the prefix.
            String[] partsInfo = source.Split(new String[] {"\r\n","\n"}, StringSplitOptions.None);
            StringBuilder sb = new StringBuilder();
            foreach (String info in partsInfo)
                sb.AppendLine(prefix + info);
            return sb.ToString();
        }
    }
}
