using System.IO;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item of the Blob metadata stream.
  /// </summary>
  public class BlobStreamItem : FileStructure {
    #region Properties

    /// <summary>
    /// Gets the size of the actual blob data.
    /// </summary>
    public CompressedIntegerField ByteLength {
      get { return (CompressedIntegerField) this["ByteLength"]; }
    }

    /// <summary>
    /// Gets the raw blob data, excluding the preceding byte-counter.
    /// </summary>
    public Field Data {
      get { return (Field) this["Data"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields.
    /// </summary>
    protected override void OnRegisterFields () {
      // we need to register the fields in order to use this[]

      AddField ("ByteLength", null);
      AddField ("Data", null);
    }

    /// <summary>
    /// Called just before a field is read from an IO-binary.
    /// </summary>
    /// <param name="name">Name of the field being read.</param>
    /// <param name="reader">Reader of the backing stream.</param>
    protected override void OnBeforeReadField (string name, BinaryReader reader) {
      // The blob's size prefix is variable-length, so neither field can have its width fixed at
      // registration; both are built here just before reading.
      switch (name) {
        case "ByteLength":
          // let's read in the first byte to see how many bytes the blob's byte length is encoded as
          byte firstByte = reader.ReadByte ();
          reader.BaseStream.Position -= 1;

          // set up a new CompressedIntegerField
          this["ByteLength"] = new CompressedIntegerField (firstByte, false);
          break;
        case "Data":
          // now that we have the byte length, we can create the data field with that length
          if (ByteLength.Value < 0 || ByteLength.Value > reader.BaseStream.Length - reader.BaseStream.Position)
            throw new EndOfStreamException ();

          // This relies on ByteLength having been read first, which the registration order
          // guarantees.
          this["Data"] = new Field (ByteLength.Value);
          break;
      }
    }

    #endregion
  }
}
