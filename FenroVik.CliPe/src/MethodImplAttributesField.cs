using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the flags of a CLR method implementation structure.
  /// </summary>
  public class MethodImplAttributesField : Int16Field, ITypedField<MethodImplAttributes> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new MethodImplAttributes Value {
      get { return (MethodImplAttributes) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      StringBuilder value = new StringBuilder ();

      value.Append ("Code Type: ");
      // The code type is a two-bit value within its mask, compared as a whole; the full mask value
      // means Runtime.
      switch ((short) Value & (short) MethodImplAttributes.CodeTypeMask) {
        case (short) MethodImplAttributes.IL:
          value.Append ("IL");
          break;
        case (short) MethodImplAttributes.Native:
          value.Append ("Native");
          break;
        case (short) MethodImplAttributes.OptIL:
          value.Append ("OptIL");
          break;
        case (short) MethodImplAttributes.CodeTypeMask:
          value.Append ("Runtime");
          break;
      }
      value.AppendLine ();

      value.Append ("Managed Mask: ");
      // Managed status is one bit: the mask value means Unmanaged and zero means Managed. The IL
      // constant stands in for zero here.
      switch ((short) Value & (short) MethodImplAttributes.ManagedMask) {
        case (short) MethodImplAttributes.ManagedMask:
          value.Append ("Unmanaged");
          break;
        case (short) MethodImplAttributes.IL:
          value.Append ("Managed");
          break;
      }
      value.AppendLine ();

      value.Append ("Implementation: ");
      // Independent flag bits; each name found is followed by a space.
      if (((short) Value & (short) MethodImplAttributes.ForwardRef) != 0) value.Append ("ForwardRef ");
      if (((short) Value & (short) MethodImplAttributes.PreserveSig) != 0) value.Append ("PreserveSig ");
      if (((short) Value & (short) MethodImplAttributes.InternalCall) != 0) value.Append ("InternalCall ");
      if (((short) Value & (short) MethodImplAttributes.Synchronized) != 0) value.Append ("Synchronized ");
      if (((short) Value & (short) MethodImplAttributes.NoInlining) != 0) value.Append ("NoInlining ");


      return value.ToString ();
    }

    #endregion
  }
}
