using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a stream index field.
  /// </summary>
  public class StreamIndexField : Field, IFileStructureReference {
    #region Properties

    /// <summary>
    /// Gets the metadata stream type.
    /// </summary>
    public MetadataStream Stream { get; private set; }

    /// <summary>
    /// Gets the index to the metadata stream.
    /// </summary>
    public int Index {
      get {
        int index = 0;

        // Only 2- or 4-byte widths are valid; any other width throws.
        switch (RawData.Length) {
          case 2:
            // The 2-byte form is read unsigned, so indexes from 32768 to 65535 stay positive.
            index = BitConverter.ToUInt16 (RawData, 0);
            break;
          case 4:
            // The 4-byte form is read signed, so values above int.MaxValue come out negative.
            index = BitConverter.ToInt32 (RawData, 0);
            break;
          case 3:
          default:
            throw new InvalidStreamIndexFieldSizeException ();
        }

        return index;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="StreamIndexField"/> class.
    /// </summary>
    /// <param name="stream">The metadata stream type the field refers to.</param>
    /// <param name="header">The metadata table header that determines the index size.</param>
    public StreamIndexField (MetadataStream stream, MetadataTableHeader header)
      : base (header.GetStreamIndexSize (stream)) {
      if (stream == null) throw new ArgumentNullException ("stream");

      Stream = stream;
    }
    #endregion


    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      return string.Format ("{0}[{1}]", Stream.Name, Index);
    }


    /// <summary>
    /// Gets the referenced structure in an image, using a context image.
    /// </summary>
    /// <param name="image">The context image.</param>
    public FileStructure GetReferencedStructure (PeImage image) {
      // Resolution is left to the image; this field only supplies the stream and the index.
      return image.GetStreamItem (Stream, Index);
    }
  }
}
